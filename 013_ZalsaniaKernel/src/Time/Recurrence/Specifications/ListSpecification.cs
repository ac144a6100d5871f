/*
 * Matches a day only when it equals one of a fixed set of days taken at construction.
 */
using System.Collections.Generic;
using Zalsania.Kernel.Specification;
using System.Linq;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class ListSpecification : AbstractSpecification<DayPoint>
    {
        private readonly List<DayPoint> days;

        public ListSpecification(IEnumerable<DayPoint> days)
        {
            // The list constructor copies the elements, so later changes to the caller's
            // collection do not affect matching; a null collection throws ArgumentNullException.
            this.days = new List<DayPoint>(days);
        }

        public override bool IsSatisfiedBy(DayPoint candidate)
        {
            // Compares with DayPoint's == operator; an empty list matches nothing.
            return days.Any(day => day == candidate);
        }
    }
}
