/*
 * Matches hours a whole multiple of x hours on or after a start hour; hours before the start never
 * match.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class EveryXthHourSpecification : AbstractSpecification<HourPoint>
    {
        private readonly HourPoint startHour;
        private readonly int x;

        public EveryXthHourSpecification(HourPoint startHour, int x)
        {
            this.startHour = startHour;
            this.x = x;
        }

        public override bool IsSatisfiedBy(HourPoint other)
        {
            if (other.IsBefore(startHour))
                return false;
            // Example: when HoursTo gives 12 and x is 6, 12 % 6 is 0 and the hour matches; 13
            // hours gives 1 and fails.
            return startHour.HoursTo(other)%x == 0;
        }
    }
}
