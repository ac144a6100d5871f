/*
 * Accepts candidates strictly below the stored value; a null on either side throws
 * ArgumentNullException.
 */
using System;

namespace Zalsania.Kernel.Specification.Comparison
{
    /// <summary>
    /// Specification is used to check one element to be less then other.    
    /// </summary>
    public class LessSpecification<T> : AbstractSpecification<T> where T : IComparable<T>
    {
        private readonly T item;

        public LessSpecification(T original)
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

            // A positive result means the candidate is smaller: with item 5, candidate 3 gives
            // true and candidate 5 gives false.
            return item.CompareTo(candidate) > 0;
        }
    }
}
