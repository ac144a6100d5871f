using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Range.Values
{
    /// <summary>
    /// Специализированное целое число - для использования в дискретных диапазонах.
    /// </summary>
    public class DiscreteInt : ValueObject<DiscreteInt>, IDiscrete<DiscreteInt>, IComparable<DiscreteInt>
    {
        private readonly int value;

        public DiscreteInt(int value) {
            this.value = value;
        }

        /// <summary>
        /// Следующее значение.
        /// </summary>
        public DiscreteInt Next {
            // Next has no overflow guard; in an unchecked build int.MaxValue wraps to
            // int.MinValue, and in a checked build it throws.
            get { return new DiscreteInt(value + 1); }
        }

        /// <summary>
        /// Предыдущее значение.
        /// </summary>
        public DiscreteInt Prev {
            // Prev wraps the other way, so int.MinValue becomes int.MaxValue in an unchecked
            // build.
            get { return new DiscreteInt(value - 1); }
        }

        /// <summary>
        /// Значение.
        /// </summary>
        public int Value {
            get { return value; }
        }

        public int CompareTo(DiscreteInt other) {
            // A null other throws NullReferenceException, so every compared instance must be
            // non-null.
            return value.CompareTo(other.Value);
        }

        /// <summary>
        /// Конвертируем в DiscreteInt из целого числа с неявным конструктором.
        /// </summary>
        public static implicit operator DiscreteInt(int value) {
            return new DiscreteInt(value);
        }

        /// <summary>Распаковка в целое число с неявным конструктором.</summary>
        public static implicit operator int(DiscreteInt value) {
            // Unboxing a null DiscreteInt throws NullReferenceException instead of yielding zero.
            return value.Value;
        }

        public override string ToString() {
            return value.ToString();
        }

        public override bool IsEqualTo(DiscreteInt other) {
            // Equality is by the wrapped number only, so two instances holding 5 are equal even
            // when they are different objects.
            return Value.Equals(other.Value);
        }
    }
}
