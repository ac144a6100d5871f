using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RenroMex.Crm.Accounts.Wpf.AccountManagerReference;
using RenroMex.Crm.Core.Wpf.ViewModel;
using RenroMex.Crm.Notes.Wpf.ViewModel.Lists;
using GalaSoft.MvvmLight.Command;
using NotesModuleState = RenroMex.Crm.Notes.Wpf.Caching.ModuleState;

namespace RenroMex.Crm.Accounts.Wpf.ViewModel
{
    /// <summary>
    /// The account manager window: the accounts a call matched, and the opened account with its
    /// activity feed and its list of notes, tasks, cases, opportunities, sales calls and follow-ups.
    /// </summary>
    public class AccountManagerViewModel : BaseViewModel
    {
        public AccountManagerViewModel()
        {
            Accounts = new ObservableCollection<Account>();
            OpenCommand = new RelayCommand<Account>(Open);
            // The entity list is the one the notes module registers as its shared view model.
            NotesModuleState.Initialize();
            EntityList = NotesModuleState.Instance.GetSharedViewModel<EntityListViewModel>();
            // Open(account) from anywhere, such as the call popup, lands here, so the opener is
            // registered as soon as this view model exists.
            RegisterOpener<Account>(OpenAccount);
            ResetUserName();
        }

        private string userName;
        public string UserName
        {
            get { return userName; }
            private set { Set(() => UserName, ref userName, value); }
        }

        private ObservableCollection<Account> accounts;
        public ObservableCollection<Account> Accounts
        {
            get { return accounts; }
            private set { Set(() => Accounts, ref accounts, value); }
        }

        private Account selectedAccount;
        public Account SelectedAccount
        {
            get { return selectedAccount; }
            private set { Set(() => SelectedAccount, ref selectedAccount, value); }
        }

        private ActivityCatalogViewModel activityFeed;
        public ActivityCatalogViewModel ActivityFeed
        {
            get { return activityFeed; }
            private set { Set(() => ActivityFeed, ref activityFeed, value); }
        }

        /// <summary>
        /// The opened account's notes, tasks, cases, opportunities, sales calls and follow-ups;
        /// setting its AccountGuid loads them.
        /// </summary>
        public EntityListViewModel EntityList { get; private set; }

        public RelayCommand<Account> OpenCommand { get; private set; }

        /// <summary>
        /// Called once the dashboard start-up data has set the user profile.
        /// </summary>
        public void ResetUserName()
        {
            UserName = UserProfile == null ? null : (UserProfile.FirstName + " " + UserProfile.LastName).Trim();
        }

        /// <summary>
        /// Shows the accounts a call matched in place of the current list.
        /// </summary>
        public void SetAccounts(IList<Account> accounts)
        {
            Accounts = new ObservableCollection<Account>(accounts ?? new List<Account>());
        }

        private void OpenAccount(Account account)
        {
            if (account == null)
                return;

            SelectedAccount = account;
            CloseFeed();
            ActivityFeed = new ActivityCatalogViewModel(account.Id);
            // A change of AccountGuid reloads the list; the same account opened again reloads it
            // too, as its feed is rebuilt.
            if (EntityList.AccountGuid == account.Id)
                EntityList.Refresh();
            else
                EntityList.AccountGuid = account.Id;

            AccountManager.LoadAccountDetails(account.Id, (details, err) =>
            {
                if (err != null)
                    throw err;

                // A reply that arrives after another account was opened is dropped.
                if (details != null && SelectedAccount == account)
                    SelectedAccount = details;
            });
        }

        /// <summary>
        /// The old feed stops listening for refresh and language messages before it is dropped.
        /// </summary>
        private void CloseFeed()
        {
            if (ActivityFeed != null)
                ActivityFeed.Cleanup();
            ActivityFeed = null;
        }

        /// <summary>
        /// Drops the previous session's accounts at sign-in.
        /// </summary>
        public override void Cleanup()
        {
            Accounts = new ObservableCollection<Account>();
            SelectedAccount = null;
            CloseFeed();
            EntityList.AccountGuid = Guid.Empty;
            base.Cleanup();
        }
    }
}
