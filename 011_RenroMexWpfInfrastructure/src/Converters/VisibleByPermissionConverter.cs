/*
 * Shows a bound element when the permission named by the parameter, chosen through the bound
 * value, is allowed, and collapses it otherwise so it takes no layout space.
 */
using System;
using System.Globalization;
using System.Windows;

namespace RenroMex.Wpf.Infrastructure.Converters
{
	public class VisibleByPermissionConverter : BaseConverter
	{
		#region Converter Methods

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var settingName = GetSettingNameBasedOnBinding(value, parameter);
			return IsAllowed(settingName) ? Visibility.Visible : Visibility.Collapsed;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
