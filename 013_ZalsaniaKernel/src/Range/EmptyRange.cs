/*
 * The range with no values. Every inclusion, overlap and attachment test answers false, Gap and
 * Overlap return this empty range, and Include returns its argument, so the empty range acts as
 * the identity of union. It has no limits to read, so both limit getters throw, while the open and
 * infinite flags answer fixed values so code that asks them first still runs.
 */
using System;

namespace Zalsania.Kernel.Range {
    internal class EmptyRange<T> : Range<T> where T : System.IComparable<T> {
        private const string toString = "(empty range)";

        public override Limit<T> LowerLimit {
            get {throw new InvalidOperationException("This Range is Empty.");}
        }

        public override Limit<T> UpperLimit {
            get {throw new InvalidOperationException("This Range is Empty."); }
        }

        public override bool IsEmpty {
            get { return true; }
        }

        /// <summary>
        /// Reporting both ends as open and finite makes IsOpen true and IsInfinite false for the
        /// empty range.
        /// </summary>
        public override bool HasOpenLowerLimit {
            get { return true; }
        }

        public override bool HasOpenUpperLimit {
            get { return true; }
        }

        public override bool HasInfiniteLowerLimit {
            get { return false; }
        }

        public override bool HasInfiniteUpperLimit {
            get { return false; }
        }

        public override bool IsEqualTo(Range<T> other) {
            return other.IsEmpty;
        }

        /// <summary>
        /// Opening or closing adds no values, so the same instance comes back.
        /// </summary>
        public override Range<T> Close() {
            return this;
        }

        public override Range<T> Open() {
            return this;
        }

        public override bool Includes(T value) {
            return false;
        }

        public override bool Includes(Point<T> range) {
            return false;
        }

        public override bool Includes(Limit<T> range) {
            return false;
        }

        /// <summary>
        /// Answers false even when the argument is itself empty, unlike the base Includes.
        /// </summary>
        public override bool Includes(Range<T> range) {
            return false;
        }

        public override bool AttachesTo(Range<T> range) {
            return false;
        }

        public override bool Overlaps(Range<T> range) {
            return false;
        }

        public override Range<T> Gap(Range<T> range) {
            return this;
        }

        public override Range<T> Overlap(Range<T> range) {
            return this;
        }

        public override Range<T> Include(Range<T> range) {
            return range;
        }

        public override string ToString() {
            return toString;
        }
    }
}
