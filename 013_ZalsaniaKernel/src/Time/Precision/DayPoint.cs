/*
 * A day-level point whose date parts are read straight from Value. Next, Prev and AddDays step by
 * whole days and build each new point through Create, so every step yields a DayPoint.
 */
using System;

namespace Zalsania.Kernel.Time.Precision
{
    /// <summary>
    /// Day-precision point, with Value always at midnight.
    /// </summary>
    public class DayPoint : AbstractDateTimePoint<DayPoint>
    {
        public DayPoint(DateTime value) : base(value)
        {
        }

        public int Year
        {
            get { return Value.Year; }
        }

        public int Month
        {
            get { return Value.Month; }
        }

        public int Day
        {
            get { return Value.Day; }
        }

        public int DayOfYear
        {
            get { return Value.DayOfYear; }
        }

        public DayOfWeek DayOfWeek
        {
            get { return Value.DayOfWeek; }
        }

        public override DayPoint Next
        {
            get { return AddDays(1); }
        }

        public override DayPoint Prev
        {
            get { return AddDays(-1); }
        }

        public DayPoint AddDays(int x)
        {
            // DateTime.AddDays rolls over month and year ends, so 31 December plus 1 gives 1
            // January.
            return Create(Value.AddDays(x));
        }

        protected override DateTime Trunc(DateTime value)
        {
            // Date sets the time to 00:00:00 and keeps the Kind.
            return value.Date;
        }

        public override DayPoint Create(DateTime datetime)
        {
            return new DayPoint(datetime);
        }
    }
}
