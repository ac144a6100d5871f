using System;

namespace Zalsania.Kernel.Specification.Comparison
{
    /// <summary>
    /// Specification is used to check one element to be less or equal than other.    
    /// </summary>
    public class LessOrEqualSpecification<T> : AbstractSpecification<T> where T : IComparable<T>
    {
        private readonly ISpecification<T> specification;

        public LessOrEqualSpecification(T original)
        {
            // A null original throws from the Less constructor.
            specification = new LessSpecification<T>(original)
                .Or(new EqualSpecification<T>(original));
        }

        public override bool IsSatisfiedBy(T candidate)
        {   
            return specification.IsSatisfiedBy(candidate);
        }
    }
}
