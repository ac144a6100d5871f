/*
 * Range over a type with Next and Prev steps. Open finite limits are rewritten as closed limits on
 * the neighbouring value, and adjacency is checked on those closed forms, so [1, 3] attaches to
 * [4, 6] because 4 is the step after 3.
 */
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Range {
    internal class DiscreteRange<T> : Range<T> where T : System.IComparable<T>, IDiscrete<T> {
        internal DiscreteRange(Limit<T> lower, Limit<T> upper) : base(lower, upper) {
        }

        public override bool AttachesTo(Range<T> range) {
            if (range.IsEmpty) {
                return false;
            }

            // After normalizing, both checks compare closed limits only; for example, (0, 4)
            // becomes [1, 3].
            var normalizedThis = Normalize();
            var normalizedThat = range.Normalize();

            // This range starts one step after the other ends; for example, this [4, 6] and the
            // other [1, 3] match because 3.Next is 4.
            if (!normalizedThis.HasInfiniteLowerLimit && !normalizedThat.HasInfiniteUpperLimit) {
                var lowerThis = normalizedThis.LowerValue;
                var upperThat = normalizedThat.UpperValue;
                if (lowerThis.CompareTo(upperThat.Next) == 0) {
                    return true;
                }
            }

            if (!normalizedThis.HasInfiniteUpperLimit && !normalizedThat.HasInfiniteLowerLimit) {
                var upperThis = normalizedThis.UpperValue;
                var lowerThat = normalizedThat.LowerValue;
                return upperThis.CompareTo(lowerThat.Prev) == 0;
            }
            return false;
        }

        public override Range<T> Normalize() {
            return Range<T>.Create(Normalize(LowerLimit, true), Normalize(UpperLimit, false));
        }

        /// <summary>
        /// next is true for a lower limit, which moves up to Next, and false for an upper limit,
        /// which moves down to Prev; infinite and closed limits are returned as they are.
        /// </summary>
        private static Limit<T> Normalize(Limit<T> limit, bool next) {
            if (limit.IsInfinite || limit.IsClosed) {
                return limit;
            }

            T normalizedValue;
            if (next) {
                normalizedValue = limit.Point.Value.Next;
            } else {
                var tmp = limit.Point.Value;
                normalizedValue = tmp.Prev;
            }

            return Limit<T>.CreateClosed(new Point<T>(normalizedValue));
        }
    }
}
