/*
 * Logical OR over child permissions: access is granted when any child allows, and also when the
 * list is empty, the opposite of an empty And.
 */
using System.Collections.Generic;
using System.Linq;
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    public class Or : CollectionPermission, ICollectionPermission
    {
        public Or() {}

        public Or(params IPermission[] permissions) : this((IEnumerable<IPermission>) permissions) {}

        public Or(IEnumerable<IPermission> permissions) : base(permissions) {}
        
        public bool IsAllowed(ISettingProvider settingProvider)
        {
            return !Permissions.Any() || Permissions.Any(it => it.IsAllowed(settingProvider));
        }
    }
}
