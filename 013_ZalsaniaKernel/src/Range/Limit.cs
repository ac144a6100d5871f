/*
 * One end of a range: a point plus whether that point itself belongs to the range. Limits are
 * immutable, so Close, Open and Invert return new limits. Position tests compare points only,
 * while IsEqualTo also requires the same openness.
 */
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Range {
    public class Limit<T> : ValueObject<Limit<T>> where T : System.IComparable<T> {
        private readonly Point<T> point;
        private readonly bool isOpen;

        private Limit(Point<T> point, bool isOpen) {
            this.point = point;
            this.isOpen = isOpen;
        }

        public static Limit<T> CreateOpen(Point<T> point) {
            return new Limit<T>(point, true);
        }

        public static Limit<T> CreateClosed(Point<T> point) {
            return new Limit<T>(point, false);
        }
        
        public virtual Point<T> Point {
            get {
                return point;
            }
        }

        public bool IsOpen {
            get { return isOpen; }
        }

        public bool IsClosed {
            get { return !IsOpen; }
        }

        public bool IsUpperInfinity {
            get { return point.IsUpperInfinity; }
        }

        public bool IsLowerInfinity {
            get { return point.IsLowerInfinity; }
        }

        public bool IsInfinite {
            get { return point.IsInfinite; }
        }

        public Limit<T> Close() {
            return CreateClosed(Point);
        }

        public Limit<T> Open() {
            return CreateOpen(Point);
        }

        public Limit<T> Invert() {
            return IsOpen ? Close() : Open();
        }

        /// <summary>
        /// Only a closed limit holds its own point: [3 contains 3, but (3 does not.
        /// </summary>
        public bool Contains(Point<T> point) {
            return Point.Equals(point) && IsClosed;
        }

        /// <summary>
        /// Openness is ignored here, so [3 and (3 are neither after nor before each other.
        /// </summary>
        public bool IsAfter(Point<T> point) {
            return Point.IsAfter(point);
        }

        public bool IsBefore(Point<T> point) {
            return Point.IsBefore(point);
        }

        public bool IsAfter(Limit<T> other) {
            return IsAfter(other.Point);
        }

        public bool IsBefore(Limit<T> other) {
            return IsBefore(other.Point);
        }

        public override bool IsEqualTo(Limit<T> other) {
            return Point.Equals(other.Point) && IsOpen.Equals(other.IsOpen);
        }

        /// <summary>
        /// Hashing the point alone keeps equal limits hashing alike; limits that differ only in
        /// openness share a hash.
        /// </summary>
        public override int GetHashCode() {
            return point.GetHashCode();
        }

        /// <summary>
        /// Only the point is shown; Range.ToString adds the bracket that shows openness.
        /// </summary>
        public override string ToString() {
            return Point.ToString();
        }
    }
}
