/*
 * Accepts candidates strictly above the stored value; a null on either side throws
 * ArgumentNullException.
 */
using System;

namespace Zalsania.Kernel.Specification.Comparison
{
    /// <summary>
    /// Specification is used to check one element to be more then other.    
    /// </summary>
    public class MoreSpecification<T> : AbstractSpecification<T> where T : IComparable<T>
    {
        private readonly T item;

        public MoreSpecification(T original)
        {
            if (Equals(original, null))
            {
                throw new ArgumentNullException("original");
            }

            item = original;
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            if (Equals(candidate, null))
            {
                throw new ArgumentNullException("candidate");
            }

            // A negative result means the candidate is larger: with item 5, candidate 7 gives true
            // and candidate 5 gives false.
            return item.CompareTo(candidate) < 0;
        }
    }
}
