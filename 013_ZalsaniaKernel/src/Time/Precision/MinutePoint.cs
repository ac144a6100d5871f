/*
 * Minute-precision point type. Trunc keeps everything down to the minute, drops seconds and ticks,
 * and keeps the input's Kind. Next and Prev move one minute from Value and build the new point
 * through Create.
 */
using System;

namespace Zalsania.Kernel.Time.Precision
{
    /// <summary>
    /// Minute-precision point, with everything below the minute dropped from Value.
    /// </summary>
    public class MinutePoint : AbstractDateTimePoint<MinutePoint>
    {
        public MinutePoint(DateTime value) : base(value)
        {
        }

        public override MinutePoint Next
        {
            get { return Create(Value.AddMinutes(1)); }
        }

        public override MinutePoint Prev
        {
            get { return Create(Value.AddMinutes(-1)); }
        }

        protected override DateTime Trunc(DateTime value)
        {
            // Example: 10:47:31.250 becomes 10:47:00, with the input's Kind unchanged.
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0, value.Kind);
        }

        public override MinutePoint Create(DateTime datetime)
        {
            return new MinutePoint(datetime);
        }
    }
}
