/*
 * Gives every specification combinator methods that wrap this instance and the argument in new
 * composite objects without changing either, so chained calls build a tree that is evaluated
 * later.
 */
using System;

namespace Zalsania.Kernel.Specification
{
    public abstract class AbstractSpecification<T> : ISpecification<T>
    {        
        public abstract Boolean IsSatisfiedBy(T candidate);

        public ISpecification<T> And(ISpecification<T> aSpecification)
        {
            return new AndSpecification<T>(this, aSpecification);
        }

        public ISpecification<T> Or(ISpecification<T> aSpecification)
        {
            return new OrSpecification<T>(this, aSpecification);
        }

        public ISpecification<T> Not()
        {
            return new Comparison.NotSpecification<T>(this);
        }
    }
}
