/*
 * Matches strings that begin with a fixed prefix, using ordinal comparison that ignores case
 * unless told otherwise.
 */
using System;
using Zalsania.Kernel.Specification;

namespace RenroMex.Kernel.Search
{
    public class StartsWithStringSpecification : AbstractSpecification<string>
    {
        private readonly string prefix;

        private StringComparison ComparisonType { get; set; }

        public StartsWithStringSpecification(string prefix, bool isCaseSensitive = false)
        {
            this.prefix = prefix;
            this.ComparisonType = isCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        }

        public override bool IsSatisfiedBy(string candidate)
        {
            // A null or empty prefix accepts everything, even null; otherwise null or empty
            // candidates fail. For example, prefix "Ab" matches "abc" by default.
            return string.IsNullOrEmpty(prefix) || (!string.IsNullOrEmpty(candidate) && candidate.StartsWith(prefix, ComparisonType)); 
        }
    }
}
