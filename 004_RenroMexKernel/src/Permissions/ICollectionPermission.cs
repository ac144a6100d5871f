/*
 * Permission made up of a mutable collection of other permissions.
 */
using System.Collections.ObjectModel;

namespace RenroMex.Kernel.Permissions
{
	public interface ICollectionPermission : IPermission
	{
		Collection<IPermission> Permissions { get; }
	}
}
