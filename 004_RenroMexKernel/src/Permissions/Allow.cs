/*
 * Permission that grants access regardless of settings: IsAllowed always returns true.
 */
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    public class Allow : IPermission
    {
        public bool IsAllowed(ISettingProvider settingProvider)
        {
            return true;
        }
    }
}
