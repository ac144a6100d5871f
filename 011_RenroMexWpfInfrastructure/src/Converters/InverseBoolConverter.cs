/*
 * Negates boolean values in both directions; any other value, including null, passes through
 * unchanged, so the converter behaves the same for two-way bindings.
 */
using System;
using System.Globalization;

namespace RenroMex.Wpf.Infrastructure.Converters
{
	public class InverseBoolConverter : BaseConverter
	{
		#region Convertion Methods

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool)
				return !((bool)value);
			return value;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool)
				return !((bool)value);
			return value;
		}

		#endregion
	}
}
