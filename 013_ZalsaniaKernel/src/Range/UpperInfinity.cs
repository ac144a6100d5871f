/*
 * Point above every finite value, used as the end of ranges unbounded above. It compares equal
 * only to another upper infinity, has no value to read and prints as +∞.
 */
using System;

namespace Zalsania.Kernel.Range {
    internal class UpperInfinity<T> : Point<T> where T : IComparable<T> {
        private const string symbol = "+∞";

        public override T Value {
            get { throw new InvalidOperationException("Upper Infinity Limit does not have a Value."); }
        }

        public override bool IsUpperInfinity {
            get { return true; }
        }

        public override bool IsInfinite {
            get { return true; }
        }

        public override int CompareTo(Point<T> other) {
            return other.IsUpperInfinity ? 0 : 1;
        }

        public override string ToString() {
            return symbol;
        }
    }
}
