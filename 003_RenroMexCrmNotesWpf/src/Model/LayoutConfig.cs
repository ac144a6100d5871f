/*
 * Converts layout settings to and from one flat string. Items are joined by semicolons, and each
 * item holds tab-separated name, visibility, expansion, display order and group fields.
 * LayoutConfig.Parse splits the string and hands each piece to LayoutItemConfig.Parse. ToString on
 * both classes writes the same format back, so a round trip keeps the parsed values.
 */
using System.Collections.Generic;
using System.Linq;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class LayoutConfig
    {
        private readonly List<LayoutItemConfig> settings = new List<LayoutItemConfig>();

        public IList<LayoutItemConfig> Settings
        {
            get { return settings; }
        }

        private const string configItemSeparator = ";";

        public LayoutConfig(IEnumerable<LayoutItemConfig> settings = null)
        {
            // A null sequence leaves the list empty, the same result Parse gives for a blank
            // string.
            if (settings == null)
                return;
            this.settings.AddRange(settings);
        }

        public static LayoutConfig Parse(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return new LayoutConfig();

            // RemoveEmptyEntries drops the blanks left by doubled or trailing semicolons; for
            // example, "a\t1\t0\t2;;" yields one item.
            return new LayoutConfig(s.Split(new string[] { configItemSeparator }, System.StringSplitOptions.RemoveEmptyEntries).Select(LayoutItemConfig.Parse));
        }

        public override string ToString()
        {
            return string.Join(configItemSeparator, Settings);
        }
    }

    public class LayoutItemConfig
    {
        public string Name { get; private set; }
        public bool IsVisible { get; private set; }
        public bool IsExpanded { get; private set; }
        public int DisplayOrder { get; private set; }
        public bool IsGroup { get; private set; }

        public LayoutItemConfig()
            : this("(not set)")
        {
        }

        public LayoutItemConfig(string propertyName, bool isVisible = true, bool isExpanded = false, int displayOrder = -1, bool isGroup = false)
        {
            Name = propertyName;
            IsVisible = isVisible;
            IsExpanded = isExpanded;
            DisplayOrder = displayOrder;
            IsGroup = isGroup;
        }

        public static LayoutItemConfig Parse(string s)
        {
            if (string.IsNullOrEmpty(s))
                return new LayoutItemConfig();
            var strings = s.Split(new[] { "\t" }, System.StringSplitOptions.RemoveEmptyEntries);
            // Fewer than four fields yield the default item named "(not set)" instead of an error;
            // only the fifth field, the group flag, is optional.
            if (strings.Length < 4)
                return new LayoutItemConfig();
            var name = strings[0];
            // Only the exact text "1" counts as true; "0", "true" or anything else is false.
            var isVisible = string.Equals(strings[1], "1");
            var isExpanded = string.Equals(strings[2], "1");
            var displayOrder = -1;
            var isGroup = strings.Length > 4 && string.Equals(strings[4], "1");
            // For example, "Notes\t1\t0\tx" gives DisplayOrder -1 because "x" is not an integer.
            if (!int.TryParse(strings[3], out displayOrder))
                displayOrder = -1;
            return new LayoutItemConfig(name, isVisible, isExpanded, displayOrder, isGroup);
        }

        public override string ToString()
        {
            // All five fields are always written, so an item parsed from four fields gains a
            // trailing group flag of "0".
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}", Name, IsVisible ? "1" : "0", IsExpanded ? "1" : "0", DisplayOrder, IsGroup ? "1" : "0");
        }
    }
}
