/*
 * Shows the non-blank <value> texts of an XML message as one comma-separated line. Changing
 * XmlData recomputes TextValue. Template application, Loaded and the change callback each push
 * TextValue into the template's txtField, so the order in which they happen does not matter.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    [TemplatePart(Name = "txtField", Type = typeof(TextBlock))]
    public class XmlMessageViewer : Control
    {
        /// <summary>
        /// Cached display text; empty when XmlData is empty or cannot be parsed.
        /// </summary>
        public string TextValue { get; private set; }

        public static readonly DependencyProperty XmlDataProperty =
            DependencyProperty.Register("XmlData", typeof(string),
                typeof(XmlMessageViewer), new PropertyMetadata("", OnXmlDataChanged));
        TextBlock txtField;

        public XmlMessageViewer()
        {
            TextValue = "";
            this.DefaultStyleKey = typeof(XmlMessageViewer);
            this.Loaded += (s, e) => DisplayXmlData();
        }

        public string XmlData
        {
            get { return (string)GetValue(XmlDataProperty); }
            set { SetValue(XmlDataProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            txtField = (TextBlock)GetTemplateChild("txtField");

            DisplayXmlData();
        }

        /// <summary>
        /// Does nothing until the template has provided txtField.
        /// </summary>
        private void DisplayXmlData()
        {
            if (txtField == null)
                return;

            txtField.Text = string.IsNullOrEmpty(TextValue) ? "" : TextValue;
        }

        private void RefreshTextValue()
        {
            if (string.IsNullOrEmpty(XmlData))
            {
                TextValue = "";
            }
            else
            {
                try
                {
                    var xml = XDocument.Parse(XmlData);
                    // For every <property> element, the text of its first <value> child is taken
                    // and blank ones are skipped. For example, values "A", " " and "B" give "A,
                    // B".
                    var values = xml.Descendants("property")
                        .Select(prop => prop.Element("value"))
                        .Where(element => element != null)
                        .Select(element => element.Value)
                        .Where(it => !string.IsNullOrWhiteSpace(it));
                    TextValue = String.Join(", ", values);
                }
                catch
                {
                    TextValue = "";
                }
            }
        }

        private static void OnXmlDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (d as XmlMessageViewer);
            if (control == null)
                return;

            control.RefreshTextValue();
            control.DisplayXmlData();
        }
    }
}
