/*
 * Base for value converters that read settings, content and permissions from the shared
 * ApplicationState. A converter parameter names a setting or permission, or several joined by "|",
 * and the bound value picks which one applies.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using RenroMex.Wpf.Infrastructure.Caching;


namespace RenroMex.Wpf.Infrastructure.Converters
{
	public abstract class BaseConverter : IValueConverter
	{
		private const string separator = "|";

		public static ApplicationState ApplicationState { get { return ApplicationState.Instance; } }

		protected static bool IsInDesignMode
		{
			get { return GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic; }
		}

		protected string GetSettingBasedOnBinding(object value, string parameter)
		{
			var settingName = GetSettingNameBasedOnBinding(value, parameter);
			if (String.IsNullOrEmpty(settingName))
			{
				return "";
			}

			return FindSetting(settingName);
		}

		protected string GetSettingNameBasedOnBinding(object value, object parameter)
		{
			if (parameter == null)
			{
				return "";
			}

			var settingName = parameter.ToString();
			if (!settingName.Contains(separator))
			{
				return settingName;
			}

			var names = settingName.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
			// Booleans pick by position, true the first name and false the second; an unsigned
			// number is the index; anything else picks the first. Example: parameter "A|B|C" with
			// value "2" gives "C", and with "5" gives "A" because out-of-range indexes fall back
			// to 0.
			var index = (value == null) ? 0 :
				bool.TryParse(value.ToString(), out bool boolValue) ? (boolValue ? 0 : 1) :
				uint.TryParse(value.ToString(), out uint uintValue) ? (int)uintValue : 0;
			index = index >= 0 && index < names.Length ? (int)index : 0;
			settingName = names[index];

			return settingName;
		}

		private string FindSetting(string id)
		{
			return ApplicationState.FindSetting(id);
		}

		protected string FindContent(string id, string designTimeValue)
		{
			// Design-time rendering skips the application state and uses the supplied text.
			if (IsInDesignMode)
			{
				return designTimeValue;
			}
			return ApplicationState.FindContent(id);
		}

		protected bool IsAllowed(string permissionName)
		{
			return ApplicationState.IsAllowed(permissionName);
		}

		#region IValueConverter Members

		public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

		public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);

		#endregion IValueConverter Members

	}
}
