/*
 * Single permission rule, evaluated against a setting provider.
 */
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
	public interface IPermission
	{
		bool IsAllowed(ISettingProvider settingProvider);
	}
}
