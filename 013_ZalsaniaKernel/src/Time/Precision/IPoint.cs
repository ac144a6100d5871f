/*
 * A time point of some precision: comparable, steppable to its neighbours, wrapping a DateTime,
 * and testable against instants and other points.
 */
using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Time.Precision
{
    public interface IPoint<T> : IComparable<T>, IDiscrete<T>, IValueHolder<DateTime>
    {
        T Create(DateTime datetime);

		bool Includes(DateTime time);

		bool IsBefore(T otherPoint);

		bool IsAfter(T otherPoint);
    }
}
