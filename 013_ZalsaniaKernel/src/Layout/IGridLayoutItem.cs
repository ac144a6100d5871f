/*
 * A keyed layout item placed on a grid by column, row and their spans.
 */
namespace Zalsania.Kernel.Layout
{
    public interface IGridLayoutItem<out TKey> : ILayoutItem<TKey>
    {
        int Column { get; }

        int ColumnSpan { get; }

        int Row { get; }

        int RowSpan { get; }
    }
}
