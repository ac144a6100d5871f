using System.Collections.Generic;

using Zalsania.Kernel.Operation;

namespace Zalsania.Kernel.Range.Operation {
    /// <summary>
    /// Merges a list of ranges into the smallest set of non-overlapping, non-touching ranges, in
    /// sorted order, leaving out nulls and empties.
    /// </summary>
    public class Join<T> : AbstractOperation<IList<Range<T>>> where T : System.IComparable<T> {
        public override IList<Range<T>> Execute(IList<Range<T>> anArgument) {
            // since we require the ranges to be sorted, anyway, take advantage of the fact and run linear time join
            List<Range<T>> result = new List<Range<T>>();
            foreach (var item in sort.Execute(anArgument)) {
                Add(result, item);
            }
            return result;
        }

        private static void Add(IList<Range<T>> list, Range<T> range) {
            if (ReferenceEquals(range, null)) {
                // discard nulls
                return;
            }
            if (range.IsEmpty) {
                // discard empty ranges
                return;
            }
            if (list.Count == 0) {
                // just add the first item, no joins required so far
                list.Add(range);
                return;
            } 
            
            // After sorting only the last merged range can overlap or touch the next one, so one
            // comparison per item is enough.
            if (CanBeJoined(list[list.Count - 1], range)) {
                // either continuous or overlapping: join and add to the end of list;
                list[list.Count - 1] = PerformJoin(list[list.Count - 1], range);
            } else {
                // no join can be performed to existing items, just add to the end
                list.Add(range);
            }
        }

        private static Range<T> PerformJoin(Range<T> first, Range<T> second) {
            return first.Include(second);
        }

        private static bool CanBeJoined(Range<T> first, Range<T> second) {
            // Touching ranges merge as well. Example: [1, 3) and [3, 5] become [1, 5].
            return first.Overlaps(second) || first.AttachesTo(second);
        }
    
        private readonly Sort<T> sort = new Sort<T>();
    }
}
