/*
 * Formats a phone number for display through a formatter obtained from ApplicationState, and on
 * the way back keeps only the digits.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    public class PhoneNumberConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var phoneNumber = System.Convert.ToString(value);

            // A new formatter is requested on every conversion.
            Formatters.IPhoneFormatter formatter = ApplicationState.CreatePhoneFormatter();
            return formatter.Format(phoneNumber);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if( value != null )
                return Regex.Replace(value.ToString(), @"\D", string.Empty);

            return null;
        }
    }
}
