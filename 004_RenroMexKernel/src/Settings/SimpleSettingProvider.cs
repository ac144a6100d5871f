/*
 * Reads settings from a dictionary given at construction and treats blank values as absent. The
 * string lookup feeds both the presence check and the split list form.
 */
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Kernel.Settings
{
	public class SimpleSettingProvider : ISettingProvider
	{
		private readonly IDictionary<string, string> originalSettings;

		public SimpleSettingProvider(IDictionary<string, string> settings = null)
		{
			originalSettings = settings;
		}

		public bool HasSetting(string id)
		{
			// A value of whitespace only comes back as empty, so it counts as missing.
			return FindSetting(id) != string.Empty;
		}

		public string FindSetting(string id)
		{
			var value = originalSettings.SafeGetValue(id, string.Empty);

			if (string.IsNullOrWhiteSpace(value))
			{
				return string.Empty;
			}

			return value;
		}

		public IList<string> FindSetting(string id, string separator)
		{
			// For example, "a;;b" with separator ";" gives ["a","b"], and a missing setting gives
			// an empty list.
			return FindSetting(id).Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
		}
	}
}
