/*
 * Orders a copy of a list of ranges and leaves the input unchanged: null and empty ranges come
 * first, then ranges are ordered by lower point, then by upper point. Join relies on this order to
 * merge ranges in one pass.
 */
using System.Collections.Generic;

using Zalsania.Kernel.Operation;

namespace Zalsania.Kernel.Range.Operation {
    public class Sort<T> : AbstractOperation<IList<Range<T>>> where T : System.IComparable<T> {
        private static int Comparison(Range<T> first, Range<T> second) {
            var emptyFirst = ReferenceEquals(first, null) || first.IsEmpty;
            var emptySecond = ReferenceEquals(second, null) || second.IsEmpty;

            // nulls / empties goes first
            if (emptyFirst && emptySecond) {
                return 0;
            }
            if (emptyFirst && !emptySecond) {
                return -1;
            }
            if (!emptyFirst && emptySecond) {
                return 1;
            }

            // sort by lower limit, then by upper
            if (first.LowerLimit.IsBefore(second.LowerLimit)) {
                return -1;
            }
            if (first.LowerLimit.IsAfter(second.LowerLimit)) {
                return 1;
            }
            if (first.UpperLimit.IsBefore(second.UpperLimit)) {
                return -1;
            }
            if (first.UpperLimit.IsAfter(second.UpperLimit)) {
                return 1;
            }
            return 0;
        }

        public override IList<Range<T>> Execute(IList<Range<T>> anArgument) {
            var clone = new List<Range<T>>(anArgument);
            clone.Sort(Comparison);
            return clone;
        }
    }
}
