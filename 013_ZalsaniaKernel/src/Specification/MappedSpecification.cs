/*
 * Tests a T1 candidate by projecting it to T2 with mapFunc and passing the result to an inner T2
 * specification, so a check written for one type can be reused on another.
 */
using System;

namespace Zalsania.Kernel.Specification
{
    public class MappedSpecification<T1, T2> : AbstractSpecification<T1>
    {
        private readonly ISpecification<T2> specification;
        private readonly Func<T1, T2> mapFunc;

        public MappedSpecification(ISpecification<T2> specification, Func<T1, T2> mapFunc)
        {
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }

            if (mapFunc == null)
            {
                throw new ArgumentNullException("mapFunc");
            }

            this.specification = specification;
            this.mapFunc = mapFunc;
        }

        public override bool IsSatisfiedBy(T1 candidate)
        {
            // The projection runs on every call; nothing is cached between calls.
            return specification.IsSatisfiedBy(mapFunc(candidate));
        }
    }
}
