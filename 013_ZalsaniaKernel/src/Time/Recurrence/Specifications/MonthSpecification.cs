/*
 * Matches any day, in any year, whose month number equals the one given.
 */
using System;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class MonthSpecification : AbstractSpecification<DayPoint>
    {
        private readonly int month;

        public MonthSpecification(int month)
        {
            this.month = month;
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            // The number is stored without a range check and compared by value with
            // DayPoint.Month.
            return month.Equals(other.Month);
        }
    }
}
