/*
 * A repeating schedule over time points, tested one point at a time or searched within a range;
 * the non-generic form fixes day precision.
 */
using System.Collections.Generic;
using Zalsania.Kernel.Time.Precision;
using Zalsania.Kernel.Range;

namespace Zalsania.Kernel.Time.Recurrence
{
    public interface IRecurrence<T> where T : IPoint<T>
    {
        bool IsOccuring(T point);

        IList<T> FindAll(Range<T> range);

        T FindFirst(Range<T> range);

        T FindLast(Range<T> range);
    }

    public interface IRecurrence : IRecurrence<DayPoint>
    {
    }
}
