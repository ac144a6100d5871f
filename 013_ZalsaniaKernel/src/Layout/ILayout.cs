/*
 * Layouts are layout items that hold child items; the keyed variant ties both the layout and its
 * children to one key type.
 */
using System.Collections.Generic;

namespace Zalsania.Kernel.Layout
{
    public interface ILayout<out T> : ILayoutItem where T : ILayoutItem
    {
        IEnumerable<T> Items { get; }
    }

    public interface ILayout<out T, out TKey> : ILayout<T>, ILayoutItem<TKey> where T : ILayoutItem<TKey>
    {
    }
}
