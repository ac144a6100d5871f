/*
 * Coordinates the data load after login and assembles the shared application state. A login
 * subscribes to change notifications from five module view models, marks the context menu busy and
 * starts every load. Each handler adds a part name to a shared collection once its data arrives,
 * and each then checks whether all six required names are present. When they are, user settings
 * are merged, the user list is built and saved, core lookup lists are registered, and the menu
 * leaves its busy state. Logout detaches the handlers and clears both the part collection and the
 * application state.
 */
namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
    using RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference;
    using RenroMex.Crm.Accounts.Wpf.ViewModel;
    using RenroMex.Crm.Core.Wpf.CoreBootStrapperReference;
    using RenroMex.Crm.Core.Wpf.ViewModel;
    using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
    using RenroMex.Crm.Notes.Wpf.ViewModel;
    using RenroMex.Kernel.Permissions;
    using RenroMex.Portal.Dashboard.Wpf.BootStrapperReference;
    using RenroMex.Portal.Dashboard.Wpf.ViewModel;
    using RenroMex.Portal.Security.Wpf.ViewModel;
    using RenroMex.Wpf.Infrastructure.Extensions;
    using RenroMex.Wpf.Infrastructure.Messaging;
    using Microsoft.Win32;
    using Zalsania.Kernel.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.ServiceModel;


    public class IntegrationViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the names of startup parts that have reported so far. Duplicates may be added;
        /// AreStartupPartsLoaded only tests presence, so a repeated notification does no harm.
        /// </summary>
        private readonly SynchronizedCollection<string> loadedStartupParts = new SynchronizedCollection<string>();
        /// <summary>
        /// Serialises clearing the part names with the subscribe-and-load sequence in OnLoggedIn.
        /// </summary>
        private readonly object lockObject = new object();

        /// <summary>
        /// Login and logout arrive as messenger messages rather than direct calls.
        /// </summary>
        public IntegrationViewModel()
        {
            MessengerInstance.Register<LoginMessage>(this, OnLoggedIn);
            MessengerInstance.Register<LogoutMessage>(this, OnLoggedOut);
        }

        public void TryAutoLogin()
        {
            AuthenticationViewModel.AutoLoginCommand.Execute(null);
        }

        /// <summary>
        /// Only a change to StartUpData counts; any other property change is ignored.
        /// </summary>
        private void OnAccountsStartUpDataChanged(object sender, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName != "StartUpData")
            {
                return;
            }

            loadedStartupParts.Add("Accounts");
            CheckStartUpPartsLoaded();
        }

        private void OnNotesStartUpDataChanged(object sender, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName != "StartUpData")
            {
                return;
            }

            var notesViewModel = NotesModuleState.GetSharedViewModel<NotesBootStrapperViewModel>();

            // A change back to null does not count as loaded, so only real Notes data adds its
            // part.
            if (notesViewModel.StartUpData == null)
            {
                return;
            }

            loadedStartupParts.Add("Notes");
            CheckStartUpPartsLoaded();
        }

        private void OnCoreStartUpDataChanged(object sender, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName != "StartUpData")
            {
                return;
            }

            loadedStartupParts.Add("Core");
            CheckStartUpPartsLoaded();
        }

        /// <summary>
        /// The security view model supplies two separate parts, one per property; any other
        /// property returns without checking completion.
        /// </summary>
        private void OnSecurityUserSettingsPropertyChanged(object s, PropertyChangedEventArgs ea)
        {
            switch (ea.PropertyName)
            {
                case "CurrentUserSettings":
                    loadedStartupParts.Add("UserSettings");
                    break;
                case "SettingsForAllUsers":
                    loadedStartupParts.Add("SettingsForAll");
                    break;
                default:
                    return;
            }

            CheckStartUpPartsLoaded();
        }

        private void OnDashboardStartUpDataPropertyChanged(object s, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName != "StartUpData")
            {
                return;
            }

            var dashboardBootStrapperViewModel = DashboardModuleState.GetSharedViewModel<BootStrapperViewModel>();

            // As with Notes, a null StartUpData is not treated as loaded.
            if (dashboardBootStrapperViewModel.StartUpData == null)
            {
                return;
            }

            // The part is recorded before permissions are configured, so it still counts when that
            // configuration throws.
            loadedStartupParts.Add("Dashboard");
            IList<string> editTrackedSettingNames;

            // ResetVoipEditPermissions runs after ConfigurePermissions, so the VoIP-specific
            // permissions are added on top of the dashboard's set. If any of the three steps
            // throws, an empty name list is used, and LoadSettingsByNames then loads nothing.
            try
            {
                ApplicationState.ConfigurePermissions
                    (dashboardBootStrapperViewModel.StartUpData.Permissions);
                ResetVoipEditPermissions();
                editTrackedSettingNames = ApplicationState.GetSettingNamesUsedForAllUsers();

            }
            catch
            {
                editTrackedSettingNames = new List<string>();
            }

            ApplicationState.UserProfile =
                dashboardBootStrapperViewModel.StartUpData.UserProfile;
            ApplicationState.SetContent
                (dashboardBootStrapperViewModel.StartUpData.ContentProvider);
            ApplicationState.Settings =
                dashboardBootStrapperViewModel.StartUpData.Settings;
            // A positive value means the client clock is ahead; for example, a client at 10:00:05
            // and a server at 10:00:00 give +5 seconds.
            ApplicationState.ClientMinusServerTimeOffset = DateTime.Now -
                dashboardBootStrapperViewModel.StartUpData.CurrentServerTime;
            ApplicationState.AddressInternationalizer = new Kernel.Account.AddressInternationalizer(
                dashboardBootStrapperViewModel.StartUpData.Countries,
                dashboardBootStrapperViewModel.StartUpData.States);
            UserSettingsViewModel.LoadSettingsByNames(editTrackedSettingNames);
            AccountManagerViewModel.ResetUserName();
            // Completion is checked only after ApplicationState has been filled from the dashboard
            // data.
            CheckStartUpPartsLoaded();
        }

        private void CheckStartUpPartsLoaded()
        {
            if (AreStartupPartsLoaded())
            {
                OnStartupPartsLoaded();
            }
        }

        /// <summary>
        /// Subtracts the names present from the six required ones. For example, with everything but
        /// Notes loaded, Except yields Notes, Any is true, and the result is false.
        /// </summary>
        private bool AreStartupPartsLoaded()
        {
            return !new[] {
                "Dashboard", "UserSettings", "SettingsForAll", "Core", "Accounts", "Notes"
            }.Except(loadedStartupParts).Any();
        }

        private void OnStartupPartsLoaded()
        {
            // Clears the collection first, so a later notification counts toward a new set of six
            // and cannot trigger this method again on its own.
            ClearStartupParts();
            var core = CoreModuleState.GetSharedViewModel<CoreBootStrapperViewModel>();
            var security = SecurityModuleState.GetSharedViewModel<UserSettingsViewModel>();
            // Union keeps the first of duplicate pairs; for a key present in both, ignoring case,
            // the user's value overrides the core default.
            UserProfile.Settings = (core.StartUpData.Settings ?? new Dictionary<string, string>())
                .Union(security.CurrentUserSettings ?? new Dictionary<string, string>())
                    .ToDictionary(StringComparer.InvariantCultureIgnoreCase);
            // Unless the current user has this fixed admin id, the admin entry in the copied list
            // is marked inactive.
            var adminGuid = Guid.Parse("10000000-0000-0000-0000-000000000000");
            // The admin flag and the settings below are applied to the result of DeepClone, not
            // directly to core.StartUpData.Users.
            var users = core.StartUpData.Users.DeepClone();

            if (UserProfile.Id != adminGuid)
            {
                var admin = users.FirstOrDefault(it => it.Id == adminGuid);

                if (admin != null)
                {
                    admin.IsActive = false;
                }
            }

            foreach (var user in users)
            {
                // Concat keeps duplicates; for a key present both on the user and in the shared
                // settings, the shared value is kept.
                user.Settings = (user.Settings ?? new Dictionary<string, string>())
                    .Concat(security.SettingsForAllUsers
                        .SafeGetValue(user.Id) ??
                            new Dictionary<string, string>())
                    .ToDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            // The users are saved only after their settings have been merged.
            ApplicationState.SaveUsers(users);

            // Core lookup lists are registered under fixed keys, one per list.
            ApplicationState.AddList("RenroMex.Crm.Core.BusinessSystems", core.StartUpData.BusinessSystems);
            ApplicationState.AddList("RenroMex.Crm.Core.Entities", core.StartUpData.Entities);
            ApplicationState.AddList("RenroMex.Crm.Core.EventTypes", core.StartUpData.EventTypes);
            ApplicationState.AddList("RenroMex.Crm.Core.RelationshipTypes", core.StartUpData.RelationshipTypes);
            // Ends the busy state set in OnLoggedIn, then repeats the menu's last command.
            ContextMenuViewModel.SetBusy(false);
            ContextMenuViewModel.RepeatLastCommand();
        }

        /// <summary>
        /// Clears under the same lock that OnLoggedIn holds while subscribing and starting loads.
        /// </summary>
        private void ClearStartupParts()
        {
            lock (lockObject)
            {
                loadedStartupParts.Clear();
            }
        }

        /// <summary>
        /// Passing Guid.Empty restricts the menu to the commands allowed with no user. All five
        /// startup handlers are detached, so late responses after logout add no parts.
        /// </summary>
        private void OnLoggedOut(LogoutMessage msg)
        {
            ContextMenuViewModel.AdjustAllowedCommands(Guid.Empty);
            ContextMenuViewModel.SetBusy(false);
            UserSettingsViewModel.PropertyChanged -= OnSecurityUserSettingsPropertyChanged;
            DashboardBootStrapperViewModel.PropertyChanged -= OnDashboardStartUpDataPropertyChanged;
            CoreBootStrapperViewModel.PropertyChanged -= OnCoreStartUpDataChanged;
            NotesBootStrapperViewModel.PropertyChanged -= OnNotesStartUpDataChanged;
            AccountsBootStrapperViewModel.PropertyChanged -= OnAccountsStartUpDataChanged;
            ClearStartupParts();
            ApplicationState.Clear();
        }

        /// <summary>
        /// Allowed commands are adjusted even for an empty user id, and the method then returns
        /// before any loading starts.
        /// </summary>
        private void OnLoggedIn(LoginMessage msg)
        {
            var userGuid = msg.UserGuid;
            ContextMenuViewModel.AdjustAllowedCommands(userGuid);

            if (userGuid == Guid.Empty)
            {
                return;
            }

            // Removes any parts left from an earlier session before new ones can report.
            ClearStartupParts();

            lock (lockObject)
            {
                // Removing a handler that is not attached has no effect, so removing each one
                // before adding it keeps repeated logins from attaching it twice.
                UserSettingsViewModel.PropertyChanged -= OnSecurityUserSettingsPropertyChanged;
                DashboardBootStrapperViewModel.PropertyChanged -= OnDashboardStartUpDataPropertyChanged;
                CoreBootStrapperViewModel.PropertyChanged -= OnCoreStartUpDataChanged;
                NotesBootStrapperViewModel.PropertyChanged -= OnNotesStartUpDataChanged;
                AccountsBootStrapperViewModel.PropertyChanged -= OnAccountsStartUpDataChanged;
                UserSettingsViewModel.PropertyChanged += OnSecurityUserSettingsPropertyChanged;
                DashboardBootStrapperViewModel.PropertyChanged += OnDashboardStartUpDataPropertyChanged;
                CoreBootStrapperViewModel.PropertyChanged += OnCoreStartUpDataChanged;
                NotesBootStrapperViewModel.PropertyChanged += OnNotesStartUpDataChanged;
                AccountsBootStrapperViewModel.PropertyChanged += OnAccountsStartUpDataChanged;
                SystemEvents.PowerModeChanged -= OnPowerModeChanged;
                SystemEvents.PowerModeChanged += OnPowerModeChanged;
                // Handlers are attached and the menu is marked busy before any load starts, so an
                // early response is not missed.
                ContextMenuViewModel.SetBusy(true);
                UserSettingsViewModel.LoadSettingsByUserGuid(userGuid);
                DashboardBootStrapperViewModel.LoadStartupData();
                CoreBootStrapperViewModel.LoadStartupData(userGuid);
                NotesBootStrapperViewModel.LoadStartupData();
                AccountsBootStrapperViewModel.LoadStartupData();
                AccountManagerViewModel.Cleanup();

                // Starts the call listener for the user who logged in.
                CallListenerViewModel.Start(userGuid);
            }
        }

        /// <summary>
        /// Restarts the call listener for the current user on every power-mode change; with no
        /// profile loaded, nothing happens.
        /// </summary>
        private void OnPowerModeChanged(object s, EventArgs ea)
        {
            if (UserProfile == null)
            {
                return;
            }

            var userGuid = UserProfile.Id;
            CallListenerViewModel.Stop();
            CallListenerViewModel.Start(userGuid);
        }

        /// <summary>
        /// Detaches the power-mode handler and stops the call listener.
        /// </summary>
        public override void Cleanup()
        {
            SystemEvents.PowerModeChanged -= OnPowerModeChanged;
            CallListenerViewModel.Stop();
        }

        /// <summary>
        /// Adds the entity create permissions first, then the account edit permissions.
        /// </summary>
        private void ResetVoipEditPermissions()
        {
            ResetEntityEditPermissions();
            ResetAccountEditPermissions();
        }

        /// <summary>
        /// Maps each account edit permission to a setting with a .Voip suffix; e.g. Address gives
        /// RenroMex.Crm.Accounts.ExistingAccount.Address.CanModify.Voip.
        /// </summary>
        private void ResetAccountEditPermissions()
        {
            var accountDetailNames = new[]
            {
                "Address", "Contact", "Equipment", "MarketSegment", "RecordManager"
            };
            // Formatting the outer template keeps the inner {0} placeholder, giving a per-detail
            // template ending in .CanModify.Voip.
            var settingExistingAccountTemplateVoip = "{0}.Voip".FormatWith(
                "RenroMex.Crm.Accounts.ExistingAccount.{0}.CanModify");
            var settingNewProspectTemplateVoip = "{0}.Voip".FormatWith(
                "RenroMex.Crm.Accounts.NewProspect.{0}.CanModify");
            // Gives one permission per detail name, each with its name and its .Voip setting built
            // from the same detail.
            var existingAccounts = accountDetailNames.Select(accountDetail =>
                new NamedPermission
                {
                    Name = "RenroMex.Crm.Accounts.ExistingAccount.{0}.CanModify".FormatWith(accountDetail),
                    Permission = new BooleanStrictPermission(
                        settingExistingAccountTemplateVoip.FormatWith(accountDetail))
                })
                .Cast<INamedPermission>().ToList();
            var newAccounts = accountDetailNames.Select(accountDetail =>
                new NamedPermission
                {
                    Name = "RenroMex.Crm.Accounts.NewProspect.{0}.CanModify".FormatWith(accountDetail),
                    Permission = new BooleanStrictPermission(
                        settingNewProspectTemplateVoip.FormatWith(accountDetail))
                })
                .Cast<INamedPermission>().ToList();

            // Passes the existing-account and new-prospect permissions to AddPermissions together.
            AddPermissions(existingAccounts.Union(newAccounts));

            var otherAccountSettings = new[]
            {
                "RenroMex.Crm.Accounts.NewProspect.CanMerge",
                "RenroMex.Crm.Accounts.Equipment.Equip.CanEdit"
            };

            // These settings need no placeholder; .Voip is appended directly, so CanMerge becomes
            // RenroMex.Crm.Accounts.NewProspect.CanMerge.Voip.
            var otherAccounts = otherAccountSettings.Select(setting =>
                new NamedPermission
                {
                    Name = setting,
                    Permission = new BooleanStrictPermission(
                        "{0}.Voip".FormatWith(setting))
                })
            .Cast<INamedPermission>().ToList();

            AddPermissions(otherAccounts);
        }

        /// <summary>
        /// Same pattern for create permissions; e.g. Note uses setting
        /// RenroMex.Crm.Entity.Note.CanCreate.Voip.
        /// </summary>
        private void ResetEntityEditPermissions()
        {
            // The entity names whose create permission gets a VoIP setting.
            var entityNames = new[]
            {
                "Alert", "Case", "Note", "Opportunity", "SalesCall",
                "Task", "Contact", "Budget", "CropMix"
            };
            var settingTemplateVoip = "{0}.Voip".FormatWith(
                "RenroMex.Crm.Entity.{0}.CanCreate");
            // Adds one permission per entity name, named by the entity's CanCreate setting and
            // backed by the matching .Voip setting.
            AddPermissions(entityNames.Select(entity =>
                new NamedPermission
                {
                    Name = "RenroMex.Crm.Entity.{0}.CanCreate".FormatWith(entity),
                    Permission = new BooleanStrictPermission(
                        settingTemplateVoip.FormatWith(entity))
                })
                .Cast<INamedPermission>().ToList());
        }
    }
}
