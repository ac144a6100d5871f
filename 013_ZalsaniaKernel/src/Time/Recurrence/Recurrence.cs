/*
 * Finds the points where a recurrence occurs by stepping through a range one point at a time and
 * testing each point with the specification. Forward searches begin at the lower value, or at its
 * Next when that limit is open; backward searches begin at the upper value or its Prev. Each
 * search stops at the first point the range does not include. Assert refuses unbounded directions
 * before any stepping starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Domain;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;
using Zalsania.Kernel.Range;

namespace Zalsania.Kernel.Time.Recurrence
{
    public class Recurrence<T> : IRecurrence<T> where T : IPoint<T>  {
        private readonly ISpecification<T> specification;

        public Recurrence(ISpecification<T> specification) {
            this.specification = specification;
        }

        public bool IsOccuring(T point) {
            return specification.IsSatisfiedBy(point);
        }

        public IList<T> FindAll(Range<T> range) {
            // An empty range gives an empty list, not null.
            if (range.IsEmpty) {
                return new List<T>();
            }
            Assert(range.IsInfinite, "Cannot find all occurrences", range);
            return FindAllCandidatesForward(range)
                .Where(IsOccuring)
                .ToList();
        }

        protected virtual IEnumerable<T> FindAllCandidatesForward(Range<T> range) {
            var start = range.HasOpenLowerLimit ? range.LowerValue.Next : range.LowerValue;
            return start.Forward()
                .TakeWhile(range.Includes);
        }

        protected virtual IEnumerable<T> FindAllCandidatesBackward(Range<T> range) {
            var start = range.HasOpenUpperLimit ? range.UpperValue.Prev : range.UpperValue;
            return start.Backward()
                .TakeWhile(range.Includes);
        }


        public T FindFirst(Range<T> range) {
            if (range.IsEmpty) {
                return default(T);
            }
            // Only the lower limit must be finite, because the forward walk stops at the first
            // match.
            Assert(range.HasInfiniteLowerLimit, "Cannot find first occurrence", range);
            return FindAllCandidatesForward(range)
                .FirstOrDefault(IsOccuring);
        }

        public T FindLast(Range<T> range) {
            if (range.IsEmpty) {
                return default(T);
            }
            Assert(range.HasInfiniteUpperLimit, "Cannot find last occurrence", range);
            // The backward walk meets later points first, so the first match is the last
            // occurrence; when nothing matches, default(T) is returned.
            return FindAllCandidatesBackward(range)
                .FirstOrDefault(IsOccuring);
        }   

        protected static void Assert(bool condition, string exception, Range<T> range) {
            // Throws when condition is true, so each caller passes the case it refuses.
            if (condition) {
                throw new ArgumentOutOfRangeException("range",
                                                      string.Format("{0} in the range: {1}", exception,
                                                                    range));
            }
        }
    }

    public class Recurrence : Recurrence<DayPoint>, IRecurrence
    {
        public Recurrence(ISpecification<DayPoint> specification) : base(specification)
        {
        }
    }
}
