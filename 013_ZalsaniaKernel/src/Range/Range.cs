/*
 * Immutable interval between a lower and an upper Limit over any comparable T. The static
 * constructor picks one factory per T: discrete when T implements IDiscrete<T>, continuous
 * otherwise. The static creators and the range-building operations all go through that factory, so
 * a range with no values becomes the shared Empty instance. Overlap, Include and Gap pick limits
 * with four private helpers and hand them back to the factory. Subclasses supply AttachesTo and
 * may supply Normalize, which the equality and inclusion tests call first.
 */
using System;
using System.Linq;

using Zalsania.Kernel.Domain;
using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Range.Factories;

namespace Zalsania.Kernel.Range {
    public abstract class Range<T> : ValueObject<Range<T>> where T : IComparable<T> {
        private const string lowerOpenSymbol = "(";
        private const string lowerClosedSymbol = "[";
        private const string upperOpenSymbol = ")";
        private const string upperClosedSymbol = "]";

        /// <summary>
        /// Static fields exist per closed generic type, so each T gets one factory and one empty
        /// range shared by all its ranges.
        /// </summary>
        private static readonly IRangeFactory<T> factory;
        private static readonly Range<T> empty;

        private readonly Limit<T> lower;
        private readonly Limit<T> upper;

        /// <summary>
        /// Reflection is needed because Range&lt;T&gt; only knows that T is comparable and cannot
        /// name DiscreteRangeFactory&lt;T&gt;, whose constraint also demands IDiscrete&lt;T&gt;.
        /// The interface must be IDiscrete of T itself, so an IDiscrete of another type selects the
        /// continuous factory.
        /// </summary>
        static Range() {
            empty = new EmptyRange<T>();

            if (typeof(T).GetInterfaces().Any(t => t == typeof(IDiscrete<T>))) {
                var type = typeof(DiscreteRangeFactory<>).MakeGenericType(typeof(T));
                factory = Activator.CreateInstance(type) as AbstractRangeFactory<T>;
            } else {
                var type = typeof(ContinuousRangeFactory<>).MakeGenericType(typeof(T));
                factory = Activator.CreateInstance(type) as AbstractRangeFactory<T>;
            }
        }

        protected Range() {}

        protected Range(Limit<T> lower, Limit<T> upper) {
            this.lower = lower;
            this.upper = upper;
        }

        public static Range<T> Empty {
            get { return empty; }
        }

        public static Range<T> ClosedFrom(T value) {
            return Factory.ClosedFrom(value);
        }

        public static Range<T> OpenFrom(T value) {
            return Factory.OpenFrom(value);
        }

        public static Range<T> ClosedUpTo(T value) {
            return Factory.ClosedUpTo(value);
        }

        public static Range<T> OpenUpTo(T value) {
            return Factory.OpenUpTo(value);
        }

        public static Range<T> Create(T lower, T upper) {
            return Factory.Create(lower, upper);
        }

        public static Range<T> Create(T lower, T upper, bool closeLower, bool closeUpper) {
            return Factory.Create(lower, upper, closeLower, closeUpper);
        }

        public static Range<T> Create(Limit<T> lower, Limit<T> upper) {
            return Factory.Create(lower, upper);
        }

        /// <summary>
        /// Reading the value of an infinite limit throws, so check HasInfiniteLowerLimit or
        /// HasInfiniteUpperLimit first.
        /// </summary>
        public virtual T LowerValue {
            get { return LowerLimit.Point.Value; }
        }

        public virtual T UpperValue {
            get { return UpperLimit.Point.Value; }
        }

        public virtual Limit<T> LowerLimit {
            get { return lower; }
        }

        public virtual Limit<T> UpperLimit {
            get { return upper; }
        }

        public virtual bool HasOpenLowerLimit {
            get { return LowerLimit.IsOpen; }
        }

        public virtual bool HasOpenUpperLimit {
            get { return UpperLimit.IsOpen; }
        }

        public virtual bool HasInfiniteLowerLimit {
            get { return LowerLimit.IsInfinite; }
        }

        public virtual bool HasInfiniteUpperLimit {
            get { return UpperLimit.IsInfinite; }
        }

        public bool IsClosed {
            get { return !HasOpenLowerLimit && !HasOpenUpperLimit; }
        }

        /// <summary>
        /// IsOpen means at least one end is open, not both; ranges from the From and UpTo helpers
        /// have an open infinite end, so they count as open.
        /// </summary>
        public bool IsOpen {
            get { return !IsClosed; }
        }

