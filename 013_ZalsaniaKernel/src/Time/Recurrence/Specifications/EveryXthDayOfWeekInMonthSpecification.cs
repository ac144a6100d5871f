/*
 * Matches the x-th occurrence of a given weekday within its month.
 */
using System;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class EveryXthDayOfWeekInMonthSpecification : AbstractSpecification<DayPoint>
    {
        private readonly DayOfWeek day;
        private readonly int x;

        public EveryXthDayOfWeekInMonthSpecification(DayOfWeek day, int x)
        {
            this.day = day;
            this.x = x;
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            if (x < 1 || x > 6) {
                return false;
            }
            if (other.DayOfWeek != day) {
                return false;
            }
            // Going back x - 1 weeks must stay in the month while going back x weeks must leave
            // it: with x = 2, day 10 passes because 7 days back is day 3 of the same month and 14
            // days back is in the previous month.
            return other.AddDays(-7 * (x - 1)).Month == other.Month && !(other.AddDays(-7 * x).Month == other.Month);
        }
    }
}
