/*
 * Models a grid cell that may hold child cells, and computes the rows of those children and the
 * size of the whole grid. Each node is the list of its own children. The composite constructor
 * adds the children and then calls ResetLayout, which stacks the children of each column from top
 * to bottom. ToString prints the tree back as nested constructor calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Layout
{
  /// <summary>
  /// A minimal example of an item that could be used in the <see cref="LayoutControl"/>
  /// </summary>
  public class DummyGridLayoutItem<TKey> : List<DummyGridLayoutItem<TKey>>, IGridLayout<IGridLayoutItem<TKey>, TKey>
  {
    public TKey Key { get; private set; }

    public bool IsLayout { get; private set; }

    public IEnumerable<IGridLayoutItem<TKey>> Items
    {
      get { return this; }
    }

    public int Column { get; private set; }
    public int ColumnSpan { get; private set; }

    public int Row { get; private set; }
    public int RowSpan { get; private set; }

    public int ColumnCount { get; private set; }
    public int RowCount { get; private set; }

    public IList<DummyGridLayoutItem<TKey>> PlainView
    {
      get {
        return this.GetPlainView().ToList();
      }
    }

    /// <summary>
    /// Out-of-range input is clamped rather than rejected: a negative row or column becomes 0, and
    /// a span of zero or less becomes 1. A leaf always reports a 1×1 grid.
    /// </summary>
    public DummyGridLayoutItem (TKey key, int row, int rowSpan, int column, int columnSpan, bool isLayout = false)
    {
      Key = key;
      ColumnSpan = columnSpan > 0 ? columnSpan : 1;
      Column = column >= 0 ? column : 0;
      RowSpan = rowSpan > 0 ? rowSpan : 1;
      Row = row >= 0 ? row : 0;
      IsLayout = isLayout;
      ColumnCount = 1;
      RowCount = 1;
    }

    public DummyGridLayoutItem (
      TKey key,
      int row, int rowSpan,
      int column, int columnSpan,
      IEnumerable<DummyGridLayoutItem<TKey>> items,
      Func<IEnumerable<DummyGridLayoutItem<TKey>>, IEnumerable<DummyGridLayoutItem<TKey>>> sortFunc = null)
      : this(key, row, rowSpan, column, columnSpan, isLayout: true)
    {
      sortFunc = sortFunc ?? Identity;
      // A null items argument is allowed and gives a layout with no children.
      if (items != null) this.AddRange(sortFunc(items));
      ResetLayout(sortFunc);
    }

    private static IEnumerable<T> Identity<T> (IEnumerable<T> val)
    {
      return val.AsList();
    }

    /// <summary>
    /// Row values passed in for children are overwritten here; only their Column, ColumnSpan and
    /// RowSpan are used. The method can be called again after children are added or removed.
    /// </summary>
    public void ResetLayout (Func<IEnumerable<DummyGridLayoutItem<TKey>>, IEnumerable<DummyGridLayoutItem<TKey>>> sortFunc = null)
    {
      sortFunc = sortFunc ?? Identity;

      RemoveAll(it => ReferenceEquals(it, null));
      // A node that has children always becomes a layout, and it stays one if the children are
      // later removed.
      IsLayout = IsLayout || Count > 0;

      // Each column key maps to the children that start in that column, in the order produced by
      // sortFunc. colIndexes holds the next free row in each column.
      var dict = this.GroupBy(it => it.Column).ToDictionary(gr => gr.Key, gr => sortFunc(gr).ToList());
      var colIndexes = dict.Keys.ToDictionary(it => it, it => 0);
      var colKeyIter = dict.Keys.OrderBy(it => it).ToList();
      var colKeyMaxCount = dict.Values.Select(it => it.Count).Concat(new[] {1}).Max();

      // Children are placed by rank: first the first child of every column from left to right,
      // then every second child, and so on. This way a wide cell placed earlier pushes down the
      // columns it covers before their later children are placed.
      for (int iRow = 0; iRow < colKeyMaxCount; iRow++)
      {
        int colKeyCopy = iRow;
        foreach (var colKey in colKeyIter.Where(colKey => dict[colKey].Count > colKeyCopy))
        {
          var curVal = dict[colKey][iRow];
          curVal.Row = colIndexes[colKey];
          var rowSpan = curVal.RowSpan;
          colIndexes[colKey] += rowSpan;
          int colKeyCopy1 = colKey;
          // Example: A at column 0 with ColumnSpan 2 and B at column 1. A gets Row 0, and both
          // column 0 and column 1 advance to 1, so B gets Row 1 and RowCount becomes 2. Only
          // columns that have children are tracked, so a covered empty column is not advanced.
          int colKeyRight = colKey + curVal.ColumnSpan;
          foreach (var occupiedCol in colKeyIter.Where(it => it > colKeyCopy1 && it < colKeyRight))
          {
            colIndexes[occupiedCol] += rowSpan;
          }
        }
      }

      // The extra 1 keeps Max from throwing on an empty layout, and it makes 1 the smallest
      // possible count.
      ColumnCount = this.Select(it => it.Column + it.ColumnSpan).Concat(new[] {1}).Max();
      RowCount = colIndexes.Values.Concat(new[] {1}).Max();
    }

    public override string ToString ()
    {
      return Format(this);
    }

    /// <summary>
    /// Each nesting level indents by two spaces. Leaves and layouts with no children print on one
    /// line. Other layouts list their children inside braces, separated by commas.
    /// </summary>
    private static string Format (DummyGridLayoutItem<TKey> it, int level = 0)
    {
      var key = typeof(TKey).Name;
      var sb = new StringBuilder();
      var indent = string.Concat(Enumerable.Repeat("  ", level));
      sb.Append(indent);
      sb.AppendFormat("new DummyGridLayoutItem<{0}>(\"{1}\",{2},{3},{4},{5},{6})",
        key, it.Key, it.Row, it.RowSpan, it.Column, it.ColumnSpan, it.IsLayout);
      if (!it.IsLayout || !it.Any()) return sb.ToString();

      sb.AppendLine();
      sb.AppendLine(string.Concat(Enumerable.Repeat("  ", level)) + "{");
      sb.Append(string.Join("," + System.Environment.NewLine, it.Select(it1 => Format(it1, level + 1))));
      sb.AppendLine();
      sb.Append(string.Concat(Enumerable.Repeat("  ", level)) + "}");
      return sb.ToString();
    }
  }
}
