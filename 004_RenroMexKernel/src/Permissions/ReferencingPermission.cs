/*
 * Base for permissions that wrap one inner permission, such as Not and NamedPermission;
 * ContentProperty lets XAML give that permission as the element's child.
 */
using System.Diagnostics.Contracts;
using System.Windows.Markup;

namespace RenroMex.Kernel.Permissions
{
    [ContentProperty("Permission")]
    public class ReferencingPermission
    {
        public IPermission Permission
        {
            get { return permission; }
            set { permission = value; }
        }

        IPermission permission;

        protected ReferencingPermission()
        {
        }

        protected ReferencingPermission(IPermission permission)
        {
            Permission = permission;
        }
    }
}
