/*
 * Reads settings as a name-to-value dictionary, steered by an options dictionary.
 */
using System.Collections.Generic;

namespace Zalsania.Kernel.Configuration
{
	public interface ISettingSource
	{
		IDictionary<string, object> ReadSettings(IDictionary<string, object> options);
	}
}
