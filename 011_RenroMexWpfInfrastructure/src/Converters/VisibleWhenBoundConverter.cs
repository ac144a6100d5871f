/*
 * Shows content only when its bound value is non-null, returning Visible or Collapsed. The
 * parameter "inverse", in any letter case, swaps the two, so the content shows only while the
 * value is null.
 */
using System;
using System.Globalization;
using System.Windows;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    /// <summary>
    /// Конвертер для содержимого, которого может не быть
    /// </summary>
    public class VisibleWhenBoundConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool result = value != null;

            if (parameter != null)
            {
                switch (parameter.ToString().ToLowerInvariant())
                {
                    case "inverse":
                        result = !result;
                        break;
                }
            }

            // Collapsed rather than Hidden, so absent content takes no layout space.
            return result ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
