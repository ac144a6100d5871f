using RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference;

namespace RenroMex.Crm.Accounts.Wpf.ViewModel
{
    public class AccountsBootStrapperViewModel : BaseViewModel
    {
        private StartUpData startUpData;
        public StartUpData StartUpData
        {
            get { return startUpData; }
            set { Set(() => StartUpData, ref startUpData, value); }
        }

        /// <summary>
        /// Loads the qualifier metadata; the sign-in counts the Accounts part as loaded when
        /// StartUpData changes.
        /// </summary>
        public void LoadStartupData()
        {
            AccountsBootStrapper.GetStartupData((res, err) =>
            {
                if (err != null)
                {
                    // Cleared before rethrowing, as the core start-up data is.
                    StartUpData = null;
                    throw err;
                }

                StartUpData = res;
            });
        }
    }
}
