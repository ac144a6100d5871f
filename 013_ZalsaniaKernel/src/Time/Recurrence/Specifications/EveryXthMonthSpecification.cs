/*
 * Matches days a whole multiple of x months on or after a start day; days before the start never
 * match.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class EveryXthMonthSpecification : AbstractSpecification<DayPoint>
    {
        private readonly DayPoint startDay;
        private readonly int x;

        public EveryXthMonthSpecification(DayPoint startDay, int x)
        {
            this.startDay = startDay;
            this.x = x;
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            if (other.IsBefore(startDay))
                return false;
            // Example: when MonthsTo gives 6 and x is 3, 6 % 3 is 0 and the day matches; 7 months
            // gives 1 and fails.
            return startDay.MonthsTo(other)%x == 0;
        }
    }
}
