using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Range.Values
{
    /// <summary>
    /// Специализированное целое число - для использования в дискретных диапазонах.
    /// </summary>
    public class DiscreteLong : ValueObject<DiscreteLong>, IDiscrete<DiscreteLong>, IComparable<DiscreteLong>
    {
        private readonly long value;

        public DiscreteLong(long value) {
            this.value = value;
        }

        /// <summary>
        /// Следующее значение.
        /// </summary>
        public DiscreteLong Next {
            // As with the int version, long.MaxValue wraps to long.MinValue when the build is
            // unchecked.
            get { return new DiscreteLong(value + 1); }
        }

        /// <summary>
        /// Предыдущее значение.
        /// </summary>
        public DiscreteLong Prev {
            // long.MinValue wraps to long.MaxValue when the build is unchecked.
            get { return new DiscreteLong(value - 1); }
        }

        /// <summary>
        /// Значение.
        /// </summary>
        public long Value {
            get { return value; }
        }

        public int CompareTo(DiscreteLong other) {
            // A null other throws NullReferenceException.
            return value.CompareTo(other.Value);
        }

        /// <summary>
        /// Конвертируем в DiscreteLong из целого числа с неявным конструктором.
        /// </summary>
        public static implicit operator DiscreteLong(long value) {
            return new DiscreteLong(value);
        }

        /// <summary>Распаковка в целое число с неявным конструктором.</summary>
        public static implicit operator long(DiscreteLong value) {
            // Unboxing a null DiscreteLong throws NullReferenceException.
            return value.Value;
        }

        public override string ToString() {
            return value.ToString();
        }

        public override bool IsEqualTo(DiscreteLong other) {
            // Equality compares only the wrapped long, never the reference.
            return Value.Equals(other.Value);
        }
    }
}
