/*
 * Yields true when the value's string form parses to a non-empty Guid and false otherwise. A
 * parameter of "inverse", in any letter case, flips the result.
 */
using System;
using System.Globalization;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    public class EnableWhenGuidNotNull : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Guid guid;
            // A failed parse, including one on a null value, leaves guid as Guid.Empty, so such
            // input counts as not set.
            Guid.TryParse(System.Convert.ToString(value), out guid);

            var isEnable = guid != Guid.Empty;

            if (parameter != null)
            {
                switch (parameter.ToString().ToLowerInvariant())
                {
                    case "inverse":
                        isEnable = !isEnable;
                        break;
                }
            }

            return isEnable;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
