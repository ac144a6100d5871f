/*
 * Builds the application's context menu and runs its commands. Every item is defined once in a
 * case-insensitive dictionary keyed by action name. AdjustAllowedCommands switches between Login
 * and the Open/Logout pair, depending on whether the user Guid is empty, then rebuilds Items from
 * the enabled entries sorted by DisplayOrder. The commands open windows through the messenger,
 * drive authentication, check for updates or shut the application down. Open, when chosen while
 * not logged in, is remembered in LastCommand, and RepeatLastCommand can run it later; Login
 * clears that memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using RenroMex.Kernel.Security;
using RenroMex.MasterDashboard.Wpf.Messaging;
using RenroMex.Wpf.Infrastructure;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Zalsania.Kernel.Extensions;

namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
    public class ContextMenuViewModel: BaseViewModel
    {
        private List<MenuItemViewModel> items;
        public List<MenuItemViewModel> Items
        {
            get 
            { 
                return items;
            }
            // Set raises a property change, so a bound menu picks up each rebuilt list.
            private set 
            {
                Set(
                    () => Items,
                    ref items,
                    value);
            }
        }

        /// <summary>
        /// Every known item, whether shown or not. Only Login, Open and Logout are toggled, so the
        /// other items keep the IsEnabled value they were created with.
        /// </summary>
        private IDictionary<string, MenuItemViewModel> PossibleMenuItems
        {
            get;
            set;
        }

        public ContextMenuViewModel()
        {

            OpenCommand = new RelayCommand(OpenExecute);
            ExitCommand = new RelayCommand(ExitApplication);
            OpenSettingsCommand = new RelayCommand(OpenSettings);
            ShowLoginCommand = new RelayCommand(ShowLogin);
            LogoutCommand = new RelayCommand(LogoutExecute);
            UpdateCommand = new RelayCommand(UpdateExecute);

            // The case-insensitive comparer lets name lookups match regardless of letter case.
            PossibleMenuItems =
                new Dictionary<string, MenuItemViewModel>(StringComparer.InvariantCultureIgnoreCase)
                    {
                        {
                            "Login",
                            new MenuItemViewModel
                            {
                                Command = ShowLoginCommand,
                                DisplayName = "Login",
                                DisplayOrder = 1
                            }
                        },
                        {
                            "Open",
                            new MenuItemViewModel
                            {
                                Command = OpenCommand,
                                DisplayName = "Open",
                                DisplayOrder = 2
                            }
                        },
                        {
                            "OpenSettings",
                            new MenuItemViewModel
                            {
                                Command = OpenSettingsCommand,
                                DisplayName = "Preferences...",
                                DisplayOrder = 3
                            }
                        },
                        {
                            "Logout",
                            new MenuItemViewModel
                            {
                                Command = LogoutCommand,
                                DisplayName = "Logout",
                                DisplayOrder = 4
                            }
                        }, 
                        {
                            "Update",
                            new MenuItemViewModel
                            {
                                Command = UpdateCommand,
                                DisplayName = "Update",
                                DisplayOrder = 5
                            }
                        }, 
                        {
                            "Exit",
                            new MenuItemViewModel
                            {
                                Command = ExitCommand,
                                DisplayName = "Exit",
                                DisplayOrder = 6
                            }
                        }
                    };

            var profile = UserProfile;
            var userGuid = (profile == null) ? Guid.Empty : profile.Id;
            // The initial menu reflects the current profile, and a null profile gives the
            // logged-out set.
            AdjustAllowedCommands(userGuid);
        }

        public RelayCommand UpdateCommand
        {
            get;
            private set;
        }

        private void UpdateExecute()
        {
            // Update triggers an update check through UpdaterViewModel with the flag set to true.
            UpdaterViewModel
                .CheckForUpdates(true);
        }

        /// <summary>
        /// Example: Guid.Empty disables Logout and Open and enables Login, while a real id does the
        /// reverse. Items then holds Login or Open/Logout together with the untouched items, in
        /// DisplayOrder 1 to 6.
        /// </summary>
        public void AdjustAllowedCommands(Guid userGuid)
        {
            var disableCommands = new List<string>();
            var enableCommands = new List<string>();
            var loggedIn =
                new[]
                {
                    "Logout",
                    "Open"
                };
            var loggedOut =
                new[]
                {
                    "Login"
                };
            if ( userGuid == Guid.Empty )
            {
                disableCommands.AddRange(loggedIn);
                enableCommands.AddRange(loggedOut);
            }
            else
            {
                disableCommands.AddRange(loggedOut);
                enableCommands.AddRange(loggedIn);
            }

            // Names that yield a null lookup result are skipped, so an unknown name leaves the
            // menu unchanged.
            foreach ( var menuItem in 
                from commandName in disableCommands
                select PossibleMenuItems
                    .SafeGetValue(commandName)
                into menuItem
                where menuItem != null
                select menuItem )
            {
                menuItem.IsEnabled = false;
            }
            foreach ( var menuItem in 
                from commandName in enableCommands 
                select PossibleMenuItems
                    .SafeGetValue(commandName)
                into menuItem
                where menuItem != null
                select menuItem )
            {
                menuItem.IsEnabled = true;
            }
            // A new list is assigned each time, so Set sees a changed reference and notifies.
            Items =
                new List<MenuItemViewModel>(
                    PossibleMenuItems
                        .Values
                        .Where(it => it.IsEnabled)
                        .OrderBy(it => it.DisplayOrder));
        }

        private void LogoutExecute()
        {
            // The VoIP listener is stopped, which also hides the call popup, before the
            // authentication logout command runs.
            CallListenerViewModel
                .Stop();
            AuthenticationViewModel
                .LogoutCommand
                .Execute(null);
        }

        public RelayCommand LogoutCommand
        {
            get;
            set;
        }

        public RelayCommand ExitCommand
        {
            get;
            private set;
        }

        public RelayCommand OpenCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// The command to replay through RepeatLastCommand; Open sets it, and Login clears it.
        /// </summary>
        public ICommand LastCommand
        {
            get;
            private set;
        }

        private void OpenExecute()
        {
            // When logged in, Open goes straight to the account window, and LastCommand is left
            // unchanged.
            if ( CheckLoggedIn() )
            {
                MessengerInstance
                    .Send(
                        new ShowWindowMessage(
                            "Accounts", 
                            "AccountManagerView"));
                return;
            }
            // OpenCommand is remembered even when busy, so a later RepeatLastCommand can still
            // open the accounts.
            LastCommand = OpenCommand;
            if ( IsBusy )
            {
                return;
            }
            AuthenticationViewModel.ShowWindow();
        }

        private bool CheckLoggedIn()
        {
            // A busy state counts as not logged in, which makes OpenExecute take the
            // remember-and-login path.
            return (UserProfile != null) && !IsBusy;
        }

        public RelayCommand OpenSettingsCommand
        {
            get;
            private set;
        }

        public RelayCommand ShowLoginCommand
        {
            get;
            private set;
        }

        private void OpenSettings()
        {
            MessengerInstance
                .Send(
                    new ShowWindowMessage(
                        "MasterDashboard",
                        "PreferencesView"));
        }

        private void ExitApplication()
        {
            ((ViewModelBase) IntegrationViewModel)
                .Cleanup();

            // After cleanup of the integration view model, the thread waits 100 ms before Shutdown
            // is called.
            Thread.Sleep(100);

            Application.Current.Shutdown();
        }

        private void ShowLogin()
        {
            // Clearing LastCommand means a login started here replays nothing afterwards.
            LastCommand = null;
            if ( IsBusy )
            {
                return;
            }
            AuthenticationViewModel.ShowWindow();
        }

        public void SetBusy(bool isBusy)
        {
            IsBusy = isBusy;
        }

        public void RepeatLastCommand()
        {
            // The command is copied first, so changes to LastCommand after scheduling do not
            // affect the queued action.
            var actualLastCommand = LastCommand;
            if ( actualLastCommand == null ) return;

            // The call is routed through DelayUntil on the UI dispatcher with a condition that is
            // always true. LastCommand is not cleared, so calling this twice repeats the command
            // twice.
            DispatcherHelper
                .DelayUntil(
                    DispatcherHelper.UiDispatcher,
                    () =>
                    {
                        actualLastCommand.Execute(null);
                    },
                    () => true);
        }
    }
}
