/*
 * Wraps another string specification so that a candidate matches when the whole string satisfies
 * it or when any single space-separated word does. For example, with a starts-with "ro" check,
 * "big road" matches through "road".
 */
using System.Linq;
using Zalsania.Kernel.Specification;

namespace RenroMex.Kernel.Search
{
    public class FuzzyMatchStringSpecification : AbstractSpecification<string>
    {
        private readonly ISpecification<string> matchingSpecification;

        public FuzzyMatchStringSpecification(ISpecification<string> matchingSpecification)
        {
            this.matchingSpecification = matchingSpecification;
        }

        public override bool IsSatisfiedBy(string candidate)
        {
            // Null or empty input goes straight to the wrapped specification, since calling Split
            // on null would throw.
            if (string.IsNullOrEmpty(candidate))
            {
                return this.matchingSpecification.IsSatisfiedBy(candidate);
            }

            // One of words
            return this.matchingSpecification.IsSatisfiedBy(candidate) ||
                candidate.Split(' ').Any(word => this.matchingSpecification.IsSatisfiedBy(word));
        }
    }
}
