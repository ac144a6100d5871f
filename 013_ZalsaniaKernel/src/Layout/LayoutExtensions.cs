/*
 * Recursive helpers over layout trees. CreateLayout folds a tree into objects built by the caller,
 * and the two GetPlainView overloads flatten a tree into a pre-order or post-order sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Layout
{
    public static class LayoutExtensions
    {
        public static TLayoutItem CreateLayout<TKey, TLayoutItem>(this ILayoutItem<TKey> namedLayoutItem, Func<TKey, TLayoutItem> leafFunc, Func<TKey, IEnumerable<TLayoutItem>, TLayoutItem> subTreeFunc, Func<IEnumerable<TLayoutItem>, IEnumerable<TLayoutItem>> normalizeSubTreeFunc = null) 
            where TLayoutItem : class
        {
            if (namedLayoutItem == null)
                return default(TLayoutItem);
            if (!namedLayoutItem.IsLayout)
                return leafFunc(namedLayoutItem.Key);
            // Sub-items are a deferred query, so children are built only when subTreeFunc or
            // normalizeSubTreeFunc enumerates them, and again on each enumeration. Null results
            // are dropped. A layout item that is not an ILayout passes null.
            IEnumerable<TLayoutItem> subItems = !(namedLayoutItem is ILayout<ILayoutItem<TKey>, TKey>) ? null : (namedLayoutItem as ILayout<ILayoutItem<TKey>, TKey>).Items.Select((it) => it.CreateLayout(leafFunc, subTreeFunc, normalizeSubTreeFunc)).Where((it) => it != null);
            return subTreeFunc(namedLayoutItem.Key, normalizeSubTreeFunc != null ? normalizeSubTreeFunc(subItems) : subItems);
        }

        public static IEnumerable<ILayoutItem> GetPlainView(this ILayoutItem layoutItem, bool isRootFirst = true, Func<ILayoutItem, bool> filter = null)
        {
            if (layoutItem == null)
                return Enumerable.Empty<ILayoutItem>();
            // A rejected node hides its whole subtree, not only itself.
            if (filter != null && !filter(layoutItem))
                return Enumerable.Empty<ILayoutItem>();
            var l = layoutItem as ILayout<ILayoutItem>;
            if (l == null)
                return new[] {layoutItem};
            var subResult = (l.Items ?? Enumerable.Empty<ILayoutItem>()).SelectMany((it) => it.GetPlainView(isRootFirst, filter));
            return !isRootFirst ? subResult.Concat(new[] { layoutItem }) : new[] {layoutItem}.Concat(subResult);
        }

        public static IEnumerable<TLayoutItem> GetPlainView<TLayoutItem>(this TLayoutItem layoutItem, bool isRootFirst = true, Func<TLayoutItem, bool> filter = null) 
            where TLayoutItem : ILayoutItem
        {
            // Nodes of any other type fail the wrapped filter, which prunes their subtrees. With
            // no filter, such nodes are walked and then removed only by OfType.
            return GetPlainView((ILayoutItem) layoutItem, isRootFirst, filter == null ? (Func<ILayoutItem, bool>)null : (it) => it is TLayoutItem && filter((TLayoutItem)it)).OfType<TLayoutItem>();
        }
    }
}
