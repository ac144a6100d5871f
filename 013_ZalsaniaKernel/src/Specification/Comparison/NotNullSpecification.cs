/*
 * Accepts any non-null reference; the class constraint excludes value types.
 */
namespace Zalsania.Kernel.Specification.Comparison
{
    public class NotNullSpecification<T> : AbstractSpecification<T>
        where T : class
    {
        public override bool IsSatisfiedBy(T candidate)
        {
            return (candidate != null);
        }
    }
}
