/*
 * Matches any day whose year equals the one given.
 */
using System;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class YearSpecification : AbstractSpecification<DayPoint>
    {
        private readonly int year;

        public YearSpecification(int year)
        {
            this.year = year;
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            // Compared by value with DayPoint.Year and not range-checked, so any month or day
            // within that year passes.
            return year.Equals(other.Year);
        }
    }
}
