/*
 * Contract for reading every setting as key and value strings.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.Repositories
{
	public interface ISettingRepository
	{
		IDictionary<string, string> FindAllSettings();
	}
}
