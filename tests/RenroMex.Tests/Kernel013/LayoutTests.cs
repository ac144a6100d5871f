/*
 * Checks how the layout kernel turns flat DummyLayoutItem entries into a tree and how that tree
 * becomes a grid. Each entry names its parent's key and a display order, and
 * DummyLayoutItem.ToLayout folds the entries into a tree. ToGrid then maps the tree to
 * DummyGridLayoutItem cells, taking position and span from the cells table. The tests cover the
 * plain views of the tree and grid, which items are dropped, the grid's row and column counts, and
 * pre-order, post-order and filtered views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalsania.Kernel.Layout;

namespace RenroMex.Tests.Kernel013
{
    public class LayoutTests
    {
        // key -> column, column span, row span
        private static readonly Dictionary<string, int[]> cells = new Dictionary<string, int[]>
        {
            {"name", new[] {0, 1, 1}}, {"contact", new[] {0, 2, 1}}, {"note", new[] {1, 1, 2}},
            {"email", new[] {0, 1, 1}}, {"phone", new[] {1, 1, 1}}
        };

        /// <summary>
        /// The leaf factory returns null for keys missing from cells, and the test with "unknown"
        /// shows such leaves are left out of the grid. Groups missing from cells, including the
        /// null-key root, get the default values 1, 0, 1. Otherwise each table entry is passed as
        /// row span, then column, then column span.
        /// </summary>
        private static DummyGridLayoutItem<string> ToGrid(DummyLayoutItem<string> layout)
        {
            return layout.CreateLayout(
                key => cells.ContainsKey(key) ? new DummyGridLayoutItem<string>(key, 0, cells[key][2], cells[key][0], cells[key][1]) : null,
                (key, items) => key != null && cells.ContainsKey(key)
                    ? new DummyGridLayoutItem<string>(key, 0, cells[key][2], cells[key][0], cells[key][1], items)
                    : new DummyGridLayoutItem<string>(key, 0, 1, 0, 1, items));
        }

        [Fact]
        public void FlatItemsBecomeAGridOfRowsAndColumns()
        {
            // The hidden item and the childless "empty" group appear in neither view. The
            // "CONTACT" parent of phone matches the "contact" group only because ToLayout gets a
            // case-insensitive comparer.
            var items = new[]
            {
                new DummyLayoutItem<string>("note", "", displayOrder: 5),
                new DummyLayoutItem<string>("phone", "CONTACT", displayOrder: 2),
                new DummyLayoutItem<string>("contact", "", true, 3),
                new DummyLayoutItem<string>("hidden", "", displayOrder: 0, isVisible: false),
                new DummyLayoutItem<string>("empty", "", true, 4),
                new DummyLayoutItem<string>("email", "contact", displayOrder: 1),
                new DummyLayoutItem<string>("name", "", displayOrder: 1)
            };

            var layout = DummyLayoutItem<string>.ToLayout(items, StringComparer.InvariantCultureIgnoreCase);
            var grid = ToGrid(layout);

            // Children come before their group here. The sequence ends with null because more than
            // one top-level item is wrapped in a root whose key is null.
            Assert.Equal(new[] {"name", "email", "phone", "contact", "note", null}, layout.PlainView.Select(it => it.Key));
            // Top-level items follow display order: name (1), contact (3), note (5). The rows are
            // assigned by the layout; the factories always pass 0.
            Assert.Equal(new[] {"name 0", "contact 1", "note 0"}, grid.Select(it => it.Key + " " + it.Row));
            Assert.Equal(new[] {2, 3}, new[] {grid.ColumnCount, grid.RowCount});
            var contact = grid.PlainView.Single(it => it.Key == "contact");
            Assert.Equal(new[] {2, 1}, new[] {contact.ColumnCount, contact.RowCount});
            // Inside contact, email and phone share row 0 at the columns listed for them in cells,
            // 0 and 1, ordered by display orders 1 and 2.
            Assert.Equal(new[] {"email 0 0", "phone 0 1"}, contact.Select(it => it.Key + " " + it.Row + " " + it.Column));
            // The input items must still have no children after ToLayout and ToGrid.
            Assert.True(items.All(it => it.Count == 0));
        }

        [Fact]
        public void ASingleTopGroupBecomesTheRootAndNullLeavesAreDropped()
        {
            // There is only one top-level item, the group "main", so it becomes the root itself
            // instead of being wrapped in a null-key root.
            var layout = DummyLayoutItem<string>.ToLayout(new[]
            {
                new DummyLayoutItem<string>("main", "", true),
                new DummyLayoutItem<string>("unknown", "main", displayOrder: 2),
                new DummyLayoutItem<string>("name", "main", displayOrder: 1)
            }, StringComparer.Ordinal);

            Assert.Equal("main", layout.Key);
            Assert.Equal(new[] {"name", "unknown"}, layout.Select(it => it.Key));
            // ToGrid drops "unknown" because the leaf factory returns null for any key missing
            // from cells.
            Assert.Equal(new[] {"name"}, ToGrid(layout).Select(it => it.Key));
            Assert.Equal(0, layout.Untangle());
        }

        [Fact]
        public void PlainViewsFollowOrderAndFilter()
        {
            var grid = new DummyGridLayoutItem<string>("root", 0, 1, 0, 1, new[]
            {
                new DummyGridLayoutItem<string>("a", 0, 1, 0, 1),
                new DummyGridLayoutItem<string>("group", 0, 1, 0, 1, new[] {new DummyGridLayoutItem<string>("b", 0, 1, 0, 1)})
            });

            Assert.Equal(new[] {"root", "a", "group", "b"}, grid.PlainView.Select(it => it.Key));
            // Passing false gives post-order: each child comes before its parent and the root
            // comes last.
            Assert.Equal(new[] {"a", "b", "group", "root"}, grid.GetPlainView(false).Select(it => it.Key));
            // The filter rejects "group", and its child "b" is skipped with it, so a rejected node
            // removes its whole subtree.
            Assert.Equal(new[] {"root", "a"}, grid.GetPlainView(filter: it => it.Key != "group").Select(it => it.Key));
            // GetPlainView can be called on a null item and yields an empty sequence instead of
            // throwing.
            Assert.Empty(((ILayoutItem) null).GetPlainView());
        }
    }
}
