namespace Zalsania.Kernel.Layout
{
    /// <summary>
    /// Marker for any layout item, whatever its key type.
    /// </summary>
    public interface ILayoutItem
    {
    }

    /// <summary>
    /// IsLayout tells an item that holds other items apart from a plain leaf item.
    /// </summary>
    public interface ILayoutItem<out TKey> : ILayoutItem
    {
        TKey Key { get; }

        bool IsLayout { get; }
    }
}
