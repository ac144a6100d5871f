/*
 * Tests Range<T> over double and over the discrete types DiscreteInt and DiscreteLong, plus the
 * Join and Sort operations on lists of ranges. ToString uses interval notation: brackets mark
 * closed ends, parentheses mark open ends, and ∞ marks an unbounded side. Text joins ranges with
 * spaces and prints null entries as "null".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalsania.Kernel.Range;
using Zalsania.Kernel.Range.Operation;
using Zalsania.Kernel.Range.Values;

namespace RenroMex.Tests.Kernel013
{
    public class RangeTests
    {
        private static string Text<T>(IEnumerable<Range<T>> ranges) where T : IComparable<T>
        {
            // ReferenceEquals tests for null without going through any == operator that Range may
            // define.
            return string.Join(" ", ranges.Select(r => ReferenceEquals(r, null) ? "null" : r.ToString()));
        }

        [Fact]
        public void ContinuousRangesOverlapTouchAndCombine()
        {
            // The two flags make the lower end closed and the upper end open, giving [1, 3).
            // Without flags both ends are closed.
            var lower = Range<double>.Create(1, 3, true, false);
            var upper = Range<double>.Create(3, 5);

            Assert.True(lower.Includes(1.0) && lower.Includes(2.999) && !lower.Includes(3.0));
            // [1, 3) and [3, 5] touch at 3 but share no point, so they attach without overlapping.
            // [1, 3] shares 3 with [3, 5], so it overlaps instead of attaching.
            Assert.True(lower.AttachesTo(upper) && upper.AttachesTo(lower) && !lower.Overlaps(upper));
            Assert.False(Range<double>.Create(1, 3).AttachesTo(upper));
            Assert.Equal("[3, 3]", Range<double>.Create(1, 3).Overlap(upper).ToString());
            // The gap between [0, 2] and [4, 6] is (2, 4); its ends are open because 2 and 4
            // belong to the inputs.
            Assert.Equal("(2, 4)", Range<double>.Create(0, 2).Gap(Range<double>.Create(4, 6)).ToString());
            Assert.Equal("[1, 5]", lower.Include(upper).ToString());
            // In the overlap of [1, 3) with (2, +∞), each side keeps its tighter end: open at 2
            // and open at 3.
            Assert.Equal("(2, 3)", lower.Overlap(Range<double>.OpenFrom(2)).ToString());
            Assert.True(Range<double>.ClosedFrom(1).Includes(lower) && !lower.Includes(Range<double>.Create(2, 3)));
            // [1, 3) excludes 3, so it does not include [2, 3] or [1, 3]; [1, 3] does include [1,
            // 3).
            Assert.True(Range<double>.Create(1, 3).Includes(lower) && !lower.Includes(Range<double>.Create(1, 3)));
            Assert.True(Range<double>.Create(3, 3, false, true).IsEmpty);
        }

        [Fact]
        public void DiscreteRangesCloseTheirOpenEnds()
        {
            // For discrete values an open end moves one step inward and becomes closed: (0, 4)
            // becomes [1, 3], so the two ranges are equal.
            Assert.Equal(Range<DiscreteInt>.Create(1, 3), Range<DiscreteInt>.Create(0, 4, false, false));
            Assert.True(Range<DiscreteInt>.Create(3, 4, false, false).IsEmpty);
            // No integer lies between 3 and 4, so [1, 3] attaches to [4, 6]. With [5, 6], the
            // value 4 is left as a gap.
            Assert.True(Range<DiscreteInt>.Create(1, 3).AttachesTo(Range<DiscreteInt>.Create(4, 6)));
            Assert.False(Range<DiscreteInt>.Create(1, 3).AttachesTo(Range<DiscreteInt>.Create(5, 6)));
            Assert.True(Range<DiscreteInt>.OpenUpTo(4).Includes(Range<DiscreteInt>.Create(0, 3)));
            Assert.Equal("[2, 3]", Range<DiscreteLong>.Create(1L, 3L, false, true).Normalize().ToString());
        }

        [Fact]
        public void JoinMergesOverlappingAndTouchingRangesInOrder()
        {
            var ranges = new List<Range<double>>
            {
                Range<double>.Create(10, 12), null, Range<double>.Create(5, 7), Range<double>.Create(3, 4),
                Range<double>.Empty, Range<double>.Create(1, 3, true, false), Range<double>.Create(6, 6.5)
            };

            // Null and empty entries are dropped and the rest are ordered. [1, 3) touches [3, 4],
            // so they merge into [1, 4]. [6, 6.5] lies inside [5, 7]. [10, 12] stays on its own.
            Assert.Equal("[1, 4] [5, 7] [10, 12]", Text(new Join<double>().Execute(ranges)));
            // [1, 3] and [4, 6] touch at the discrete step and merge. [8, 9] stays apart because 7
            // lies between.
            Assert.Equal("[1, 6] [8, 9]", Text(new Join<DiscreteInt>().Execute(new[]
            {
                Range<DiscreteInt>.Create(8, 9), Range<DiscreteInt>.Create(4, 6), Range<DiscreteInt>.Create(1, 3)
            })));
            // Join does not change the list it is given.
            Assert.Equal(7, ranges.Count);
        }

        [Fact]
        public void SortPutsEmptiesFirstThenOrdersByLowerThenUpper()
        {
            var ranges = new[]
            {
                Range<double>.Create(2, 5), Range<double>.ClosedUpTo(9), Range<double>.Empty,
                Range<double>.Create(2, 3), null, Range<double>.OpenFrom(0)
            };

            var sorted = new Sort<double>().Execute(ranges);

            // After the null and the empty range, ranges sort by lower end, with -∞ first. [2, 3]
            // and [2, 5] share a lower end and are ordered by upper end.
            Assert.Equal("(-∞, 9] (0, +∞) [2, 3] [2, 5]", Text(sorted.Skip(2)));
            Assert.True(sorted.Take(2).All(r => ReferenceEquals(r, null) || r.IsEmpty));
            // The input array keeps its original order.
            Assert.Equal("[2, 5]", ranges[0].ToString());
        }

        [Fact]
        public void EmptyAndInfiniteRangesHaveNoValuesToRead()
        {
            // An empty range has no limits, and a range unbounded below has no lower value; both
            // throw instead of returning a value.
            Assert.Throws<InvalidOperationException>(() => Range<double>.Empty.LowerLimit);
            Assert.Throws<InvalidOperationException>(() => Range<double>.ClosedUpTo(1).LowerValue);
            // Adding a range to Empty gives that range.
            Assert.True(Range<double>.Empty.Include(Range<double>.Create(1, 2)).Equals(Range<double>.Create(1, 2)));
            Assert.False(Range<double>.Create(1, 2).Equals(Range<double>.Empty));
        }
    }
}
