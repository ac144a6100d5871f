/*
 * Extracts the plain text of an XML message by parsing the value's string form and returning its
 * root element's text.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    public class XmlMessageConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if( value == null)
                return null;

            // Malformed XML makes Parse throw instead of returning a value.
            XElement root = XDocument.Parse(value.ToString()).Root;
            if (root == null)
                return string.Empty;

            // XElement.Value joins the text of all descendants, so "<m>Hi <b>there</b></m>" gives
            // "Hi there".
            return root.Value;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
