/*
 * Creates discrete ranges, returning the shared empty range when the limits enclose no value; for
 * a stepped type this also covers two open limits one step apart.
 */
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Range.Factories {
    internal class DiscreteRangeFactory<T> : AbstractRangeFactory<T> where T : System.IComparable<T>, IDiscrete<T> {
        public override Range<T> Create(Limit<T> lower, Limit<T> upper) {
            return DoesRangeHasZeroPoints(lower, upper) ? Range<T>.Empty : new DiscreteRange<T>(lower, upper);
        }

        private static bool DoesRangeHasZeroPoints(Limit<T> lower, Limit<T> upper) {
            if (lower.IsAfter(upper)) {
                return true;
            }

            if (upper.Point.Equals(lower.Point) && (lower.IsOpen || upper.IsOpen)) {
                return true;
            }

            // The infinity checks guard the Prev call, since an infinite point has no value. For
            // integers, (1, 2) is empty because 1 equals 2.Prev.
            if (lower.IsBefore(upper) && !lower.IsInfinite && !upper.IsInfinite && lower.IsOpen && upper.IsOpen) {
                return lower.Point.Equals(new Point<T>(upper.Point.Value.Prev));
            }

            return false;
        }
    }
}
