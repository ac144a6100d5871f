/*
 * Creates ranges of comparable values, either bounded on one side from a single value or bounded
 * on both sides.
 */
using System;

namespace Zalsania.Kernel.Range.Factories
{
	public interface IRangeFactory<T> where T : IComparable<T>
	{
		Range<T> ClosedFrom(T value);
        Range<T> OpenFrom(T value);
        Range<T> ClosedUpTo(T value);
        Range<T> OpenUpTo(T value);

        Range<T> Create(Limit<T> lower, Limit<T> upper);
        Range<T> Create(T lower, T upper);
        /// <summary>
        /// The two flags choose whether each end is closed, that is, whether it includes its own
        /// value.
        /// </summary>
        Range<T> Create(T lower, T upper, Boolean closeLower, Boolean closeUpper);
	}
}
