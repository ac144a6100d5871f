/*
 * A layout of grid-placed items that is itself a grid item, reporting column and row counts.
 */
namespace Zalsania.Kernel.Layout
{
    public interface IGridLayout<out T, out TKey> : ILayout<T, TKey>, IGridLayoutItem<TKey> where T : IGridLayoutItem<TKey>
    {
        int ColumnCount { get; }

        int RowCount { get; }
    }
}
