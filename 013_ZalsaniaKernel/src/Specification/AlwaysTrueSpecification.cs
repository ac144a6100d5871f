/*
 * Accepts every candidate; ParseAnd and ParseNot start their folds from it.
 */
namespace Zalsania.Kernel.Specification
{
    public class AlwaysTrueSpecification<T> : AbstractSpecification<T>
    {
        public override bool IsSatisfiedBy(T candidate)
        {
            return true;
        }
    }
}
