/*
 * Combines two specifications so that a candidate must satisfy both; AbstractSpecification.And
 * creates it with the current instance as the first operand.
 */
using System;

namespace Zalsania.Kernel.Specification
{
    public class AndSpecification<T> : AbstractSpecification<T>
    {
        private readonly ISpecification<T> firstSpecification;
        private readonly ISpecification<T> secondSpecification;

        public AndSpecification(ISpecification<T> firstSpecification, ISpecification<T> secondSpecification)
        {
            // Both operands are checked at construction, so a null argument fails here rather than
            // later inside IsSatisfiedBy.
            if (firstSpecification == null)
            {
                throw new ArgumentNullException("firstSpecification");
            }

            if (secondSpecification == null)
            {
                throw new ArgumentNullException("secondSpecification");
            }

            this.firstSpecification = firstSpecification;
            this.secondSpecification = secondSpecification;
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            // The && short-circuits: when the first specification returns false, the second is
            // never called.
            return firstSpecification.IsSatisfiedBy(candidate) && secondSpecification.IsSatisfiedBy(candidate);
        }
    }
}
