/*
 * Inverts the result of a wrapped specification; AbstractSpecification.Not and ParseNot build it
 * around each child.
 */
using System;

namespace Zalsania.Kernel.Specification.Comparison
{
    public class NotSpecification<T> : AbstractSpecification<T>
    {
        private readonly ISpecification<T> specification;

        public NotSpecification(ISpecification<T> specification)
        {
            // A null operand is rejected here instead of failing on the first evaluation.
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }

            this.specification = specification;
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            return !specification.IsSatisfiedBy(candidate);
        }
    }
}
