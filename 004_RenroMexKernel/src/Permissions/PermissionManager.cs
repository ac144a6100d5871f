/*
 * Keeps a named set of permissions, loadable from XAML, and answers whether a named permission is
 * allowed against a setting provider. An observable collection holds the permissions in order, and
 * its change handler mirrors them into a name-keyed dictionary that every lookup reads. Asking for
 * an undeclared name creates and caches a NamedPermission over a lenient BooleanPermission on a
 * setting of that name, so undeclared permissions are granted unless that setting says otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Markup;
using System.Xaml;
using Zalsania.Kernel.Extensions;
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    [ContentProperty("Permissions")]
    public class PermissionManager : IConfigurablePermissionProvider, IEnumerable<INamedPermission>
    {
        readonly ObservableCollection<INamedPermission> permissions = new ObservableCollection<INamedPermission>();
        /// <summary>
        /// Locked on every read and write, since GetPermission can insert into it while looking up.
        /// </summary>
        readonly Dictionary<String, INamedPermission> permissionsMap;

        ISettingProvider DefaultSettingProvider { get; set; }

        IEqualityComparer<String> EqualityComparer { get; set; }

        public PermissionManager(ISettingProvider defaultSettingProvider, IEqualityComparer<String> equalityComparer = null)
        {
            // With the default comparer, "Edit" and "EDIT" are one permission in the map, in Add
            // and in AddRange.
            EqualityComparer = equalityComparer ?? StringComparer.InvariantCultureIgnoreCase;
            permissionsMap = new Dictionary<String, INamedPermission>(EqualityComparer);

            DefaultSettingProvider = defaultSettingProvider;
            permissions.CollectionChanged += OnPermissionsChanged;
        }

        void OnPermissionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var newItems = e.NewItems != null ? e.NewItems.OfType<INamedPermission>() : new INamedPermission[0];
            var oldItems = e.OldItems != null ? e.OldItems.OfType<INamedPermission>() : new INamedPermission[0];
            // Old names are removed before new ones are stored, so a Replace that keeps the same
            // name ends with the new item mapped; unnamed items are never indexed.
            lock (permissionsMap)
            {
                foreach (var it in oldItems.Where(it => !String.IsNullOrEmpty(it.Name)))
                {
                    permissionsMap.Remove(it.Name);
                }
                foreach (var it in newItems.Where(it => !String.IsNullOrEmpty(it.Name)))
                {
                    permissionsMap[it.Name] = it;
                }
            }
        }

        public PermissionManager() : this(null /* so that it can be constructed via Markup extension */, null) {}

        public void Configure(string permissionXaml)
        {
            // Replaces every current permission. Markup that is not a PermissionManager yields an
            // empty set, which clears them all; markup that fails to parse throws and changes none.
            SetPermissions(LoadFromXaml(permissionXaml).Permissions);
        }

        private static PermissionManager LoadFromXaml(string permissionXaml)
        {
            // XamlServices builds the parsed manager with the parameterless constructor; only its
            // Permissions are used.
            var destPermissionManager = new PermissionManager();
            // A parse exception reaches the caller.
            var newPermissionManager = XamlServices.Parse(permissionXaml) as PermissionManager;
            if (newPermissionManager != null)
                return newPermissionManager;
            return destPermissionManager;
        }

        public Collection<INamedPermission> Permissions
        {
            get { return permissions; }
        }

        public bool IsAllowed(string permissionName)
        {
            return IsAllowed(permissionName, DefaultSettingProvider);
        }

        public bool IsAllowed(string permissionName, ISettingProvider settingProvider)
        {
            // GetPermission never returns null, so an unknown name is judged by the
            // BooleanPermission it creates.
            var permission = GetPermission(permissionName);
            return permission.IsAllowed(settingProvider ?? DefaultSettingProvider);
        }

        public IPermission GetPermission(string permissionName)
        {
            // A null name becomes "", whose BooleanPermission has a blank setting and so always
            // allows.
            var name = permissionName ?? "";
            lock (permissionsMap)
            {
                // Lookup and insert share one lock, so concurrent callers share one cached
                // instance. The cached entry lives only in the map, not in Permissions, so
                // enumeration never shows it and a later Add of that name replaces it.
                return permissionsMap.SafeGetValue(name) ?? (permissionsMap[name] = new NamedPermission(name, new BooleanPermission(name)));
            }
        }

        public void SetPermissions(IEnumerable<INamedPermission> newPermissions)
        {
            // Clear also drops the names cached by GetPermission.
            Clear();
            AddRange(newPermissions);
        }

        void IConfigurablePermissionProvider.AddPermissions(IEnumerable<INamedPermission> permissions)
        {
            AddRange(permissions);
        }

        void IConfigurablePermissionProvider.AddPermission(INamedPermission permission)
        {
            Add(permission);
        }

        void IConfigurablePermissionProvider.AddPermission(string name, IPermission permission)
        {
            Add(name, permission);
        }

        private static IEnumerable<String> GetSettingsForPermission(IPermission permission)
        {
            if (permission == null) return new String[0];
            // Order matters: collections are searched first, and ReferencingPermission is tested
            // before INamedPermission, so a NamedPermission reports its inner permission's
            // settings, not its name. And(BooleanPermission("A"),
            // Not(BooleanStrictPermission("B"))) yields "A", "B".
            var cp = permission as ICollectionPermission;
            if (cp != null && cp.Permissions != null)
                return cp.Permissions.SelectMany(GetSettingsForPermission);

            var sp = permission as ISettingPermission;
            if (sp != null)
                return new[] { sp.Setting };

            var rp = permission as ReferencingPermission;
            if (rp != null)
                return GetSettingsForPermission(rp.Permission);

            var np = permission as INamedPermission;
            if (np != null)
                return new[] { np.Name };
            
            return new String[0];
        }

        /// <summary>
        /// Gets settings which should be loaded for all users
        /// </summary>
        /// <returns>Settings to be loaded for all users</returns>
        public IList<String> GetSettingNamesUsedForAllUsers()
        {
            // Distinct uses the case-sensitive default comparison, not EqualityComparer, so "A"
            // and "a" are both kept.
            return new List<String>(Permissions.Where(namedPermission => namedPermission.LoadForAllUsers).SelectMany(GetSettingsForPermission)).Distinct().ToList();
        }

        public void Clear()
        {
            // The map is emptied directly because the Reset notification from Clear carries no old
            // items to remove by name.
            permissions.CollectionChanged -= OnPermissionsChanged;
            lock (permissionsMap)
            {
                permissionsMap.Clear();
            }
            Permissions.Clear();
            permissions.CollectionChanged += OnPermissionsChanged;
        }

        public void Add(INamedPermission newPermission)
        {
            if (newPermission == null) return;
            if (String.IsNullOrEmpty(newPermission.Name)) return;

            // Matches are copied to a list before removal, since the collection cannot change
            // while it is enumerated; the newcomer is appended at the end rather than taking the
            // old position.
            var existiedItems = Permissions.Where(it => EqualityComparer.Equals(it.Name, newPermission.Name)).Reverse().ToList();
            
            foreach (var existiedItem in existiedItems)
            {
                Permissions.Remove(existiedItem);
            }

            Permissions.Add(newPermission);
        }

        public void Add(String name, IPermission newPermission)
        {
            if (String.IsNullOrEmpty(name) || newPermission == null) return;

            Add(new NamedPermission(name, newPermission));
        }

        public void AddRange(IEnumerable<INamedPermission> newPermissions)
        {
            if (newPermissions == null) return;

            newPermissions = newPermissions.ToList();

            // Old items sharing a name with any incoming item go first, then all incoming items
            // are appended in order; duplicates within the input are not merged, and the later one
            // wins in the map.
            var existiedItems = Permissions.Join(newPermissions, it => it.Name, it => it.Name, (oldIt, newIt) => oldIt, EqualityComparer).Reverse().ToList();
            foreach (var existiedItem in existiedItems)
            {
                Permissions.Remove(existiedItem);
            }

            foreach (var permission in newPermissions)
            {
                Permissions.Add(permission);
            }
        }

        public IEnumerator<INamedPermission> GetEnumerator()
        {
            // Enumerates the live collection, so changing the permissions during a foreach throws.
            return permissions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
