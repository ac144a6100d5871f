/*
 * Gives derived view models one base that routes list, setting, content, opener, permission and
 * resource requests to the ApplicationState singleton. Nearly every member forwards in one line to
 * ApplicationState.Instance, so the data lives in that shared object rather than in each view
 * model. What one view model adds there can be read by the others. The class also keeps a busy
 * flag with change notification and a helper that runs an action once a condition becomes true.
 */
using GalaSoft.MvvmLight;
using RenroMex.Kernel.Content;
using RenroMex.Kernel.List;
using RenroMex.Kernel.Permissions;
using RenroMex.Kernel.Settings;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Kernel.Security;
using RenroMex.Wpf.Infrastructure.Openers;
using RenroMex.Wpf.Infrastructure.Settings;
using RenroMex.Wpf.Infrastructure.Threading;
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace RenroMex.Wpf.Infrastructure.Mvvm
{
    public class BaseViewModel : ViewModelBase,
        ICommonProvider,
        IContentProvider,
        IListProvider,
        ISettingProvider,
        IOpenerProvider,
        IPermissionProvider,
        IResourceProvider
    {
        /// <summary>
        /// Re-read from ApplicationState.Instance on every access, not stored in a field. The
        /// property shares its type's name, so ApplicationState.Instance here binds to the static
        /// member of the type.
        /// </summary>
        protected ApplicationState ApplicationState
        {
            get { return ApplicationState.Instance; }
        }

        /// <summary>
        /// UserSettings and UserProfile are likewise looked up through the shared state on each
        /// read.
        /// </summary>
        protected IUserSettings UserSettings
        {
            get { return ApplicationState.UserSettings; }
        }

        public UserProfile UserProfile
        {
            get { return ApplicationState.UserProfile; }
        }

        #region State

        private bool isBusy;

        public bool IsBusy
        {
            get { return isBusy; }
            // Set raises PropertyChanged only when the value differs. The setter is protected, so
            // only derived view models can toggle the flag.
            protected set { Set(() => IsBusy, ref isBusy, value); }
        }

        #endregion State

        #region System info

        /// <summary>
        /// Delegates to ApplicationState.Now on each read; nothing is stored here.
        /// </summary>
        public DateTime Now
        {
            get { return ApplicationState.Now; }
        }

        #endregion System info

        #region IListProvider Implementation

        /// <summary>
        /// Checks the cached static list for an existing entry
        /// </summary>
        /// <param name="key">The key id</param>
        /// <returns>true if exists, else false</returns>
        public bool HasList(string key)
        {
            return ApplicationState.HasList(key);
        }

        /// <summary>
        /// Returns a reference to a cached, static list
        /// If no list exists with the given key, an empty list is returned instead.
        /// </summary>
        /// <param name="key">The internal, string based key to the list</param>
        /// <returns>A reference, be careful not to change it, or stuff will go south</returns>
        public IEnumerable<object> FindList(string key)
        {
            return ApplicationState.FindList(key);
        }

        /// <summary>
        /// Explicit implementation, so this generic lookup is reachable from outside only through
        /// an IListProvider reference. Derived classes use the protected FindList&lt;T&gt; below.
        /// </summary>
        IEnumerable<T> IListProvider.FindList<T>(string key)
        {
            return ApplicationState.FindList<T>(key);
        }

        /// <summary>
        /// Adds the list to the shared cache under key, where any view model asking for the same
        /// key can read it.
        /// </summary>
        public void AddList<T>(string key, IEnumerable<T> list)
        {
            ApplicationState.AddList(key, list);
        }

        /// <summary>
        /// Returns a reference to a cached, static list
        /// If no list exists with the given key, an empty list is returned instead.
        /// </summary>
        /// <param name="key">The internal, string based key to the list</param>
        /// <returns>A reference, be careful not to change it, or stuff will go south</returns>
        protected IEnumerable<T> FindList<T>(string key)
        {
            return ApplicationState.FindList<T>(key);
        }

        #endregion IListProvider Implementation

        #region ISettingProvider Implementation

        public bool HasSetting(string id)
        {
            return ApplicationState.HasSetting(id);
        }

        /// <summary>
        /// The explicit interface members forward to the protected overloads. Derived view models
        /// call FindSetting directly, while outside code needs an ISettingProvider reference.
        /// </summary>
        string ISettingProvider.FindSetting(string id)
        {
            return FindSetting(id);
        }

        IList<string> ISettingProvider.FindSetting(string id, string separator)
        {
            return FindSetting(id, separator);
        }

        protected string FindSetting(string id)
        {
            return ApplicationState.FindSetting(id);
        }

        /// <summary>
        /// Splitting by separator is left entirely to ApplicationState.
        /// </summary>
        protected IList<string> FindSetting(string id, string separator)
        {
            return ApplicationState.FindSetting(id, separator);
        }

        #endregion ISettingProvider Implementation

        #region IContentProvider Implementation

        /// <summary>
        /// LabelContentProvider.GetContent consults the same HasContent/FindContent pair and falls
        /// back to the key's last dotted part when content is missing.
        /// </summary>
        public bool HasContent(string id)
        {
            return ApplicationState.HasContent(id);
        }

        public string FindContent(string id)
        {
            return ApplicationState.FindContent(id);
        }

        #endregion IContentProvider Implementation

        #region IOpenerProvider Members

        /// <summary>
        /// The callback is registered in the shared state for T, and UnregisterOpener&lt;T&gt;
        /// takes no callback to remove it. Registration and removal are therefore per type, not per
        /// view model.
        /// </summary>
        public void RegisterOpener<T>(Action<T> openCallback)
        {
            ApplicationState.RegisterOpener(openCallback);
        }

        public void UnregisterOpener<T>()
        {
            ApplicationState.UnregisterOpener<T>();
        }

        public void Open<T>(T objectToOpen)
        {
            ApplicationState.Open(objectToOpen);
        }

        /// <summary>
        /// The options dictionary is passed through with the object, untouched.
        /// </summary>
        public void Open<T>(T objectToOpen, IDictionary<string, object> options)
        {
            ApplicationState.Open(objectToOpen, options);
        }

        /// <summary>
        /// When omitted, defaultValue is default(TV) and objectToOpen is null; both are forwarded
        /// as they are.
        /// </summary>
        public TV GetOpenerOption<TV>(string optionName, TV defaultValue = default(TV), object objectToOpen = null)
        {
            return ApplicationState.GetOpenerOption(optionName, defaultValue, objectToOpen);
        }

        #endregion IOpenerProvider Members

        #region IPermissionProvider Members

        public bool IsAllowed(string permissionName)
        {
            return ApplicationState.IsAllowed(permissionName);
        }

        /// <summary>
        /// This overload differs from the one above only in handing an ISettingProvider on to
        /// ApplicationState.
        /// </summary>
        public bool IsAllowed(string permissionName, ISettingProvider settingProvider)
        {
            return ApplicationState.IsAllowed(permissionName, settingProvider);
        }

        public IPermission GetPermission(string permissionName)
        {
            return ApplicationState.GetPermission(permissionName);
        }

        #endregion IPermissionProvider Members

        #region Misc

        public IList<string> GetSettingNamesUsedForAllUsers()
        {
            return ApplicationState.GetSettingNamesUsedForAllUsers();
        }

        /// <summary>
        /// Adds to the shared permission set, so these permissions go to the same store that
        /// IsAllowed and GetPermission query.
        /// </summary>
        protected void AddPermissions(IEnumerable<INamedPermission> permissions)
        {
            ApplicationState.AddPermissions(permissions);
        }

        protected static void DelayUntil(Action action, Func<bool> condition)
        {
            // In design mode the condition is checked just once. The action runs at once if it
            // holds; otherwise it is dropped and never retried.
            if (IsInDesignModeStatic)
            {
                if (condition())
                {
                    action();
                }
                return;
            }

            // Dispatcher.CurrentDispatcher belongs to the calling thread, so the delay runs on the
            // UI dispatcher only when this is called from the UI thread.
            DispatcherHelper.DelayUntil(Dispatcher.CurrentDispatcher, action, condition);
        }

        public T GetResource<T>(string resourceName)
        {
            return ApplicationState.GetResource<T>(resourceName);
        }

        /// <summary>
        /// The second name is forwarded as the fallback resource name.
        /// </summary>
        public T GetResource<T>(string resourceName, string defaultResourceName)
        {
            return ApplicationState.GetResource<T>(resourceName, defaultResourceName);
        }
        #endregion
    }
}
