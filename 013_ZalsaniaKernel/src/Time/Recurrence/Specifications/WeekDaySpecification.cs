/*
 * Matches Monday through Friday by building, once per instance, an Or-chain of day-of-week
 * specifications and handing each check to it.
 */
using System;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class WeekDaySpecification : AbstractSpecification<DayPoint>
    {
        private readonly ISpecification<DayPoint> specification;

        public WeekDaySpecification()
        {
            // Each Or wraps the result so far, so the field ends up holding the whole five-way
            // combination; a Saturday or Sunday satisfies none of its parts.
            specification = new DayOfWeekSpecification(DayOfWeek.Monday)
                .Or(new DayOfWeekSpecification(DayOfWeek.Tuesday))
                .Or(new DayOfWeekSpecification(DayOfWeek.Wednesday))
                .Or(new DayOfWeekSpecification(DayOfWeek.Thursday))
                .Or(new DayOfWeekSpecification(DayOfWeek.Friday));
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            return specification.IsSatisfiedBy(other);
        }
    }
}
