/*
 * Hour-precision point type. Trunc keeps the date and hour, drops minutes, seconds and sub-second
 * ticks, and keeps the Kind of its input. Next and Prev move one hour from Value and build the new
 * point through Create.
 */
using System;

namespace Zalsania.Kernel.Time.Precision
{
    /// <summary>
    /// Hour-precision point, with everything below the hour dropped from Value.
    /// </summary>
    public class HourPoint : AbstractDateTimePoint<HourPoint>
    {
        public HourPoint(DateTime value) : base(value)
        {
        }

        public override HourPoint Next
        {
            get { return Create(Value.AddHours(1)); }
        }

        public override HourPoint Prev
        {
            get { return Create(Value.AddHours(-1)); }
        }

        protected override DateTime Trunc(DateTime value)
        {
            // Example: 10:47:31.250 becomes 10:00:00, with the input's Kind kept so a UTC value
            // stays UTC.
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, 0, 0, value.Kind);
        }

        public override HourPoint Create(DateTime datetime)
        {
            return new HourPoint(datetime);
        }
    }
}
