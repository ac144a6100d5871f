/*
 * Permission that refuses access regardless of settings: IsAllowed always returns false.
 */
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    public class Deny : IPermission
    {
        public bool IsAllowed(ISettingProvider settingProvider)
        {
            return false;
        }
    }
}