        public bool IsInfinite {
            get { return HasInfiniteLowerLimit || HasInfiniteUpperLimit; }
        }

        public virtual bool IsEmpty {
            get { return false; }
        }

        private static IRangeFactory<T> Factory {
            get { return factory; }
        }

        /// <summary>
        /// Continuous ranges are already in normal form; the discrete subclass rewrites open ends
        /// as closed ones.
        /// </summary>
        public virtual Range<T> Normalize() {
            return this;
        }

        public virtual Range<T> Close() {
            return Factory.Create(LowerLimit.Close(), UpperLimit.Close());
        }

        /// <summary>
        /// Going through the factory means the result can be Empty: a continuous [2, 2] opened
        /// gives (2, 2), which holds no value.
        /// </summary>
        public virtual Range<T> Open() {
            return Factory.Create(LowerLimit.Open(), UpperLimit.Open());
        }

        /// <summary>
        /// Flips each end separately, so [1, 3) becomes (1, 3].
        /// </summary>
        public virtual Range<T> Invert() {
            return Factory.Create(LowerLimit.Invert(), UpperLimit.Invert());
        }

        public abstract bool AttachesTo(Range<T> range);

        public virtual bool Includes(T value) {
            return Includes(new Point<T>(value));
        }

        /// <summary>
        /// A point is inside when each limit lies strictly beyond it or is closed on it, so (1, 3]
        /// includes 3 but not 1.
        /// </summary>
        public virtual bool Includes(Point<T> point) {
            return (LowerLimit.IsBefore(point) || LowerLimit.Contains(point)) && (UpperLimit.IsAfter(point) || UpperLimit.Contains(point));
        }

        /// <summary>
        /// Limit's IsEqualTo also compares openness, so a limit that lands on an end counts only
        /// when its openness matches: [1, 3) includes the open limit at 3 but not the closed one.
        /// </summary>
        public virtual bool Includes(Limit<T> limit) {
            var normalized = Normalize();
            return (normalized.LowerLimit.IsBefore(limit) || normalized.LowerLimit.Equals(limit)) && (normalized.UpperLimit.IsAfter(limit) || normalized.UpperLimit.Equals(limit));
        }

        /// <summary>
        /// The empty range is a subset of every non-empty range. A closed end also includes an open
        /// end at the same point, so [1, 3] includes [1, 3).
        /// </summary>
        public virtual bool Includes(Range<T> other) {
            if (other.IsEmpty) {
                return true;
            }

            var normalized = Normalize();
            var otherNormalized = other.Normalize();

            // The Contains terms let a closed end cover the other range's end at the same point
            // whatever its openness, so (1, 3) counts as inside [1, 3]. The reverse fails, because
            // an open end contains nothing.
            return (normalized.Includes(otherNormalized.LowerLimit) || normalized.LowerLimit.Contains(otherNormalized.LowerLimit.Point)) &&
                (normalized.Includes(otherNormalized.UpperLimit) || normalized.UpperLimit.Contains(otherNormalized.UpperLimit.Point));
        }

        public virtual bool Overlaps(Range<T> range) {
            if (range.IsEmpty) {
                return false;
            }

            // Touching ends overlap only when both are closed there: [1, 3] and [3, 5] overlap at
            // 3, while [1, 3) and [3, 5] do not, which AttachesTo covers.
            return Includes(range.LowerLimit) || Includes(range.UpperLimit) || range.Includes(LowerLimit) || range.Includes(UpperLimit);
        }

        public virtual Range<T> Gap(Range<T> range) {
            if (range.IsEmpty) {
                return Empty;
            }

            if (Overlaps(range)) {
                return Empty;
            }

            // Runs from the lesser upper limit to the greater lower limit, then inverts both ends,
            // because values the inputs hold at their edges are not in the gap: [1, 3] and [5, 7]
            // give [3, 5], inverted to (3, 5).
            return Factory.Create(LowerOfUpperLimits(range, false), UpperOfLowerLimits(range, false)).Invert();
        }

        public virtual Range<T> Overlap(Range<T> range) {
            if (range.IsEmpty) {
                return Empty;
            }

            if (!Overlaps(range)) {
                return Empty;
            }

            // On ties the open limit wins, since the intersection keeps only values both ranges
            // hold: [1, 5] with (1, 3] gives (1, 3].
            return Factory.Create(UpperOfLowerLimits(range, true), LowerOfUpperLimits(range, true));
        }

