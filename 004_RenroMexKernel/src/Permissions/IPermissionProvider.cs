/*
 * Contract for checking permissions by name, either alone or against a given setting provider.
 */
using System.Collections.Generic;
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
	public interface IPermissionProvider
	{
		bool IsAllowed(string permissionName);
		bool IsAllowed(string permissionName, ISettingProvider settingProvider);
		IPermission GetPermission(string permissionName);
        /// <summary>
        /// Returns the setting names needed by permissions that apply to all users.
        /// </summary>
        IList<string> GetSettingNamesUsedForAllUsers();
	}
}
