/*
 * Matches every DayPoint that falls on one weekday fixed at construction, whatever its year, month
 * or day number.
 */
using System;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class DayOfWeekSpecification : AbstractSpecification<DayPoint>
    {
        private readonly DayOfWeek day;

        public DayOfWeekSpecification(DayOfWeek weekday)
        {
            day = weekday;
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            return day.Equals(other.DayOfWeek);
        }
    }
}
