/*
 * Logical AND over child permissions: access is granted only when the list is non-empty and every
 * child allows, so an empty And denies; evaluation stops at the first refusal.
 */
using System.Collections.Generic;
using System.Linq;
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    public class And : CollectionPermission, ICollectionPermission
    {
        public And() {}

        public And(params IPermission[] permissions) : this((IEnumerable<IPermission>)permissions) {}

        public And(IEnumerable<IPermission> permissions) : base(permissions) {}
        
        public bool IsAllowed(ISettingProvider settingProvider)
        {
            return Permissions.Any() && Permissions.All(it => it.IsAllowed(settingProvider));
        }
    }
}
