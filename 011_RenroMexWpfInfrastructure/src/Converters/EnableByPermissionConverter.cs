/*
 * Enables a bound control when the permission named by the parameter, chosen through the bound
 * value, is allowed in the shared application state.
 */
using System;
using System.Globalization;

namespace RenroMex.Wpf.Infrastructure.Converters
{
	public class EnableByPermissionConverter : BaseConverter
	{
		#region Converter Methods

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var settingName = GetSettingNameBasedOnBinding(value, parameter);
			return IsAllowed(settingName);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
