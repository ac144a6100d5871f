/*
 * Combines two specifications so that a candidate passes when either one accepts it; both must be
 * non-null at construction.
 */
using System;

namespace Zalsania.Kernel.Specification
{
    public class OrSpecification<T> : AbstractSpecification<T>
    {
        private readonly ISpecification<T> firstSpecification;
        private readonly ISpecification<T> secondSpecification;

        public OrSpecification(ISpecification<T> firstSpecification, ISpecification<T> secondSpecification)
        {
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
            // || short-circuits: when the first specification accepts the candidate, the second is
            // not evaluated, so any cost or side effect in it is skipped.
            return firstSpecification.IsSatisfiedBy(candidate) ||
                   secondSpecification.IsSatisfiedBy(candidate);
        }
    }
}
