/*
 * Inverts the wrapped permission; with none wrapped it allows, so an empty Not grants rather than
 * denies.
 */
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    /// <summary>
    /// Checks if a permission is not allowed
    /// </summary>
    public class Not : ReferencingPermission, IPermission
    {
        public Not()
        {
        }

        public Not(IPermission permission) : base(permission)
        {
        }

        public bool IsAllowed(ISettingProvider settingProvider)
        {
            return Permission == null || !Permission.IsAllowed(settingProvider);
        }
    }
}
