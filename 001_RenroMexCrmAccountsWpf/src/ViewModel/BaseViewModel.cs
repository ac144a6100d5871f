using RenroMex.Crm.Accounts.Wpf.Caching;
using RenroMex.Crm.Accounts.Wpf.Model;

namespace RenroMex.Crm.Accounts.Wpf.ViewModel
{
    public class BaseViewModel : RenroMex.Wpf.Infrastructure.Mvvm.BaseViewModel
    {
        /// <summary>
        /// Every view model construction initializes the Accounts module state, so the services
        /// below are read from a registered state.
        /// </summary>
        public BaseViewModel()
        {
            ModuleState.Initialize();
        }

        private static ModuleState ModuleState
        {
            get { return ModuleState.Instance; }
        }

        protected IAccountsBootStrapper AccountsBootStrapper
        {
            get { return ModuleState.AccountsBootStrapper; }
        }

        protected IAccountManager AccountManager
        {
            get { return ModuleState.AccountManager; }
        }
    }
}
