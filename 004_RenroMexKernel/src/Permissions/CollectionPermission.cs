/*
 * Child list shared by And and Or; ContentProperty lets XAML place child elements straight into
 * Permissions.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Markup;

namespace RenroMex.Kernel.Permissions
{
    [ContentProperty("Permissions")]
    public class CollectionPermission
    {
        readonly Collection<IPermission> permissions = new Collection<IPermission>();

        public CollectionPermission()
        {
        }

        public CollectionPermission(IEnumerable<IPermission> permissions)
        {
            // A null sequence leaves the list empty, and null entries in the sequence are skipped.
            if (permissions == null) return;

            foreach (var permission in permissions.Where(it => it!=null))
            {
                this.permissions.Add(permission);
            }
        }
        
        public Collection<IPermission> Permissions
        {
            get { return permissions; }
        }
    }
}
