/*
 * Matches a DayPoint whose year, month and day all equal the given numbers, by chaining three
 * component specifications with And.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class DateSpecification : AbstractSpecification<DayPoint>
    {
        private readonly ISpecification<DayPoint> specification;

        public DateSpecification(int year, int month, int day)
        {
            // No calendar check is made: a combination such as day 31 with month 2 builds without
            // error and matches nothing.
            specification = new YearSpecification(year)
                .And(new MonthSpecification(month))
                .And(new DaySpecification(day));
        }

        public DateSpecification(DayPoint day) 
            : this(day.Year, day.Month, day.Day)
        {            
        }

        public override bool IsSatisfiedBy(DayPoint candidate)
        {
            return specification.IsSatisfiedBy(candidate);
        }
    }
}
