/*
 * Keeps settings in memory in a dictionary whose key comparer is chosen at construction.
 * SetSettings clears the dictionary and then reuses AddSettings, so both follow the same overwrite
 * rules.
 */
using System.Collections.Generic;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Kernel.Settings
{
	public class SettingRepository : ISettingRepository
	{
		private IDictionary<string, string> SettingValues { get; set; }

		/// <summary>
		/// Uses the default string comparer, so keys match case-sensitively.
		/// </summary>
		public SettingRepository() : this(EqualityComparer<string>.Default)
		{}

		public SettingRepository(IEqualityComparer<string> comparer)
		{
			// For example, passing StringComparer.OrdinalIgnoreCase makes "Key" and "key" the same
			// entry.
			this.SettingValues = new Dictionary<string, string>(comparer);
		}

		#region ISettingRepository Members

		public bool Contains(string id)
		{
			return SettingValues.SafeContainsKey(id);
		}

		public string FindById(string id)
		{
			return SettingValues.SafeGetValue(id);
		}

		public IDictionary<string, string> FindAll()
		{
			// Returns the live dictionary itself, so changes made by a caller alter this
			// repository.
			return SettingValues;
		}

		public void SetSettings(IEnumerable<KeyValuePair<string, string>> values)
		{
			// Clearing comes first, so passing null leaves the repository empty.
			this.SettingValues.Clear();
			AddSettings(values);
		}

		public void AddSettings(IEnumerable<KeyValuePair<string, string>> values)
		{
			if (values == null)
				return;
			foreach (var entry in values)
			{
				// The indexer overwrites existing keys, so the last duplicate wins:
				// [("a","1"),("a","2")] stores "2".
				SettingValues[entry.Key] = entry.Value;
			}
		}

		#endregion
	}
}
