/*
 * Matches seconds a whole multiple of x seconds on or after a start second; earlier seconds never
 * match.
 */
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;

namespace Zalsania.Kernel.Time.Recurrence.Specifications
{
    public class EveryXthSecondSpecification : AbstractSpecification<SecondPoint>
    {
        private readonly SecondPoint start;
        private readonly int x;

        public EveryXthSecondSpecification(SecondPoint start, int x)
        {
            this.start = start;
            this.x = x;
        }

        public override bool IsSatisfiedBy(SecondPoint other)
        {
            if (other.IsBefore(start))
                return false;
            // Example: when SecondsTo gives 30 and x is 10, 30 % 10 is 0 and it matches; 35
            // seconds gives 5 and fails.
            return start.SecondsTo(other)%x == 0;
        }
    }
}
