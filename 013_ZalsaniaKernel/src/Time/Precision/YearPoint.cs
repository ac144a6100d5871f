/*
 * A point truncated to the first of January and stepped a year at a time; equality and ordering
 * come from the base class and use that truncated Value.
 */
using System;

namespace Zalsania.Kernel.Time.Precision
{
    public class YearPoint : AbstractDateTimePoint<YearPoint>
    {
        public YearPoint(DateTime value) : base(value)
        {
        }

        public YearPoint(int year): this(new DateTime(year, 1, 1))
        {
        }

        /// <summary>
        /// Takes the year from the local current time.
        /// </summary>
        public YearPoint() : this(DateTime.Now)
        {
        }

        public int Year
        {
            get { return Value.Year; }
        }

        public override YearPoint Next
        {
            get { return AddYears(1); }
        }

        public override YearPoint Prev
        {
            get { return AddYears(-1); }
        }

        protected override DateTime Trunc(DateTime value)
        {
            // Month and day are dropped, so every DateTime within one year gives an equal
            // YearPoint.
            return new DateTime(value.Year, 1, 1);
        }

        public override YearPoint Create(DateTime datetime)
        {
            return new YearPoint(datetime);
        }

        public YearPoint AddYears(int x)
        {
            return Create(Value.AddYears(x));
        }

        public override string ToString()
        {
            return Value.ToString("yyyy");
        }
    }
}
