using System;

namespace Zalsania.Kernel.Specification.Comparison
{
    /// <summary>
    /// Specification is used to check one element to be more or equal than other.    
    /// </summary>
    public class MoreOrEqualSpecification<T> : AbstractSpecification<T> where T : IComparable<T>
    {
        private readonly ISpecification<T> specification;

        public MoreOrEqualSpecification(T original)
        {
            // A null original throws from the More constructor.
            specification = new MoreSpecification<T>(original)
                .Or(new EqualSpecification<T>(original));
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            return specification.IsSatisfiedBy(candidate);
        }
    }
}
