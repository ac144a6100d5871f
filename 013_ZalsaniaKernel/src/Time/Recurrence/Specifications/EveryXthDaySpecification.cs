/*
 * Matches days a whole multiple of x days on or after a start day; days before the start never
 * match.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class EveryXthDaySpecification : AbstractSpecification<DayPoint>
    {
        private readonly DayPoint startDay;
        private readonly int x;

        public EveryXthDaySpecification(DayPoint startDay, int x)
        {
            this.startDay = startDay;
            this.x = x;
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            if (other.IsBefore(startDay))
                return false;
            // Example: when DaysTo gives 14 and x is 7, 14 % 7 is 0 and the day matches; 10 days
            // gives 3 and fails.
            return startDay.DaysTo(other)%x == 0;
        }
    }
}