        public virtual Range<T> Include(Range<T> range) {
            // An empty argument still yields a new range built from this range's limits.
            if (range.IsEmpty) {
                return Factory.Create(LowerLimit, UpperLimit);
            }

            // Spans from the lesser lower limit to the greater upper limit, with closed limits
            // winning ties, so [1, 3) with [1, 3] gives [1, 3]. It also fills any gap, so [1, 2]
            // with [5, 6] gives [1, 6]; Join calls it only for ranges that overlap or attach.
            return Factory.Create(LowerOfLowerLimits(range, false), UpperOfUpperLimits(range, false));
        }

        public override bool IsEqualTo(Range<T> other) {
            if (other.IsEmpty) {
                return false;
            }

            // Comparing normalized forms makes discrete ranges equal when they hold the same
            // values: for integers, (0, 4) equals [1, 3].
            var normalized = Normalize();
            var otherNormalized = other.Normalize();

            if (normalized.LowerLimit.Equals(otherNormalized.LowerLimit) && normalized.UpperLimit.Equals(otherNormalized.UpperLimit)) {
                if (normalized.HasOpenLowerLimit.Equals(otherNormalized.HasOpenLowerLimit)) {
                    return normalized.HasOpenUpperLimit.Equals(otherNormalized.HasOpenUpperLimit);
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the lower limit of the normalized range, so ranges equal after normalization hash
        /// alike.
        /// </summary>
        public override int GetHashCode() {
            // lower is null only for ranges built by the parameterless constructor, such as
            // EmptyRange, which then hash to 0.
            return lower == null ? 0 : Normalize().LowerLimit.GetHashCode();
        }

        public override string ToString() {
            // Prints a bracket for each end's openness around the limit points; for example,
            // ClosedUpTo(5) shows as (-∞, 5].
            return string.Format("{0}{1}, {2}{3}", HasOpenLowerLimit ? lowerOpenSymbol : lowerClosedSymbol, LowerLimit, UpperLimit, HasOpenUpperLimit ? upperOpenSymbol : upperClosedSymbol);
        }

        /// <summary>
        /// When both points are equal, preferOpenLimit decides which limit is returned: this
        /// range's limit when its openness equals the flag, otherwise the argument's. Overlap
        /// passes true; Gap and Include pass false.
        /// </summary>
        private Limit<T> UpperOfLowerLimits(Range<T> range, bool preferOpenLimit) {
            // greater of argument's lower limit and this lower limit
            if (LowerLimit.IsAfter(range.LowerLimit)) {
                return LowerLimit;
            }
            if (LowerLimit.IsBefore(range.LowerLimit)) {
                return range.LowerLimit;
            }
            // special case: need to return one of lower limits
            if (HasOpenLowerLimit.Equals(preferOpenLimit)) {
                return LowerLimit;
            }
            return range.LowerLimit;
        }

        private Limit<T> UpperOfUpperLimits(Range<T> range, bool preferOpenLimit) {
            // greater of argument's upper limit and this upper limit
            if (UpperLimit.IsAfter(range.UpperLimit)) {
                return UpperLimit;
            }
            if (UpperLimit.IsBefore(range.UpperLimit)) {
                return range.UpperLimit;
            }
            // special case: need to return one of upper limits
            if (HasOpenUpperLimit.Equals(preferOpenLimit)) {
                return UpperLimit;
            }
            return range.UpperLimit;
        }

        private Limit<T> LowerOfUpperLimits(Range<T> range, bool preferOpenLimit) {
            // lesser of argument's upper limit and this upper limit
            if (UpperLimit.IsBefore(range.UpperLimit)) {
                return UpperLimit;
            }
            if (UpperLimit.IsAfter(range.UpperLimit)) {
                return range.UpperLimit;
            }
            // special case: need to return one of upper limits
            if (HasOpenUpperLimit.Equals(preferOpenLimit)) {
                return UpperLimit;
            }
            return range.UpperLimit;
        }

        private Limit<T> LowerOfLowerLimits(Range<T> range, bool preferOpenLimit) {
            // lesser of argument's lower limit and this lower limit
            if (LowerLimit.IsBefore(range.LowerLimit)) {
                return LowerLimit;
            }
            if (LowerLimit.IsAfter(range.LowerLimit)) {
                return range.LowerLimit;
            }
            // special case: need to return one of lower limits
            if (HasOpenLowerLimit.Equals(preferOpenLimit)) {
                return LowerLimit;
            }
            return range.LowerLimit;
        }
    }
}
