/*
 * Named entry for PermissionManager that delegates to its inner permission or, when none is set,
 * to a lenient BooleanPermission on a setting with its own name.
 */
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    public class NamedPermission : ReferencingPermission, INamedPermission
    {
        /// <summary>
        /// Selects which permissions GetSettingNamesUsedForAllUsers in PermissionManager draws
        /// setting names from.
        /// </summary>
        public bool LoadForAllUsers { get; set; }

        public NamedPermission()
        {
        }

        public NamedPermission(string name, IPermission permission = null, bool loadForAllUsers = false) 
            : base(permission)
        {
            Name = name;
            LoadForAllUsers = loadForAllUsers;
        }

        public bool IsAllowed(ISettingProvider settingProvider)
        {
            if (Permission == null)
            {
                return new BooleanPermission(Name).IsAllowed(settingProvider);
            }

            return Permission.IsAllowed(settingProvider);
        }

        public string Name { get; set; }
    }
}
