/*
 * Converts DateTime values between server UTC and local time for display. Convert treats an
 * unspecified Kind as UTC and returns local time; ConvertBack treats it as local and returns UTC.
 * Both return null for the default DateTime.
 */
using System;
using System.Globalization;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    public class ServerToLocalDateTimeConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime inDate = (DateTime)value;
            if (inDate.Kind == DateTimeKind.Unspecified)
            {
                inDate = DateTime.SpecifyKind(inDate, DateTimeKind.Utc);
            }
            // This check runs after SpecifyKind. DateTime.Equals compares ticks only, so a default
            // value of any Kind still maps to null.
            if (inDate.Equals(default(DateTime)))
            {
                return null;
            }
            return inDate.ToLocalTime();
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime inDate = (DateTime)value;
            if (inDate.Kind == DateTimeKind.Unspecified)
            {
                inDate = DateTime.SpecifyKind(inDate, DateTimeKind.Local);
            }
            if (inDate.Equals(default(DateTime)))
            {
                return null;
            }
            return inDate.ToUniversalTime();
        }
    }
}
