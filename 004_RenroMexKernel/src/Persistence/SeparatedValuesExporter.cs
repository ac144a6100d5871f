/*
 * Turns a sequence of items into delimited text, one line per item and one column per chosen
 * property. The constructor resolves the behavior, falling back to the default when null, and
 * builds the column list once: either every readable public property of the item type, or the
 * behavior's listed items. ToStringBuilder then writes an optional separator hint line, an
 * optional header row and one row per item, each cell escaped by the behavior and joined with its
 * separator. The instance Run writes that text to a stream writer, and the static Run overloads
 * create a one-off exporter for a single call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using RenroMex.Kernel.Common;

namespace RenroMex.Kernel.Persistence
{
    public class SeparatedValuesExporter<T> 
    {
        /// <summary>
        /// Builds a column description from a property path and a display name; when no factory is
        /// passed, the constructor falls back to SimplePropertyDescription.
        /// </summary>
        private Func<string, string, IPropertyDescription> PropertyDescriptionFactory { get; set; }

        public SeparatedValuesExporter(ExporterBehavior behavior,
            Func<string, string, IPropertyDescription> propertyDescriptionFactory = null)
        {
            PropertyDescriptionFactory = propertyDescriptionFactory ??
                                         ((p1, p2) => new SimplePropertyDescription(p1, p2));

            ExporterBehavior = behavior ?? ExporterBehavior.Default;

            // Must follow the assignment of ExporterBehavior, because the column list is read from
            // it.
            PropertyDescriptions = GetPropertyDescriptions();
        }

        private IPropertyDescription GetPropertyDescription(string pathString, string displayName)
        {
            if (PropertyDescriptionFactory != null)
                return PropertyDescriptionFactory(pathString, displayName);

            return new SimplePropertyDescription(pathString, displayName);
        }

        public ExporterBehavior ExporterBehavior { get; private set; }

        private IList<IPropertyDescription> PropertyDescriptions { get; set; }

        public StringBuilder ToStringBuilder(IEnumerable<T> items)
        {
            var strBuilder = new StringBuilder();
            // With no columns the output is empty: no separator hint, no header and no rows.
            if (!PropertyDescriptions.Any())
                return strBuilder;
            if (ExporterBehavior.IsSpecialInfoNeeded)
                WriteSpecialInfo(strBuilder);
            if (ExporterBehavior.IsHeadersExported)
                ExportHeaders(strBuilder);
            ExportData(items, strBuilder);
            return strBuilder;
        }

        public string ToString(IEnumerable<T> items)
        {
            return ToStringBuilder(items).ToString();
        }

        public void Run(IEnumerable<T> items, StreamWriter writer)
        {
            if (!PropertyDescriptions.Any())
                return;
            var str = ToString(items);
            // Text that is blank, for example no items with headers and the hint switched off, is
            // not written at all.
            if (string.IsNullOrWhiteSpace(str))
                return;
            writer.Write(str);
        }

        private void ExportData(IEnumerable<T> items, StringBuilder strBuilder)
        {
            // Null items still leave the hint and header lines already written.
            if (items == null)
                return;
            // Rows are built lazily while the loop below runs; a null property value becomes an
            // empty cell.
            var rows = items.Select(item => PropertyDescriptions
                .Select(p => p.GetValue(item))
                .Select(value => value != null ? value.ToString() : string.Empty)
                .ToList());
            foreach (var strList in rows)
                WriteRow(strBuilder, strList);
        }

        private void WriteRow(StringBuilder strBuilder, IEnumerable<string> rowData)
        {
            // Each cell passes through the behavior's Escape before joining, so cells "a" and "b"
            // with separator ";" give the line "a;b" when Escape leaves them unchanged.
            strBuilder.AppendLine(string.Join(ExporterBehavior.Separator, rowData.Select(ExporterBehavior.Escape)));
        }

        private IList<IPropertyDescription> GetPropertyDescriptions()
        {
            // When only listed items are exported, a missing or empty item list gives no columns
            // and therefore empty output.
            if (!ExporterBehavior.IsAllExported)
            {
                if (ExporterBehavior.Items == null)
                    return new List<IPropertyDescription>();
                if (ExporterBehavior.Items.Count == 0)
                    return new List<IPropertyDescription>();
            }
            IEnumerable<Tuple<string, string>> source;
            // All-properties mode takes readable public properties sorted case-insensitively by
            // name, with display names from TypeHelper; listed mode keeps only paths whose type
            // resolves, using the item's display name or a TypeHelper name when it is empty.
            if (ExporterBehavior.IsAllExported)
                source = typeof(T).GetProperties()
                    .Where(it => it.CanRead)
                    .Select(it => it.Name)
                    .OrderBy(it => it, StringComparer.InvariantCultureIgnoreCase)
                    .Select(it => Tuple.Create(it, TypeHelper.GetPropertyName(it)));
            else
                source = ExporterBehavior.Items
                    .Where(it => GetNestedPropertyType(it.Name) != null)
                    .Select(it => Tuple.Create(it.Name, !string.IsNullOrEmpty(it.DisplayName) ? it.DisplayName : TypeHelper.GetPropertyName(it.Name)));
            // Entries with an empty path, and any null description returned by the factory, are
            // dropped.
            return source
                .Where(it => !string.IsNullOrEmpty(it.Item1))
                .Select(it => GetPropertyDescription(it.Item1, it.Item2))
                .Where(it => it != null)
                .ToList();
        }

        /// <summary>
        /// Virtual so a subclass can change how a listed path resolves; a path resolving to null is
        /// left out of the columns.
        /// </summary>
        protected virtual Type GetNestedPropertyType(string pathString)
        {
            return TypeHelper.GetNestedPropertyType(typeof(T), pathString);
        }

        public static void Run(IEnumerable<T> items, StreamWriter writer, ExporterBehavior behavior)
        {
            new SeparatedValuesExporter<T>(behavior).Run(items, writer);
        }
  
        public static void Run(IEnumerable<T> items, StreamWriter writer, ExporterBehavior behavior, Func<string, string, IPropertyDescription> propertyDescriptionFactory)
        {
            new SeparatedValuesExporter<T>(behavior, propertyDescriptionFactory).Run(items, writer);
        }

        private void WriteSpecialInfo(StringBuilder strBuilder)
        {
            // Written before any header, so with separator ";" the first line is "sep=;".
            strBuilder.AppendLine(string.Format("sep={0}", ExporterBehavior.Separator));
        }

        private void ExportHeaders(StringBuilder strBuilder)
        {
            // Headers go through WriteRow, so display names are escaped and joined exactly like
            // data cells.
            WriteRow(strBuilder, PropertyDescriptions.Select(it => it.DisplayName).ToList());
        }
    }
}
