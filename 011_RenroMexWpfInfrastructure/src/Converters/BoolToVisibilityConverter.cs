/*
 * One-way converter from a bool or nullable bool to Visible or Collapsed; any other value,
 * including null, counts as false.
 */
using System;
using System.Globalization;
using System.Windows;

namespace RenroMex.Wpf.Infrastructure.Converters
{
  public class BoolToVisibilityConverter : BaseConverter
  {
    public override object Convert(object value, Type targetType,
                 object parameter, CultureInfo culture)
    {
      var boolValue = false;

      if (value is bool)
      {
        boolValue = (bool)value;
      }
      else if (value is bool?)
      {
        bool? nullableBoolValue = (bool?)value;
        boolValue = nullableBoolValue.HasValue && nullableBoolValue.Value;
      }

      // A parameter of "inverse", in any letter case, flips the result, so null with "inverse"
      // gives Visible.
      if (parameter != null && parameter.ToString().ToLowerInvariant() == "inverse") boolValue = !boolValue;

      return boolValue ? Visibility.Visible : Visibility.Collapsed;
    }

    public override object ConvertBack(object value, Type targetType,
                object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
