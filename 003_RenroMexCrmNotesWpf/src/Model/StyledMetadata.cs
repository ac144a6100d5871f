/*
 * Parses an XML style string into a root element and reads typed attributes from it. Every reader
 * returns a fallback value instead of throwing when the element or attribute is missing or
 * malformed. ParseRowDefinition and ParseColumnDefinition build WPF grid definitions from size
 * attributes, using ParseGridLength for "auto", star and pixel lengths. FindSetting forwards to
 * the application's settings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using RenroMex.Wpf.Infrastructure.Caching;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class StyledMetadata
    {
        /// <summary>
        /// Blank or malformed XML leaves XmlStyle as it was; it is not reset to null.
        /// </summary>
        protected virtual void ParseStyle(string xmlStyle) {
            var sXml = xmlStyle;
            if (string.IsNullOrWhiteSpace(sXml))
                return;

            try {
                XDocument xdoc  = XDocument.Parse(sXml);
                XmlStyle        = xdoc.Root; 
            } catch {
              //Commonly, style was invalid XML -- which should NEVER happen
            }
        }
        
        protected XElement XmlStyle { get; private set;}

        /// <summary>
        /// A missing or non-integer attribute, such as "12px", returns defaultValue.
        /// </summary>
        protected int GetIntValue(XElement element, string attributeName, int defaultValue) {
            if (element == null) return defaultValue;

            try {
                var attribute = element.Attribute(attributeName);
                if (attribute == null) return defaultValue;

                int value;
                return int.TryParse(attribute.Value, out value) ? value : defaultValue;
            } catch { return defaultValue; }
        }
        
        /// <summary>
        /// bool.TryParse accepts only "true" or "false" (any case), so "1" or "yes" give
        /// defaultValue.
        /// </summary>
        protected static bool GetBoolValue(XElement element, string attributeName, bool defaultValue) {
            if (element == null) return defaultValue;

            try {
                var attribute = element.Attribute(attributeName);
                if (attribute == null) return defaultValue;

                bool value;
                return bool.TryParse(attribute.Value, out value) ? value : defaultValue;
            } catch { return defaultValue; }
        }

        /// <summary>
        /// A MinWidth of 0 or less is ignored. MaxWidth is applied only if it is positive and not
        /// below the MinWidth already set: MinWidth 100 with MaxWidth 50 keeps the WPF default
        /// MaxWidth.
        /// </summary>
        protected static ColumnDefinition ParseColumnDefinition(XElement element) { 
            var result      = new ColumnDefinition();

            var minWidth    = GetDoubleValue(element, "MinWidth");
            if (minWidth > 0)
                result.MinWidth = minWidth;

            var maxWidth    = GetDoubleValue(element, "MaxWidth");
            if ((maxWidth > 0) && (maxWidth >= result.MinWidth))
                result.MaxWidth = maxWidth;

            // Width stays at the ColumnDefinition default when the attribute is missing or does
            // not parse.
            var width       = GetGridLengthValue(element, "Width");
            if (width.HasValue)
                result.Width = width.Value;

            return result;
        }

        /// <summary>
        /// Uses the same rules as ParseColumnDefinition, applied to MinHeight, MaxHeight and
        /// Height.
        /// </summary>
        protected static RowDefinition ParseRowDefinition(XElement element) {
            var result      = new RowDefinition();

            var minHeight   = GetDoubleValue(element, "MinHeight");
            if (minHeight > 0)
                result.MinHeight = minHeight;

            var maxHeight     = GetDoubleValue(element, "MaxHeight");
            if ((maxHeight > 0) && (maxHeight >= result.MinHeight))
                result.MaxHeight = maxHeight;

            var height      = GetGridLengthValue(element, "Height");
            if (height.HasValue)
                result.Height = height.Value;

            return result;
        }

        /// <summary>
        /// Blank gives 1*, "auto" (any case) gives Auto, "120" gives 120 pixels, "2*" gives 2 star
        /// and "*" gives 1 star. Text that is not a number, such as "abc", makes double.Parse
        /// throw; GetGridLengthValue catches that and returns null.
        /// </summary>
        protected static GridLength ParseGridLength(string length) {
            if (string.IsNullOrWhiteSpace(length))
                return new GridLength(1, GridUnitType.Star);

            length = length.Trim();
            if (System.StringComparer.InvariantCultureIgnoreCase.Equals(length, "auto"))
                return new GridLength(0, GridUnitType.Auto);
            
            if (!length.EndsWith("*"))
                return new GridLength(double.Parse(length), GridUnitType.Pixel);

           length = length.TrimEnd('*');
           if (!string.IsNullOrEmpty(length))
               return new GridLength(double.Parse(length), GridUnitType.Star);

           return new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// The default of 0 means a missing attribute reads as 0, which the definition parsers
        /// treat as not set because they require values above 0.
        /// </summary>
        protected static double GetDoubleValue(XElement element, string attributeName, double defaultValue = 0) {
            if (element == null)
                return defaultValue;

            try {
                var attribute = element.Attribute(attributeName);
                if (attribute == null)
                    return defaultValue;

                double value;
                return double.TryParse(attribute.Value, out value) ? value : defaultValue;
            } catch { return defaultValue; }
        }

        /// <summary>
        /// Returns null for a missing element, a missing attribute or an unparsable length, so
        /// callers keep the definition's default size.
        /// </summary>
        protected static GridLength? GetGridLengthValue(XElement element, string attributeName) {
            if (element == null)
                return null;

            try {
                var attribute = element.Attribute(attributeName);
                if (attribute == null)
                    return null;

                return ParseGridLength(attribute.Value);
            } catch { return null; }
        }
        
        /// <summary>
        /// A null attributeName returns the default. This lets CreateBooleanDependency pass null
        /// for the attributes it does not use.
        /// </summary>
        protected static string GetStringValue(XElement element, string attributeName, string defaultValue = "") {
            if (element == null) return defaultValue;
            if (attributeName == null) return defaultValue;

            try {
                var attribute = element.Attribute(attributeName);
                return (attribute == null) ? defaultValue : attribute.Value;
            } catch { return defaultValue; }
        }

        protected string FindSetting(string settingName) { return ApplicationState.Instance.FindSetting(settingName); }
    }
}
