/*
 * Base for permissions decided by one named setting; PermissionManager reads Setting when
 * collecting setting names to load.
 */
using System.Diagnostics.Contracts;
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    public abstract class SettingPermission : ISettingPermission
    {
        public string Setting { get; set; }

        protected SettingPermission() {}

        protected SettingPermission(string setting)
        {
            Setting = setting;
        }

        public abstract bool IsAllowed(ISettingProvider settingProvider);
    }
}
