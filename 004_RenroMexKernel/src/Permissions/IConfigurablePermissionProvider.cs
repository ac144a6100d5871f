/*
 * Permission provider whose permissions can be replaced, added one or many at a time, loaded from
 * XAML text, or cleared.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.Permissions
{
	public interface IConfigurablePermissionProvider : IPermissionProvider
	{
		/// <summary>
		/// Set replaces the current permissions, while the Add methods extend them.
		/// </summary>
		void SetPermissions(IEnumerable<INamedPermission> newPermissions);
		void AddPermissions(IEnumerable<INamedPermission> permissions);
		void AddPermission(INamedPermission permission);
		void AddPermission(string name, IPermission permission);
		void Configure(string permissionXaml);
		void Clear();
	}
}
