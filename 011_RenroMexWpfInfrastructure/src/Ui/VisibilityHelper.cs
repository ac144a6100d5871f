/*
 * Hides form fields named in an application setting, then tidies up the layout around them.
 * Elements are tagged with the attached FieldName, either set directly or taken from the last
 * segment of ContentHelper's content id. HideFieldsPermanentlyBySetting reads a comma list from
 * ApplicationState and collapses every visual descendant whose FieldName matches it. It then, if
 * asked, shrinks grid rows that have become empty and collapses panels with no visible tagged
 * element. The order matters: rows and containers are judged by the Visibility values the first
 * step has just set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Ui.Extensions;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    /// <Summary>
    /// Handy class to tweak visibility of visual elements.
    /// </Summary>
    public static class VisibilityHelper
    {
        /// <summary>
        /// Tag that links an element to a name in a hidden-fields setting. It is compared
        /// case-insensitively against the normalized setting entries, so a FieldName holding spaces
        /// or hyphens never matches.
        /// </summary>
        public static readonly DependencyProperty FieldNameProperty = DependencyProperty.RegisterAttached("FieldName",
                                                                                                           typeof (string),
                                                                                                           typeof (VisibilityHelper), new PropertyMetadata(null));

        public static string GetFieldName(DependencyObject source)
        {
            return (string) source.GetValue(FieldNameProperty);
        }

        public static void SetFieldName(DependencyObject target, string value)
        {
            target.SetValue(FieldNameProperty, value);
        }

        public static readonly DependencyProperty UseShortContentIdProperty = DependencyProperty.RegisterAttached("UseShortContentId", typeof (bool),
                                                                                                                   typeof (VisibilityHelper), new PropertyMetadata(false, OnUseShortContentIdChanged));

        /// <summary>
        /// Runs only when the flag changes to true. The content id is read once, at that moment, so
        /// it must already be set; a content id assigned later does not update FieldName.
        /// </summary>
        private static void OnUseShortContentIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            if (!(bool)e.NewValue)
                return;

            var contentIdProperty = ContentHelper.ContentIdProperty;
            var contentId = (string)d.GetValue(contentIdProperty);
            if (string.IsNullOrEmpty(contentId))
                return;

            // The last non-empty comma segment becomes the field name, for example
            // "Orders,Customer,Email" gives "Email" and "a,b," gives "b"; segments are not
            // trimmed.
            var shortId = contentId.Split(new []{","}, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
            if (String.IsNullOrEmpty(shortId))
                return;

            SetFieldName(d, shortId);
        }

        public static bool GetUseShortContentId(DependencyObject source)
        {
            return (bool) source.GetValue(UseShortContentIdProperty);
        }

        public static void SetUseShortContentId(DependencyObject target, bool value)
        {
            target.SetValue(UseShortContentIdProperty, value);
        }

        /// <summary>
        /// Collapsing comes first because both follow-up passes read the Visibility values it has
        /// just set. Grid rows are shrunk by default, while containers are collapsed only on
        /// request.
        /// </summary>
        private static void HideFieldsPermanently(this DependencyObject root, IEnumerable<string> hiddenFields, bool collapseGridRows = true, bool collapseContainers = false)
        {
            var fields = FindFieldsByFieldNames(root, hiddenFields);

            SetVisibility(fields, Visibility.Collapsed);
            if (collapseGridRows)
                HideEmptyGridRows(root);

            if (collapseContainers)
                AdjustContainersVisibility(root);
        }

        /// <summary>
        /// Only UIElement and DataGridColumn carry a Visibility here; any other object in the
        /// sequence is skipped.
        /// </summary>
        public static void SetVisibility(this IEnumerable<DependencyObject> fields, Visibility visibility)
        {
            foreach (var field in fields)
            {
                if (field is UIElement)
                    ((UIElement)field).Visibility = visibility;
                else if (field is DataGridColumn)
                    ((DataGridColumn)field).Visibility = visibility;
            }
        }

        public static void HideFieldsPermanentlyBySetting(this DependencyObject root, string settingName, bool collapseGridRows = true, bool collapseContainers = false)
        {
            var fields = ExtractFields(settingName);

            HideFieldsPermanently(root, fields, collapseGridRows, collapseContainers);
        }

        /// <summary>
        /// Searches UIElement descendants only, so DataGrid columns, which are not UIElements, need
        /// the column overload. ToList fixes the result before any visibility changes.
        /// </summary>
        private static IEnumerable<DependencyObject> FindFieldsByFieldNames(this DependencyObject root, IEnumerable<string> fieldNames)
        {
            var descendants = root.Descendants<UIElement>();
            var resultField = descendants.Where(field => BelongsToFields(field, fieldNames)).ToList();
            return resultField;
        }

        /// <summary>
        /// Untagged elements (null FieldName) never match, even if the setting has an empty entry.
        /// </summary>
        static bool BelongsToFields(DependencyObject field, IEnumerable<string> fieldNames)
        {
            var name = GetFieldName(field);
            return name != null && fieldNames.Contains(name, StringComparer.InvariantCultureIgnoreCase);
        }

        public static IEnumerable<DependencyObject> FindFieldsBySetting(this DependencyObject root, string settingName)
        {
            var fieldNames = ExtractFields(settingName);
            return FindFieldsByFieldNames(root, fieldNames);
        }


        /// <summary>
        /// Same matching as the tree search, applied to a column list instead of the visual tree.
        /// </summary>
        public static IEnumerable<DependencyObject> FindFieldsBySetting(this IEnumerable<DataGridColumn> columns, string settingName)
        {
            var fieldNames = ExtractFields(settingName);
            var resultField = columns.Where(field => BelongsToFields(field, fieldNames)).ToList();
            return resultField;
        }

        /// <summary>
        /// Shortcut to the shared ApplicationState singleton that holds the settings.
        /// </summary>
        static ApplicationState ApplicationState { get { return ApplicationState.Instance; } }

        /// <summary>
        /// Entries are normalized by trimming and removing every space and hyphen, so " Last Name,
        /// e-mail" yields "LastName" and "email". Matching is case-insensitive, so "email" then
        /// matches a FieldName of "Email".
        /// </summary>
        private static IEnumerable<string> ExtractFields(string settingName)
        {
            var fields = ApplicationState.FindSetting(settingName, ",");
            return fields.Select(it => it.Trim().Replace(" ", "").Replace("-", "")).ToList();
        }

        /// <summary>
        /// Containers with no tagged descendants are left untouched. Otherwise the container, or
        /// the wrapper chain around it, is shown if any tagged descendant is Visible. Hidden and
        /// Collapsed both count as not visible.
        /// </summary>
        public static void AdjustContainerVisibility(this DependencyObject container)
        {
            var elementsWithFieldNames = ExtractElementsWithFieldNames(container);

            if (!elementsWithFieldNames.Any())
                return;

            // Climbs through single-child ancestors so that a border wrapping only this panel is
            // collapsed together with it.
            UIElement containingPlace = CoverContainer<UIElement>(container);
            if (containingPlace == null)
                return;
            containingPlace.Visibility = elementsWithFieldNames.Any(it => it.Visibility == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
        }

        static IEnumerable<UIElement> ExtractElementsWithFieldNames(DependencyObject container)
        {
            return container.Descendants<UIElement>().Where(it => GetFieldName(it) != null).ToList();
        }

        public static void AdjustContainersVisibility(this DependencyObject root)
        {
            foreach (var container in root.Descendants<Panel>())
            {
                AdjustContainerVisibility(container);
            }
        }

        public static void HideEmptyGridRows(this DependencyObject root)
        {
            if (root is Grid)
                HideRowsPermanently((Grid)root);

            foreach (var grid in root.Descendants<Grid>())
            {
                HideRowsPermanently(grid);
            }
        }

        /// <summary>
        /// Groups children by their Grid.Row value and sets the row height to 0 when every child in
        /// that row is Collapsed. Rows without children are left as they are, and out-of-range row
        /// indexes are ignored. Only an element's start row is considered, not its row span. The
        /// height is never restored.
        /// </summary>
        private static void HideRowsPermanently(Grid grid)
        {
            if (grid == null)
                return;

            var emptyInvisibleRowIndexes =
                grid.Children.Cast<UIElement>().GroupBy(it => (int)it.GetValue(Grid.RowProperty)).Where(
                    items => items.All(elem => elem.Visibility == Visibility.Collapsed)).Select(items => items.Key).Where(rowIndex => rowIndex < grid.RowDefinitions.Count && rowIndex >= 0)
                    .Select(rowIndex => grid.RowDefinitions[rowIndex]).ToList();

            foreach(var row in emptyInvisibleRowIndexes)
                row.Height = new GridLength(0);
        }

        /// <summary>
        /// Takes ancestors while each has exactly one visual child and returns the outermost of
        /// them. When even the first ancestor has more than one child, the element itself is
        /// returned (or null if it is not a T).
        /// </summary>
        static T CoverContainer<T>(this DependencyObject root) where T : DependencyObject
        {
            var content = root.Ancestors<T>().TakeWhile(it => VisualTreeHelper.GetChildrenCount(it) == 1).ToList();
            if (content == null || !content.Any())
                return root as T;

            return content.Last();
        }

        /// <summary>
        /// True only if the element and every UIElement ancestor have Visibility.Visible; ancestors
        /// that are not UIElements are skipped.
        /// </summary>
        public static bool IsVisible(this DependencyObject element)
        {
            var candidates = new[] { element }.Concat(element.Ancestors())
                .OfType<UIElement>();
            return candidates.All(it => it.Visibility == Visibility.Visible);
        }
    }
}
