/*
 * Creates continuous ranges, returning the shared empty range when the limits hold no value:
 * either lower lies past upper, or both points are equal and one end is open. So (2, 2] is empty,
 * while [2, 2] holds 2.
 */
namespace Zalsania.Kernel.Range.Factories {
    internal class ContinuousRangeFactory<T> : AbstractRangeFactory<T> where T : System.IComparable<T> {
        public override Range<T> Create(Limit<T> lower, Limit<T> upper) {
            return DoesRangeHasZeroPoints(lower, upper) ? Range<T>.Empty : new ContinuousRange<T>(lower, upper);
        }

        private static bool DoesRangeHasZeroPoints(Limit<T> lower, Limit<T> upper) {
            return lower.IsAfter(upper) || (upper.Point.Equals(lower.Point) && (lower.IsOpen || upper.IsOpen));
        }
    }
}
