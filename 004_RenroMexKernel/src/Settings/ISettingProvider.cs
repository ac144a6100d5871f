/*
 * Contract for reading settings as a single string or split into a list.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.Settings
{
	public interface ISettingProvider
	{
		bool HasSetting(string id);
		string FindSetting(string id);
		IList<string> FindSetting(string id, string separator);
	}
}
