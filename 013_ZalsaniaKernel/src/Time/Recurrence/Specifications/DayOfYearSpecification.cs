/*
 * Matches a DayPoint whose DayOfYear equals the stored number; no range check is made, and a
 * number the candidate never reports simply matches nothing.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class DayOfYearSpecification : AbstractSpecification<DayPoint>
    {
        private readonly int day;

        public DayOfYearSpecification(int dayNumber)
        {
            day = dayNumber;
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            return day.Equals(other.DayOfYear);
        }
    }
}
