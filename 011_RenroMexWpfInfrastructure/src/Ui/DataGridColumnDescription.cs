using System.Windows;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    /// <Summary>
    /// Describes a data grid column to build: header, bound path, sort path, read-only flag and
    /// optional styles and cell template.
    /// </Summary>
    public class DataGridColumnDescription
    {
        public bool IsReadOnly { get; set; }

        public object Header { get; set; }

        public string BindingPath { get; set; }

        public string SortMemberPath { get; set; }

        public Style CellStyle { get; set; }

        public Style ElementStyle { get; set; }

        public DataTemplate CellTemplate { get; set; }
    }
}
