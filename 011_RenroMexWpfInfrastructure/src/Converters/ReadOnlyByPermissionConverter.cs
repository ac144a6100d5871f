/*
 * Yields true, meaning read-only, when the permission named by the parameter and picked through
 * the bound value is not allowed.
 */
using System;
using System.Globalization;

namespace RenroMex.Wpf.Infrastructure.Converters
{
	public class ReadOnlyByPermissionConverter : BaseConverter
	{
		#region Converter Methods

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var settingName = GetSettingNameBasedOnBinding(value, parameter);
			return !IsAllowed(settingName);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
