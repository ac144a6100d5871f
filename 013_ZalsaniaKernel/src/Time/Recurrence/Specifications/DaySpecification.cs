/*
 * Matches a DayPoint whose Day equals the stored number, in any year or month; the constructor
 * makes no range check.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class DaySpecification : AbstractSpecification<DayPoint>
    {
        private readonly int day;

        public DaySpecification(int day)
        {
            this.day = day;
        }

        public override bool IsSatisfiedBy(DayPoint candidate)
        {
            return day.Equals(candidate.Day);
        }
    }
}
