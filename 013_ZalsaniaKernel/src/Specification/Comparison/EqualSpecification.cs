/*
 * Tests whether a candidate equals a stored value.
 */
using System;
using System.Collections.Generic;
using Zalsania.Kernel.Collections.Generic;

namespace Zalsania.Kernel.Specification.Comparison
{
    public class EqualSpecification<T> : AbstractSpecification<T>
    {
        private readonly T item;
        public EqualSpecification( T original,
            IEqualityComparer<T> equalityComparer = null )
        {
            item = original;
            EqualityComparer = equalityComparer;

            // When no comparer is given, a value that is IComparable<T> but not IEquatable<T>
            // counts as equal when CompareTo returns 0; otherwise EqualityComparer<T>.Default is
            // used. A null stored value fails both "is" tests and takes the default.
            if ( ReferenceEquals( EqualityComparer, null ) )
            {
                if ( item is IComparable<T> && !(item is IEquatable<T>) )
                {
                    IEqualityComparer<T> _eqComparer = new LambdaComparer<T>(
                        ( x, y ) => ((IComparable<T>)x).CompareTo(y) == 0);
                    EqualityComparer = _eqComparer;
                }
                else
                {
                    IEqualityComparer<T> _eqComparer = EqualityComparer<T>.Default;
                    EqualityComparer = _eqComparer;
                }
            }
        }

        private IEqualityComparer<T> EqualityComparer { get; set; }

        public override bool IsSatisfiedBy(T candidate)
        {
            // If either side is null, object.Equals decides, which is true only when both are
            // null, so the comparer never receives null.
            if (item == null || candidate == null)
            {
                return Equals(item, candidate);
            }

            return EqualityComparer.Equals(item, candidate);
        }
    }
}
