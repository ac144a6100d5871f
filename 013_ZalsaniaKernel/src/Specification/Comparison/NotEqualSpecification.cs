using System;

namespace Zalsania.Kernel.Specification.Comparison
{
    /// <summary>
    /// Specification is used to check one element not to be equal to other.    
    /// </summary>
    public class NotEqualSpecification<T> : AbstractSpecification<T>
    {
        private readonly ISpecification<T> specification;

        public NotEqualSpecification(T original)
        {           
            // Nulls follow EqualSpecification, so a null candidate against a non-null original
            // passes.
            specification = new EqualSpecification<T>(original)
                .Not();
        }

        public override bool IsSatisfiedBy(T candidate)
        {            
            return specification.IsSatisfiedBy(candidate);
        }
    }
}
