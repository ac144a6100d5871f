/*
 * Rejects every candidate; ParseOr starts its fold from it.
 */
namespace Zalsania.Kernel.Specification
{
    public class AlwaysFalseSpecification<T> : AbstractSpecification<T>
    {
        public override bool IsSatisfiedBy(T candidate)
        {
            return false;
        }
    }
}
