/*
 * Contract for a string-keyed settings store.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.Settings
{
	public interface ISettingRepository
	{
		bool Contains(string id);
		string FindById(string id);
		IDictionary<string, string> FindAll();
		/// <summary>
		/// SetSettings replaces the whole content, while AddSettings merges values into what is
		/// already there.
		/// </summary>
		void SetSettings(IEnumerable<KeyValuePair<string, string>> values);
		void AddSettings(IEnumerable<KeyValuePair<string, string>> values);
	}
}
