/*
 * Second-precision point type. Trunc keeps everything down to the second and drops the ticks below
 * it, keeping the input's Kind. Next and Prev move one second from Value and build the new point
 * through Create.
 */
using System;

namespace Zalsania.Kernel.Time.Precision
{
    /// <summary>
    /// Second-precision point, with everything below the second dropped from Value.
    /// </summary>
    public class SecondPoint : AbstractDateTimePoint<SecondPoint>
    {
        public SecondPoint(DateTime value) : base(value)
        {
        }

        public override SecondPoint Next
        {
            get { return Create(Value.AddSeconds(1)); }
        }

        public override SecondPoint Prev
        {
            get { return Create(Value.AddSeconds(-1)); }
        }

        protected override DateTime Trunc(DateTime value)
        {
            // Example: 10:47:31.250 becomes 10:47:31, because rebuilding from whole fields drops
            // the milliseconds and ticks.
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, value.Kind);
        }

        public override SecondPoint Create(DateTime datetime)
        {
            return new SecondPoint(datetime);
        }
    }
}
