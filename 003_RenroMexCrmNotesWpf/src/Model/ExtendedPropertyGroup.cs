/*
 * Turns a PropertyGroup into a grid item whose layout comes from the group's XML Style string. The
 * constructor stores the group and then parses its style. The ParseStyle override first runs the
 * base parsing, which sets XmlStyle, position, spans and the visibility dependency. It then resets
 * its own fields and reads the group attributes: visibility, inlining, expansion, accordion,
 * scrolling, and row and column definitions. ResetLayout then sets the expanded state, either from
 * a layout config or from the style.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
using RenroMex.Wpf.Infrastructure.Caching;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class ExtendedPropertyGroup : GridItemMetadata
    {
        /// <summary>
        /// PropertyGroup must be assigned before ParseStyle, because the parameterless ParseStyle
        /// reads PropertyGroup.Style.
        /// </summary>
        public ExtendedPropertyGroup(PropertyGroup propertyGroup) {
            PropertyGroup               = propertyGroup;
            isVisible                   = true;
            
            ParseStyle();
        }

        public IList<ColumnDefinition>          ColumnDefinitions               { get; private set; }
        public string                           DisplayName                     { get { return PropertyGroup.DisplayName; } }
        public override int                     DisplayOrder                    { get { return PropertyGroup.DisplayOrder; } }
        /// <summary>
        /// A null GroupName becomes an empty string.
        /// </summary>
        public string                           GroupName                       { get { return PropertyGroup.GroupName ?? ""; } }
        public string                           ParentGroupName                 { get { return PropertyGroup.ParentGroupName; } }
        
        /// <summary>
        /// The base call sets the order and visibility. With no config, the expanded state mirrors
        /// the style's IsExpanded; with a config, the config value is used instead.
        /// </summary>
        internal override void ResetLayout(LayoutItemConfig layoutItemConfig = null) {
            base.ResetLayout(layoutItemConfig);
            if (layoutItemConfig == null) {
                IsExpandedByConfig      = IsExpanded;
                return;
            }

            IsExpandedByConfig          = layoutItemConfig.IsExpanded;
        }
        public bool                             IsExpandedByConfig              { get; protected internal set; }
        public PropertyGroup                    PropertyGroup                   { get; private set; }
        public IList<RowDefinition>             RowDefinitions                  { get; private set; }
        public bool                             ShouldInline                    { get; private set; }
        public bool                             SupportsAccordion               { get; private set; }
        public override bool                    IsVisible                       { get { return isVisible; } }

        bool                                    isVisible;


        protected override void ParseStyle(string xmlStyle) {
            base.ParseStyle(xmlStyle);

            // Clears these values before a new parse, so a style without Rows or ShouldInline does
            // not keep results from an earlier style.
            RowDefinitions              = null;
            ColumnDefinitions           = null;
            ShouldInline                = false;
            SupportsAccordion           = false;

            // Read before the null check, so a group with no style stays visible (the default is
            // true).
            isVisible                   = GetBoolValue(XmlStyle, "IsVisible", true);            

            // With no XML style, RowDefinitions and ColumnDefinitions stay null rather than empty
            // lists.
            if (XmlStyle == null)
                return;

            ShouldInline                = GetBoolValue(XmlStyle, "ShouldInline", false);
            IsExpanded                  = GetBoolValue(XmlStyle, "IsExpanded", false);
            
            // The default "False" makes a missing attribute turn the accordion off.
            var supportsAccordionValue  = GetStringValue(XmlStyle, "SupportsAccordion", bool.FalseString);
            // The value "User" (any case) defers to the UseAccordion permission. Any other value
            // is turned into a boolean by IsTrue.
            SupportsAccordion           = System.StringComparer.InvariantCultureIgnoreCase.Equals(supportsAccordionValue, "User")
                                          ? ApplicationState.Instance.IsAllowed("RenroMex.Crm.Entity.PropertyGroup.UseAccordion")
                                          : supportsAccordionValue.IsTrue();
            
            SupportsHorizontalScroll    = GetBoolValue(XmlStyle, "SupportsHorizontalScroll", false);
            SupportsVerticalScroll      = GetBoolValue(XmlStyle, "SupportsVerticalScroll", false);
            
            // <Rows>
            //     <Row Height="*" />
            // </Rows>
            RowDefinitions              = (from rows in XmlStyle.Elements("Rows").SelectMany(it => it.Elements())
                                           where System.StringComparer.InvariantCultureIgnoreCase.Equals(rows.Name.LocalName, "Row")
                                           select rows).Select(ParseRowDefinition).ToList();

            // <Columns>
            //     <Column Width="*" />                
            // </Columns>
            ColumnDefinitions           = (from column in XmlStyle.Elements("Columns").SelectMany(it => it.Elements())
                                           where System.StringComparer.InvariantCultureIgnoreCase.Equals(column.Name.LocalName, "Column")
                                           select column).Select(ParseColumnDefinition).ToList();
        }

        public bool                             SupportsHorizontalScroll        { get; private set; }
        public bool                             SupportsVerticalScroll          { get; private set; }
        public bool                             IsExpanded                      { get; private set; }
        public int                              RowCount                        { get; protected internal set; }
        public int                              ColumnCount                     { get; protected internal set; }
        
        void                                    ParseStyle() { ParseStyle(PropertyGroup.Style); }
    }
}
