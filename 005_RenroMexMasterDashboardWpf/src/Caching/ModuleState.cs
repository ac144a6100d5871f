/*
 * Holds the master dashboard's module-wide state: view-model, window and popup factories,
 * accessors for the modules it depends on, and the VoIP and package-manager clients. The
 * constructor first initializes the security, dashboard, CRM core, notes and accounts module
 * states, then registers factories and messenger handlers. Messages drive the call-queue popup,
 * show or hide windows owned by any registered module state, and trigger a host reset. A host
 * change runs Reset, then SetHostUri, which disconnects the current VoIP client, installs a
 * repository factory bound to the new host, passes the host to every dependent module and
 * re-registers the popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RenroMex.Crm.Accounts.Wpf.Caching;
using RenroMex.Crm.Core.Wpf.Caching;
using RenroMex.Crm.Notes.Wpf.Caching;
using RenroMex.Kernel.Extensions;
using RenroMex.MasterDashboard.Wpf.Messaging;
using RenroMex.MasterDashboard.Wpf.Model;
using RenroMex.MasterDashboard.Wpf.ViewModel;
using RenroMex.MasterDashboard.Wpf.Views;
using RenroMex.Portal.Dashboard.Wpf.Caching;
using RenroMex.Portal.Security.Wpf.Caching;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Ui;
using GalaSoft.MvvmLight.Messaging;
using IRepositoryFactory = RenroMex.MasterDashboard.Wpf.Model.IRepositoryFactory;

namespace RenroMex.MasterDashboard.Wpf.Caching
{
    [ExportModuleState("MasterDashboard")]
    public class ModuleState : ModuleStateBase<ModuleState, IRepositoryFactory>
    {
        /// <summary>
        /// The first factory is built without a host, and its VoIP and package-manager lazies yield
        /// null, so VoipClient and PackageManagerClient return null until SetHostUri installs a
        /// host-bound factory.
        /// </summary>
        public ModuleState()
            : base(() => new RepositoryFactory())
        {
            // Waking up dependencies
            ModuleStateBase<Portal.Security.Wpf.Caching.ModuleState, Portal.Security.Wpf.Model.IRepositoryFactory>.Initialize();
            ModuleStateBase<Portal.Dashboard.Wpf.Caching.ModuleState, Portal.Dashboard.Wpf.Model.IRepositoryFactory>.Initialize();
            ModuleStateBase<Crm.Core.Wpf.Caching.ModuleState, Crm.Core.Wpf.Model.IRepositoryFactory>.Initialize();
            ModuleStateBase<Crm.Notes.Wpf.Caching.ModuleState, Crm.Notes.Wpf.Model.IRepositoryFactory>.Initialize();
            ModuleStateBase<Crm.Accounts.Wpf.Caching.ModuleState, Crm.Accounts.Wpf.Model.IRepositoryFactory>.Initialize();

            // View-model factories
            RegisterPopups();

            // Maps each view-model type to a delegate that creates a new instance, so the base
            // class can build view models on demand by type.
            RegisterViewModels(new Dictionary<Type, Func<INotifyPropertyChanged>>
            {
                {
                    typeof(IntegrationViewModel),
                    () => new IntegrationViewModel()
                }
                ,{
                    typeof(ContextMenuViewModel),
                    () => new ContextMenuViewModel()
                }
                ,{
                    typeof(CallListenerViewModel),
                    () => new CallListenerViewModel()
                }
                ,{
                    typeof(CallQueueViewModel),
                    () => new CallQueueViewModel()
                }
                ,{
                    typeof(PreferencesViewModel),
                    () => new PreferencesViewModel()
                },
                {
                    typeof(UpdaterViewModel),
                    () => new UpdaterViewModel()
                }
            });

            UpdateWindowInstances();

            // Message hook for host changes
            RegisterMessages();
        }

        /// <summary>
        /// Runs from the constructor and again at the end of SetHostUri; the popup is registered
        /// under the key "CallQueuePopup", which HideCallQueue and ShowCallQueue look up by the
        /// same string.
        /// </summary>
        private void RegisterPopups()
        {
            var popupShared = GetFactory<Popup>();
            popupShared.SetUnregisterAction(ClosePopup);     // When unregister is called on a popup, do ClosePopup(popup object)
            popupShared.Register("CallQueuePopup", CreateCallQueuePopup);
        }

        /// <summary>
        /// The popup uses absolute-point placement at the bottom-right corner of the work area, one
        /// pixel in; for a 1920x1040 work area the offsets are 1919 and 1039. It starts closed, and
        /// only ShowCallQueue opens it.
        /// </summary>
        private Popup CreateCallQueuePopup()
        {
            // Aligns the popup to the right side of the screen
            Rect workingRect = SystemParameters.WorkArea;
            var popup = new Popup
            {
                AllowsTransparency = true,
                Placement = PlacementMode.AbsolutePoint,
                StaysOpen = true,          // Keep showing popup when mouse is pointed elsewhere
                Child = new PhoneStatusesView(),
                HorizontalAlignment = HorizontalAlignment.Right,

                HorizontalOffset = workingRect.Right - 1,
                VerticalOffset = workingRect.Bottom - 1,
                IsOpen = false
            };

            return popup;
        }

        /// <summary>
        /// A null or not-yet-loaded popup is left alone. Closing is queued on the popup's
        /// dispatcher with BeginInvoke, so it may be requested from any thread and happens later;
        /// IsOpen is checked again when the queued action runs.
        /// </summary>
        private void ClosePopup(Popup popup)
        {
            if (popup == null)
            {
                return;
            }

            if (popup.IsLoaded)
            {
                popup.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        if (popup.IsOpen)
                        {
                            popup.IsOpen = false;
                        }
                    }));
            }
        }

        /// <summary>
        /// Handlers are registered with this instance as recipient; a HostChangedMessage re-reads
        /// the host from user settings through Reset.
        /// </summary>
        private void RegisterMessages()
        {
            Messenger.Default.Register<HostChangedMessage>(this, (msg) => Reset());
            Messenger.Default.Register<ShowCallQueueMessage>(this, (msg) => ShowCallQueue());
            Messenger.Default.Register<HideCallQueueMessage>(this, (msg) => HideCallQueue());
            Messenger.Default.Register<ShowWindowMessage>(this, OnShowWindow);
            Messenger.Default.Register<HideWindowMessage>(this, OnHideWindow);
        }

        /// <summary>
        /// The IsSharedCreated check means hiding never creates the popup just to close it.
        /// </summary>
        private void HideCallQueue()
        {
            var popupShared = GetFactory<Popup>();
            if (popupShared.IsSharedCreated("CallQueuePopup"))
            {
                var popup = popupShared.GetShared("CallQueuePopup");
                ClosePopup(popup);
            }
        }

        /// <summary>
        /// The module state is looked up by the name carried in the message; unlike OnHideWindow,
        /// this does not check IsSharedCreated before calling GetShared for the window.
        /// </summary>
        protected virtual void OnShowWindow(ShowWindowMessage msg)
        {
            var moduleState = ApplicationState.ModuleStates[msg.ModuleState];
            if (moduleState == null)
            {
                return;
            }

            Window window = moduleState.WindowFactory.GetShared(msg.Window);
            WindowHelper.Show(window);
        }

        /// <summary>
        /// Returns quietly when the module state, the created window or the window itself is
        /// missing, and any exception from Hide is dropped.
        /// </summary>
        protected virtual void OnHideWindow(HideWindowMessage msg)
        {
            var moduleState = ApplicationState.ModuleStates[msg.ModuleState];
            if (moduleState == null)
            {
                return;
            }

            if (!moduleState.WindowFactory.IsSharedCreated(msg.Window))
            {
                return;
            }

            var window = moduleState.WindowFactory.GetShared(msg.Window);
            if (window == null)
            {
                return;
            }

            try
            {
                window.Hide();
            }
            catch { }
        }


        /// <summary>
        /// The popup is attached to the account manager window only when that window exists and the
        /// popup has no parent yet, so repeated calls never add it to the panel twice. If the
        /// window's content is not a Panel, the popup is not added, but its z-order and placement
        /// target are still set.
        /// </summary>
        private void ShowCallQueue()
        {
            var popup = GetFactory<Popup>().GetShared("CallQueuePopup");
            if (AccountsModuleState.WindowFactory.IsSharedCreated("AccountManagerView"))
            {
                var accountListWindow = AccountsModuleState.WindowFactory.GetShared("AccountManagerView");
                if (popup.Parent == null)
                {
                    var panel = accountListWindow.Content as Panel;
                    if (panel != null)
                    {
                        panel.Children.Add(popup);
                    }

                    popup.SetValue(Panel.ZIndexProperty, 100);
                    popup.PlacementTarget = accountListWindow;
                }
            }

            // Align to working area again, but put popup slightly out of screen
            Rect workingRect = SystemParameters.WorkArea;
            popup.HorizontalOffset = workingRect.Right - 1;
            popup.VerticalOffset = workingRect.Bottom - 1;
            // Closing and then reopening makes an already open popup apply the new offsets.
            popup.IsOpen = false;
            popup.IsOpen = true;
        }

        private void UpdateWindowInstances()
        {
            RegisterWindows(
                new Dictionary<Type, Func<Window>>
                {
                    {typeof(PreferencesView), () => new PreferencesView()}
                }
                );
        }

        /// <summary>
        /// These accessors return the current singleton instance of each dependent module, so
        /// SetHostUri and ShowCallQueue always reach the live state.
        /// </summary>
        public Portal.Security.Wpf.Caching.ModuleState SecurityModuleState
        {
            get { return Portal.Security.Wpf.Caching.ModuleState.Instance; }
        }

        public Portal.Dashboard.Wpf.Caching.ModuleState DashboardModuleState
        {
            get { return Portal.Dashboard.Wpf.Caching.ModuleState.Instance; }
        }

        public Crm.Core.Wpf.Caching.ModuleState CoreModuleState
        {
            get { return Crm.Core.Wpf.Caching.ModuleState.Instance; }
        }

        public Crm.Notes.Wpf.Caching.ModuleState NotesModuleState
        {
            get { return Crm.Notes.Wpf.Caching.ModuleState.Instance; }
        }

        public Crm.Accounts.Wpf.Caching.ModuleState AccountsModuleState
        {
            get { return Crm.Accounts.Wpf.Caching.ModuleState.Instance; }
        }

        /// <summary>
        /// Each read asks the current repository factory, which returns its one lazily created
        /// client; after SetHostUri the factory is bound to the new host.
        /// </summary>
        public IVoipClient VoipClient
        {
            get { return RepositoryFactory.CreateVoipClient(); }
        }

        public IPackageManagerClient PackageManagerClient
        {
            get { return RepositoryFactory.CreatePackageManagerClient(); }
        }

        /// <summary>
        /// Reads "HostUri" from user settings. A missing value or a malformed URI throws before
        /// SetHostUri runs, and the exception is swallowed, so the host stays as it was.
        /// </summary>
        public void Reset()
        {
            try
            {
                string hostUrl = ApplicationState.UserSettings.SafeGetValue<string>("HostUri");
                var url = new Uri(hostUrl);
                SetHostUri(url);
            }
            catch { }
        }

        /// <summary>
        /// The old VoIP client is disconnected before the factory function is replaced, because
        /// afterwards VoipClient resolves through the new factory. Disconnect errors are ignored
        /// both in its callback and by the catch.
        /// </summary>
        public override void SetHostUri(Uri hostUri)
        {
            try
            {
                var currentRepositoryFactory = VoipClient;
                if (currentRepositoryFactory != null)
                {
                    currentRepositoryFactory.Disconnect(err => { });
                }
            }
            catch { }

            // Keys carry a "PackageManager." prefix because RepositoryFactory keeps only keys with
            // that prefix and strips it; for example "PackageManager.VersionUri" reaches
            // PackageManagerClient as "VersionUri".
            RepositoryFactoryFunc = () => new RepositoryFactory(hostUri, new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
                {
                    {"PackageManager.VersionUri", @"https://local.example/Services/Portal/Dashboard/10/Version.ashx?product=handle"},
                    {"PackageManager.BaseUri", @"https://updates.example"},
                    {"PackageManager.User", @"updates"},
                    {"PackageManager.Password", @"<password>"},
                    {"PackageManager.ShouldKeepLocalRepository", @"true"}
                });
            // Each dependent module receives the same host, so every module talks to the same
            // server.
            SecurityModuleState.SetHostUri(hostUri);
            DashboardModuleState.SetHostUri(hostUri);
            CoreModuleState.SetHostUri(hostUri);
            NotesModuleState.SetHostUri(hostUri);
            AccountsModuleState.SetHostUri(hostUri);

            RegisterPopups();
        }
    }
}
