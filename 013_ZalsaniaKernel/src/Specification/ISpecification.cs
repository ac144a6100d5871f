/*
 * A predicate over candidates of T that combines with others through And, Or and Not into new
 * specifications.
 */
namespace Zalsania.Kernel.Specification
{
    public interface ISpecification<T>
    {
        bool IsSatisfiedBy(T candidate);

        ISpecification<T> And(ISpecification<T> specification);

        ISpecification<T> Or(ISpecification<T> specification);

        ISpecification<T> Not();
    }
}
