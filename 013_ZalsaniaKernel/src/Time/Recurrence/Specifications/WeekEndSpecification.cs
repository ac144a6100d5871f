/*
 * Matches days that are not weekdays, by negating a WeekDaySpecification built at construction.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class WeekEndSpecification : AbstractSpecification<DayPoint>
    {
        private readonly ISpecification<DayPoint> specification;

        public WeekEndSpecification()
        {
            // Anything failing the Monday-to-Friday check passes, which leaves Saturday and
            // Sunday.
            specification = new WeekDaySpecification().Not();
        }

        public override bool IsSatisfiedBy(DayPoint other)
        {
            return specification.IsSatisfiedBy(other);
        }
    }
}
