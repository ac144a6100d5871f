/*
 * Point below every finite value, used as the start of ranges unbounded below. It compares equal
 * only to another lower infinity, has no value to read and prints as -∞.
 */
using System;

namespace Zalsania.Kernel.Range {
    internal class LowerInfinity<T> : Point<T> where T : IComparable<T> {
        private const string symbol = "-∞";

        public override T Value {
            get { throw new InvalidOperationException("Lower Infinity Limit does not have a Value."); }
        }

        public override bool IsLowerInfinity {
            get { return true; }
        }

        public override bool IsInfinite {
            get { return true; }
        }

        public override int CompareTo(Point<T> other) {
            return other.IsLowerInfinity ? 0 : -1;
        }

        public override string ToString() {
            return symbol;
        }
    }
}
