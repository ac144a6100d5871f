/*
 * Base class for items placed in a grid. ParseStyle reads the cell column, the row and column
 * spans and a visibility dependency from the XML style, and clamps the numbers to valid grid
 * values. CreateBooleanDependency turns a set of style attributes into a BooleanDependency, or
 * null when none are given. ResetLayout sets DisplayOrderByConfig and IsVisibleByConfig, either
 * from the item's own values or from a layout config.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class GridItemMetadata : StyledMetadata
    {
        public const string                     VisibilityDependencyKey                 = "Visibility";

        /// <summary>
        /// Starts as visible until ResetLayout is called.
        /// </summary>
        protected GridItemMetadata() {
            IsVisibleByConfig           = true;
        }
        
        protected override void ParseStyle(string xmlStyle) {
            base.ParseStyle(xmlStyle);

   	        // Rebuilt on each parse. The entry's value is null when the style sets none of the
   	        // visibility attributes, because CreateBooleanDependency returns null for an empty
   	        // dependency.
   	        BooleanDependencies         = new Dictionary<string, BooleanDependency> {
		        {VisibilityDependencyKey, CreateBooleanDependency("VisibilityProperty", "VisibilityKey", null, "VisibilityPermission", null, "VisibilityDiscriminatorProperty")}
            };
	        // Defaults are set before the XmlStyle check, so an item with no style sits in column
	        // 0 with single spans.
	        Column                      = 0;

	        ColumnSpan                  = 1;
	        RowSpan                     = 1;
	        
            if (XmlStyle == null)
                return;

            Column                      = GetIntValue(XmlStyle, "Column", 0);
            RowSpan                     = GetIntValue(XmlStyle, "RowSpan", 1);
            ColumnSpan                  = GetIntValue(XmlStyle, "ColumnSpan", 1);

            // Clamps bad values: a Column of -2 becomes 0, and a RowSpan or ColumnSpan of 0
            // becomes 1.
            Column                      = (Column >= 0) ? Column : 0;
            RowSpan                     = (RowSpan >= 1) ? RowSpan : 1;
            ColumnSpan                  = (ColumnSpan >= 1) ? ColumnSpan : 1;
        }

        protected BooleanDependency CreateBooleanDependency(string propertyAttr, string trueValuesAttr, string falseValuesAttr, string permissionAllowAttr, string permissionDenyAttr, string permissionDiscriminatorAttr) {
            var property                = GetStringValue(XmlStyle, propertyAttr, null);
            var permissionAllow         = GetStringValue(XmlStyle, permissionAllowAttr, null);
            var permissionDeny          = GetStringValue(XmlStyle, permissionDenyAttr, null);
            var permissionDiscriminator = GetStringValue(XmlStyle, permissionDiscriminatorAttr, null);

            // Splits on ",", "|" and ";": "Open|Closed;Hold" gives three values. A null or missing
            // attribute gives "" and then an empty array, which the next line turns into null.
            var trueValues              = GetStringValue(XmlStyle, trueValuesAttr).Split(new[] {",", "|", ";"}, System.StringSplitOptions.RemoveEmptyEntries);
            trueValues                  = (trueValues.Any()) ? trueValues : null;
            var falseValues             = GetStringValue(XmlStyle, falseValuesAttr).Split(new[] {",", "|", ";"}, System.StringSplitOptions.RemoveEmptyEntries);
            falseValues                 = (falseValues.Any()) ? falseValues : null;
            var result                  = new BooleanDependency(property, trueValues, falseValues, permissionAllow, permissionDeny, permissionDiscriminator);
            // Returns null when the dependency is empty, so callers must check the dictionary
            // value for null.
            return result.IsEmpty ? null : result;
        }

        public int                              DisplayOrderByConfig            { get; protected internal set; }
        /// <summary>
        /// With no config, the item's own order and visibility are used. With a config, its order
        /// wins, but its visibility can only hide the item: a config IsVisible of true with
        /// IsVisible false still gives false.
        /// </summary>
        internal virtual void ResetLayout(LayoutItemConfig layoutItemConfig = null) {
            if (layoutItemConfig == null) {
                DisplayOrderByConfig    = DisplayOrder;
                IsVisibleByConfig       = IsVisible;
                return;
            }

            DisplayOrderByConfig        = layoutItemConfig.DisplayOrder;
            IsVisibleByConfig           = layoutItemConfig.IsVisible && IsVisible;
        }
        public bool                             IsVisibleByConfig               { get; protected set; }
        public virtual bool                     IsVisible                       { get { return true; } }
        public virtual int                      DisplayOrder                    { get { return 0; } }
        public IDictionary<string, BooleanDependency> BooleanDependencies       { get; private set; }
        public int                              Row                             { get; protected internal set; }
		public int                              RowSpan                         { get; private set; }
		public int                              ColumnSpan                      { get; private set; }
		public int                              Column                          { get; private set; }

    }
}
