/*
 * Contract for keyed lists, read back either untyped or as a requested element type.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.List
{
	public interface IListProvider
	{
		bool HasList(string key);
		IEnumerable<object> FindList(string key);
		IEnumerable<T> FindList<T>(string key);
		void AddList<T>(string key, IEnumerable<T> list);
	}
}
