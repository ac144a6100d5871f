/*
 * Matches minutes a whole multiple of x minutes on or after a start minute; earlier minutes never
 * match.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class EveryXthMinuteSpecification : AbstractSpecification<MinutePoint>
    {
        private readonly MinutePoint start;
        private readonly int x;

        public EveryXthMinuteSpecification(MinutePoint start, int x)
        {
            this.start = start;
            this.x = x;
        }

        public override bool IsSatisfiedBy(MinutePoint other)
        {
            if (other.IsBefore(start))
                return false;
            // Example: when MinutesTo gives 45 and x is 15, 45 % 15 is 0 and it matches; 50
            // minutes gives 5 and fails.
            return start.MinutesTo(other)%x == 0;
        }
    }
}
