/*
 * Adapts any Func<T, bool> into a specification, so a plain delegate can be combined with other
 * specifications.
 */
using System;

namespace Zalsania.Kernel.Specification
{
    public class LambdaSpecification<T> : AbstractSpecification<T>
    {
        private readonly Func<T, bool> predicate;

        public LambdaSpecification(Func<T, bool> predicate)
        {
            // Rejected here so IsSatisfiedBy can call the delegate without a null check.
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            this.predicate = predicate;
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            return predicate(candidate);
        }
    }
}
