/*
 * Builds an in-memory layout tree in which each item is itself a list of its children. ToLayout
 * copies a flat set of items linked only by ParentKey and attaches children to their parent
 * layouts. It then picks or creates a root and passes the tree to Untangle and NormalizeLayout,
 * which drop repeated, hidden and empty entries. Format renders a tree as nested constructor text.
 */
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Collections.Generic;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Layout
{
    // Do not use this class in production, as this is a dummy layout data holder for test purposed.

    public class DummyLayoutItem<TKey> : List<DummyLayoutItem<TKey>>, ILayout<ILayoutItem<TKey>, TKey>
    {
        public TKey ParentKey { get; private set; }
        public TKey Key { get; private set; }
        public bool IsLayout { get; private set; }
        private int DisplayOrder { get; set; }
        private bool IsVisible { get; set; }

        public IEnumerable<ILayoutItem<TKey>> Items
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// Children come before their parent (post-order), and a new list is built on each read.
        /// </summary>
        public IList<DummyLayoutItem<TKey>> PlainView
        {
            get { return LayoutExtensions.GetPlainView(this, false).ToList(); }
        }

        public DummyLayoutItem(TKey key, TKey parentKey = default(TKey), bool isLayout = false, int displayOrder = 0, bool isVisible = true)
        {
            Key = key;
            ParentKey = parentKey;
            IsLayout = isLayout;
            DisplayOrder = displayOrder;
            IsVisible = isVisible;
        }

        /// <summary>
        /// A key equal to default(TKey), for example null or 0, is replaced by defaultKey.
        /// </summary>
        private static TKey KeyOrDefault(TKey key, TKey defaultKey)
        {
            if (!Equals(key, default(TKey)))
            {
                return key;
            }
            return defaultKey;
        }

        public static DummyLayoutItem<TKey> ToLayout(IEnumerable<DummyLayoutItem<TKey>> originalItems,
                                                     IEqualityComparer<TKey> equalityComparer,
                                                     TKey defaultKey = default(TKey))
        {
            // Leaves sort before layouts, then by DisplayOrder. Each item is copied without its
            // children, so the input items stay untouched and only ParentKey links shape the new
            // tree.
            List<DummyLayoutItem<TKey>> items =
                (originalItems ?? new DummyLayoutItem<TKey>[] {})
                    .OrderBy((it) => it.IsLayout)
                    .ThenBy((it) => it.DisplayOrder)
                    .Select((it) => new DummyLayoutItem<TKey>(KeyOrDefault(it.Key, defaultKey), KeyOrDefault(it.ParentKey, defaultKey), it.IsLayout, it.DisplayOrder, it.IsVisible))
                    .ToList();

            var layouts = items.Where((it) => it.IsLayout && !ReferenceEquals(it.Key, null)).Select((it) => new KeyValuePair<TKey, DummyLayoutItem<TKey>>(it.Key, it)).ToDictionary(equalityComparer);
            // Items whose parent key is null. For a value-type TKey a boxed key is never null, so
            // this list stays empty.
            List<DummyLayoutItem<TKey>> topItems = items.Where((it) => ReferenceEquals(it.ParentKey, null)).ToList();
            // Groups children by parent key, leaving out the null group. Groups still present
            // after the loop below have no layout as parent.
            Dictionary<TKey, List<DummyLayoutItem<TKey>>> itemsWithParents = items.GroupBy((it) => it.ParentKey, equalityComparer).Where((gr) => !ReferenceEquals(gr.Key, null)).ToDictionary((gr) => gr.Key, (gr) => gr.ToList(), equalityComparer);
            foreach (var layout in layouts.Values)
            {
                var childItems = itemsWithParents.SafeGetValue(layout.Key);
                if (childItems != null)
                {
                    layout.AddRange(childItems);
                    layout.Untangle();
                    itemsWithParents.Remove(layout.Key);
                }
            }
            
            DummyLayoutItem<TKey> root = null;
            {
                // A layout counts as parentless when its parent key names no layout or names
                // itself.
                var layoutsWithoutParent =
                    layouts.Values
                        .Where((it) => !layouts.SafeContainsKey(it.ParentKey) || equalityComparer.Equals(it.Key, it.ParentKey)).ToList();

                // default(TKey) joins the candidate parent keys only for a reference-type TKey
                // with top items, standing for those items' null parent.
                List<TKey> possibleRootKeys = !topItems.Any() || !ReferenceEquals(default(TKey), null)
                                                  ? itemsWithParents.Keys.ToList()
                                                  : new TKey[] { default(TKey) }.Concat(itemsWithParents.Keys).Distinct(equalityComparer).ToList();
                var rootKeys = possibleRootKeys;
                // A single parentless layout becomes root only if every leftover parent key is its
                // own parent key. Otherwise the layout keyed defaultKey is used, or a new layout
                // with that key. Example: two parentless layouts A and B give Count 2, so a
                // defaultKey root is used.
                if (layoutsWithoutParent.Count != 1 || rootKeys.Except(layoutsWithoutParent.Select((it) => it.ParentKey), equalityComparer).Any())
                {
                    root = layouts.SafeGetValue(defaultKey);
                    if (root == null)
                        root = new DummyLayoutItem<TKey>(defaultKey, defaultKey, isLayout:true);
                }
                else
                {
                    root = layoutsWithoutParent[0];
                }
                if (root == null)
                {
                    root = new DummyLayoutItem<TKey>(defaultKey, defaultKey, isLayout: true);
                }
                // The root is included so that its own key and those of layouts nested under it
                // are excluded below, and the root is never added into itself.
                var allChildItems = itemsWithParents.SelectMany((it) => it.Value)
                                                    .Concat(topItems)
                                                    .Concat(new DummyLayoutItem<TKey>[] { root }).ToList();

                // Here we have all child items ready

                var rootExcludedKeys = allChildItems.Where((it) => it != null && it.IsLayout)
                    .SelectMany(GetLayoutKeys)
                    .Where((it) => !ReferenceEquals(it, null))
                    .Distinct(equalityComparer).ToList();

                // Layouts already reached inside another subtree are dropped here, so each is
                // placed only under its nested parent.
                foreach (TKey k in rootExcludedKeys)
                {
                    layouts.Remove(k);
                }

                root.AddRange(layouts.Values.Concat(itemsWithParents.SelectMany((it) => it.Value))
                                      .Concat(topItems));
                root.Untangle();
                NormalizeLayout(root);
                // Collapses chains of single-child layouts. For root → A → [x, y] this returns A,
                // while root → x stays as is because x is a leaf.
                while (root.IsLayout && root.Count == 1)
                {
                    var newRoot = root[0];
                    if (!newRoot.IsLayout)
                        break;
                    root = newRoot;
                }

            }
            return root;
        }

        public override string ToString()
        {
            return Format(this);
        }
        /// <summary>
        /// Prints each node as constructor text indented two spaces per level, with quoted keys and
        /// null keys shown as null. Only layouts with children get a braced, comma-separated block.
        /// </summary>
        private static string Format(DummyLayoutItem<TKey> it, int level = 0)
        {
            string typeName = typeof(TKey).Name;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string indent = string.Concat(Enumerable.Repeat("  ", level));
            sb.Append(indent);
            sb.AppendFormat("new DummyLayoutItem<{3}>({0},{1},{2})",
                            !Equals(it.Key, null) ? string.Format("\"{0}\"", it.Key) : "null",
                            !Equals(it.ParentKey, null) ? string.Format("\"{0}\"", it.ParentKey) : "null",
                            it.IsLayout.ToString().ToLowerInvariant(), typeName);

            if (!it.IsLayout || !it.Any())
                return sb.ToString();
            sb.AppendLine();
            sb.AppendLine(string.Concat(Enumerable.Repeat("  ", level)) + "{");
            sb.Append(string.Join("," + System.Environment.NewLine, it.Select((it1) => Format(it1, level + 1))));
            sb.AppendLine();
            sb.Append(string.Concat(Enumerable.Repeat("  ", level)) + "}");
            return sb.ToString();
        }

        /// <summary>
        /// The filter stops the walk at leaves, so this collects the keys of this layout and of
        /// every layout nested under it through other layouts.
        /// </summary>
        private static IEnumerable<TKey> GetLayoutKeys(DummyLayoutItem<TKey> rootLayoutItem)
        {
            return rootLayoutItem.GetPlainView(filter: (it) => it.IsLayout).Select((it) => it.Key);
        }

        public int Untangle()
        {
            return Untangle(this);
        }
        /// <summary>
        /// One reference-equality set is shared across the whole walk, so an object placed in
        /// several lists is kept only where it is met first. All direct children are registered
        /// before any is descended into. If X sits under siblings A and B, A keeps it and B loses
        /// it. Returns the sum of RemoveAll's results over all levels.
        /// </summary>
        private static int Untangle(DummyLayoutItem<TKey> rootLayoutItem, HashSet<DummyLayoutItem<TKey>> knownItems = null)
        {
            if (rootLayoutItem == null)
                return 0;
            knownItems = knownItems ?? new HashSet<DummyLayoutItem<TKey>>(new ReferenceEqualityComparer<DummyLayoutItem<TKey>>());
            knownItems.Add(rootLayoutItem);

            // somebody put it in two places heheheha
            int result = ListExtensions.RemoveAll<DummyLayoutItem<TKey>>(rootLayoutItem, (it) => !knownItems.Add(it), true, false);
            result += rootLayoutItem.Select((layoutItem) => Untangle(layoutItem, knownItems)).ToList().Sum();
            return result;
        }

        /// <summary>
        /// Nested layouts are normalized before this level prunes, so a layout emptied by pruning
        /// is itself removed by its parent.
        /// </summary>
        private static void NormalizeLayout(DummyLayoutItem<TKey> rootLayoutItem)
        {
            if (rootLayoutItem == null || !rootLayoutItem.IsLayout)
                return;
            ListExtensions.Sort<DummyLayoutItem<TKey>>(rootLayoutItem, (x, y) => x.DisplayOrder - y.DisplayOrder, false);
            foreach (var layoutItem in rootLayoutItem.Where((it) => it.IsLayout))
            {
                NormalizeLayout(layoutItem);
            }
            rootLayoutItem.RemoveAll((it) => (it.IsLayout && it.Count == 0) || !it.IsVisible);
        }

    }
}
