/*
 * Declares user settings with reset, reload and save, typed get and set by setting name with a
 * default value, and a way to mark setting names as encrypted.
 */
using System.Collections.Generic;

namespace RenroMex.Wpf.Infrastructure.Settings
{
	public interface IUserSettings
	{
		void Reset();
		void Reload();
		void Save();
		T SafeGetValue<T>(string settingName, T defaultValue = default(T));
		void SafeSetValue<T>(string settingName, T value);
		void SetEncrypted(IEnumerable<string> settingsNames);
	}
}
