/*
 * A position on T's axis: either a finite value or one of two shared sentinels for minus and plus
 * infinity, which the subclasses supply. Comparison, equality and the relational operators all go
 * through CompareTo, so a finite point sorts above the lower sentinel and below the upper one.
 */
using System;

using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Range {
    public class Point<T> : ValueObject<Point<T>>, IComparable<Point<T>> where T : IComparable<T> {
        private readonly T value;
        
        /// <summary>
        /// One sentinel of each kind is created per T. Infinity is detected through the
        /// IsUpperInfinity and IsLowerInfinity flags, not by reference.
        /// </summary>
        private static readonly Point<T> upperInfinity = new UpperInfinity<T>();
        private static readonly Point<T> lowerInfinity = new LowerInfinity<T>();

        public Point(T value) {
            this.value = value;
        }

        /// <summary>
        /// Used by the infinity subclasses, which leave value at its default.
        /// </summary>
        protected Point() {}

        public static Point<T> LowerInfinity {
            get { return lowerInfinity; }
        }

        public static Point<T> UpperInfinity {
            get { return upperInfinity; }
        }

        public virtual T Value {
            get { return value; }
        }

        public virtual bool IsUpperInfinity {
            get { return false; }
        }

        public virtual bool IsLowerInfinity {
            get { return false; }
        }

        public virtual bool IsInfinite {
            get { return false; }
        }

        public virtual bool HasValue {
            get { return !IsUpperInfinity && !IsLowerInfinity; }
        }

        /// <summary>
        /// On a tie, this point is returned.
        /// </summary>
        public Point<T> GreaterOf(Point<T> other) {
            return CompareTo(other) < 0 ? other : this;
        }

        public Point<T> LesserOf(Point<T> other) {
            return CompareTo(other) > 0 ? other : this;
        }

        /// <summary>
        /// The infinity subclasses override this, so here only the other side can be infinite.
        /// </summary>
        public virtual int CompareTo(Point<T> other) {
            if (other.IsUpperInfinity) {
                return -1;
            }
            if (other.IsLowerInfinity) {
                return 1;
            }
            return Value.CompareTo(other.Value);
        }

        public bool IsAfter(Point<T> other) {
            return CompareTo(other) > 0;
        }

        public static bool operator >(Point<T> instance1, Point<T> instance2) {
            return instance1.IsAfter(instance2);
        }

        public static bool operator >=(Point<T> instance1, Point<T> instance2) {
            return !(instance1 < instance2);
        }

        public bool IsBefore(Point<T> other) {
            return CompareTo(other) < 0;
        }

        public static bool operator <(Point<T> instance1, Point<T> instance2) {
            return instance1.IsBefore(instance2);
        }

        public static bool operator <=(Point<T> instance1, Point<T> instance2) {
            return !(instance1 > instance2);
        }

        /// <summary>
        /// Points are equal when their values compare as 0, whatever Equals on the values would
        /// say.
        /// </summary>
        public override bool IsEqualTo(Point<T> other) {
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Sentinels never set value, so they hash as default(T) would.
        /// </summary>
        public override int GetHashCode() {
            return value == null ? 0 : value.GetHashCode();
        }

        public override string ToString() {
            return Value.ToString();
        }
    }
}
