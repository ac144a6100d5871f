/*
 * Contract for reading content grouped into nested dictionaries, either all of it or only the
 * entries under a prefix.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.Repositories
{
	public interface IContentRepository
	{
		IDictionary<string, IDictionary<string, string>> FindAllAsDictionary();
		IDictionary<string, IDictionary<string, string>> FindManyAsDictionary(string prefix);
	}
}
