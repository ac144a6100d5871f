/*
 * Builds ranges from values or limits. Every helper funnels into the abstract Create over two
 * limits, where a subclass decides whether the result is empty and which concrete range to return.
 */
namespace Zalsania.Kernel.Range.Factories {
    internal abstract class AbstractRangeFactory<T> : IRangeFactory<T> where T : System.IComparable<T> {
        public abstract Range<T> Create(Limit<T> lower, Limit<T> upper);

        /// <summary>
        /// Infinite ends are always made as open limits, so ClosedFrom(3) is [3, +∞).
        /// </summary>
        public Range<T> ClosedFrom(T value) {
            return Create(Limit<T>.CreateClosed(new Point<T>(value)), Limit<T>.CreateOpen(Point<T>.UpperInfinity));
        }

        public Range<T> OpenFrom(T value) {
            return Create(Limit<T>.CreateOpen(new Point<T>(value)), Limit<T>.CreateOpen(Point<T>.UpperInfinity));
        }

        public Range<T> ClosedUpTo(T value) {
            return Create(Limit<T>.CreateOpen(Point<T>.LowerInfinity), Limit<T>.CreateClosed(new Point<T>(value)));
        }

        public Range<T> OpenUpTo(T value) {
            return Create(Limit<T>.CreateOpen(Point<T>.LowerInfinity), Limit<T>.CreateOpen(new Point<T>(value)));
        }

        /// <summary>
        /// Both ends are closed: Create(1, 5) is [1, 5].
        /// </summary>
        public Range<T> Create(T lower, T upper) {
            return Create(lower, upper, true, true);
        }

        public Range<T> Create(T lower, T upper, bool closeLower, bool closeUpper) {
            // The flags choose each end separately, so Create(1, 5, true, false) gives [1, 5).
            var lowerLimit = closeLower ? Limit<T>.CreateClosed(new Point<T>(lower)) : Limit<T>.CreateOpen(new Point<T>(lower));
            var upperLimit = closeUpper ? Limit<T>.CreateClosed(new Point<T>(upper)) : Limit<T>.CreateOpen(new Point<T>(upper));

            return Create(lowerLimit, upperLimit);
        }
    }
}
