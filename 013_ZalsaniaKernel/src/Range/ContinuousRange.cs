/*
 * Range over a continuous type. Two ranges attach when they touch end to end at a shared finite
 * value without overlapping, such as [1, 3) and [3, 5].
 */
namespace Zalsania.Kernel.Range {
    internal class ContinuousRange<T> : Range<T> where T : System.IComparable<T> {
        internal ContinuousRange(Limit<T> lower, Limit<T> upper) : base(lower, upper) {
        }

        public override bool AttachesTo(Range<T> range) {
            if (range.IsEmpty) {
                return false;
            }

            // First case: this range starts where the other ends. Both limits must be finite,
            // because reading the value of an infinite limit throws.
            if (!HasInfiniteLowerLimit && !range.HasInfiniteUpperLimit) {
                if (LowerValue.CompareTo(range.UpperValue) == 0) {
                    if ((HasOpenLowerLimit && !range.HasOpenUpperLimit) || (!HasOpenLowerLimit && range.HasOpenUpperLimit)) {
                        return true;
                    }
                }
            }

            if (!HasInfiniteUpperLimit && !range.HasInfiniteLowerLimit) {
                if (UpperValue.CompareTo(range.LowerValue) == 0) {
                    // only when exactly one of the touching limits is open can the ranges be connected
                    return (HasOpenUpperLimit && !range.HasOpenLowerLimit) || (!HasOpenUpperLimit && range.HasOpenLowerLimit);
                }
            }

            return false;
        }
    }
}
