/*
 * Tests the generic list difference: finding the items to delete and add between two sequences,
 * merging several differences, and applying the result to a list in place or as a new sequence. A
 * Difference comes from Calculate or straight from its two arrays, then goes to ApplyPatch or
 * Patch. RangeItem parsing is checked at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Ranges;
using Xunit;

namespace RenroMex.Tests.Kernel004
{
    public class DifferenceTests
    {
        [Fact]
        public void DifferenceTurnsFirstListIntoSecond()
        {
            var first = new List<string> { "A", "B", "b" };
            // Duplicates collapse in the result, so "C" appears twice in the second list but once
            // in ToAdd. The default comparison is case-sensitive, so "b" is deleted while "B" is
            // kept.
            var difference = Difference<string>.Calculate(first, new List<string> { "B", "C", "C" });

            Assert.Equal(new[] { "A", "b" }, difference.ToDelete);
            Assert.Equal(new[] { "C" }, difference.ToAdd);

            first.ApplyPatch(difference);
            Assert.Equal(new[] { "B", "C" }, first);
        }

        [Fact]
        public void PatchedEnumerableLeavesSourceAlone()
        {
            var source = new[] { "a", "b" };
            // The third argument is the optional filter, null here. The comparer makes "b" and "B"
            // the same item, so only "a" is deleted.
            var difference = Difference<string>.Calculate(source, new[] { "B", "c" }, null, StringComparer.OrdinalIgnoreCase);

            Assert.Equal(new[] { "a" }, difference.ToDelete);
            Assert.Equal(new[] { "c" }, difference.ToAdd);
            // Patch returns a new sequence and leaves the source array untouched. A null source
            // yields just the added items, and a null difference returns the source instance
            // itself.
            Assert.Equal(new[] { "b", "c" }, source.Patch(difference, StringComparer.OrdinalIgnoreCase));
            Assert.Equal(new[] { "a", "b" }, source);
            Assert.Equal(new[] { "c" }, ((IEnumerable<string>)null).Patch(difference));
            Assert.Same(source, source.Patch(null));
        }

        [Fact]
        public void FilterLimitsBothSides()
        {
            // The filter applies to both inputs. Even numbers are ignored, so 2 and 4 never
            // appear, while 1 and 3 are deleted and 5 is added.
            var difference = Difference<int>.Calculate(new[] { 1, 2, 3 }, new[] { 2, 4, 5 }, it => it % 2 == 1);

            Assert.Equal(new[] { 1, 3 }, difference.ToDelete);
            Assert.Equal(new[] { 5 }, difference.ToAdd);
        }

        [Theory]
        [InlineData(null, "x", "", "x")]
        [InlineData("x", null, "x", "")]
        [InlineData("", "", "", "")]
        public void EmptySideGivesWholeOtherSide(string first, string second, string deleted, string added)
        {
            // An empty string splits to an empty array and null stays null. ToDelete and ToAdd may
            // then be null, hence the fallback to an empty array below.
            var difference = Difference<string>.Calculate(first?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                second?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

            Assert.Equal(deleted, string.Join(",", difference.ToDelete ?? new string[0]));
            Assert.Equal(added, string.Join(",", difference.ToAdd ?? new string[0]));
            Assert.Equal(deleted == "" && added == "", difference.IsNullOrEmpty());
        }

        [Fact]
        public void MergeNetsChangesInOrder()
        {
            // A null entry is skipped and a later step overrides an earlier one for the same item.
            // A is deleted first and then added, so it ends in ToAdd. B is added first and then
            // deleted, so it ends in ToDelete.
            var merged = Difference<string>.Merge(new[]
            {
                new Difference<string>(new[] { "A" }, new[] { "B" }),
                null,
                new Difference<string>(new[] { "B" }, new[] { "A", "C" }),
                new Difference<string>(new[] { "D" }, null)
            });

            Assert.Equal(new[] { "A", "C" }, merged.ToAdd);
            Assert.Equal(new[] { "B", "D" }, merged.ToDelete);
            // Merging null gives a difference that counts as empty. IsNullOrEmpty also works as an
            // extension on a null reference.
            Assert.True(Difference.IsNullOrEmpty(Difference<string>.Merge(null)));
            Assert.True(((Difference<int>)null).IsNullOrEmpty());
        }

        [Fact]
        public void ApplyPatchKeepsOrReplacesExistingItems()
        {
            var list = new List<string> { "a", "b" };
            // "A" matches the existing "a" under the ignore-case comparer. With the last argument
            // false the existing "a" is kept, and only "c" is appended.
            list.ApplyPatch(new Difference<string>(null, new[] { "A", "c" }), StringComparer.OrdinalIgnoreCase, false);
            Assert.Equal(new[] { "a", "b", "c" }, list);

            // Left at its default, that flag makes the added "B" replace the existing "b" in its
            // position, and "C" is deleted by its case-insensitive match.
            list.ApplyPatch(new Difference<string>(new[] { "C" }, new[] { "B" }), StringComparer.OrdinalIgnoreCase);
            Assert.Equal(new[] { "a", "B" }, list);
        }

        [Theory]
        [InlineData("a|b|c", "a", "b", "a|b")]
        [InlineData("a", "a", null, "a|")]
        [InlineData("|b", "", "b", "|b")]
        [InlineData(null, null, null, "|")]
        public void RangeItemParsesFromAndTo(string text, string from, string to, string written)
        {
            // Text splits on '|' and anything after a second '|' is dropped. A missing side stays
            // null, and ToString always writes both sides around a '|', printing null as nothing.
            var item = RangeItem.Parse(text);
            Assert.Equal(from, item.From);
            Assert.Equal(to, item.To);
            Assert.Equal(written, item.ToString());
        }
    }
}
