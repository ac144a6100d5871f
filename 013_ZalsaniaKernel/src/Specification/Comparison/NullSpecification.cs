/*
 * Accepts only null references; NullOrEmptySpecification joins it with EmptySpecification through
 * Or.
 */
namespace Zalsania.Kernel.Specification.Comparison
{
    public class NullSpecification<T> : AbstractSpecification<T> where T : class
    {
        public override bool IsSatisfiedBy(T candidate)
        {
            return candidate == null;
        }
    }
}
