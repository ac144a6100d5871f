/*
 * A point truncated to the first day of its month, with month and year steps built on
 * DateTime.AddMonths and AddYears.
 */
using System;

namespace Zalsania.Kernel.Time.Precision
{
    public class MonthPoint : AbstractDateTimePoint<MonthPoint>
    {
        public int Year
        {
            get { return Value.Year; }
        }

        public int Month
        {
            get { return Value.Month; }
        }

        public override MonthPoint Next
        {
            get { return AddMonths(1); }
        }

        public override MonthPoint Prev
        {
            get { return AddMonths(-1); }
        }

        public MonthPoint AddMonths(int x)
        {
            // Value is always the first of the month, so AddMonths never has to clamp the day;
            // Create truncates the result again.
            return Create(Value.AddMonths(x));
        }

        public MonthPoint AddYears(int x)
        {
            return Create(Value.AddYears(x));
        }

        public override string ToString()
        {
            // MMM gives the current culture's abbreviated month name.
            return Value.ToString("MMM yyyy");
        }

        protected override DateTime Trunc(DateTime value)
        {
            return new DateTime(value.Year, value.Month, 1);
        }

        public override MonthPoint Create(DateTime datetime)
        {
            return new MonthPoint(datetime);
        }

        public MonthPoint(DateTime value) : base(value)
        {
        }

        public MonthPoint(int year, int month): this(new DateTime(year, month, 1))
        {
        }

        /// <summary>
        /// Uses the local current time, so the month depends on the machine's clock and time zone.
        /// </summary>
        public MonthPoint() : this(DateTime.Now)
        {
        }
    }
}
