/*
 * Base for points in time held at a fixed precision: the constructor truncates the DateTime
 * through the subclass's Trunc, and equality, ordering and hashing all work on that truncated
 * Value.
 */
using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Time.Precision
{
    public abstract class AbstractDateTimePoint<T> : ValueObject<T>, IPoint<T>
        where T : ValueObject<T>, IPoint<T>
    {
        protected AbstractDateTimePoint(DateTime value)
        {
            // Trunc runs from the base constructor before the subclass constructor body, so an
            // override must use only its argument and no subclass fields.
            Value = Trunc(value);
        }

        public DateTime Value { get; private set; }

        public bool Includes(DateTime time)
        {
            // True when time falls in the same period, because Create truncates it to this
            // precision before comparing.
            return Equals(Create(time));
        }

        public bool IsBefore(T otherPoint)
        {
            return CompareTo(otherPoint) < 0;
        }

        public bool IsAfter(T otherPoint)
        {
            return CompareTo(otherPoint) > 0;
        }

        public int CompareTo(T other)
        {
            // A null other counts as smaller, so every point sorts after null.
            return !ReferenceEquals(other, null) 
                ? Value.CompareTo(other.Value) 
                : 1;
        }

        public virtual T Next
        {
            get { throw new NotSupportedException(); }
        }

        public virtual T Prev
        {
            get { throw new NotSupportedException(); }
        }

        public override bool IsEqualTo(T other)
        {
            return CompareTo(other).Equals(0);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        protected abstract DateTime Trunc(DateTime value);

        public abstract T Create(DateTime datetime);
    }
}
