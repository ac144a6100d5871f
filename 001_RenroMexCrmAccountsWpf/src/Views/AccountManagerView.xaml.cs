namespace RenroMex.Crm.Accounts.Wpf.Views
{
    /// <summary>
    /// The Accounts module's shared window; its DataContext is the shared AccountManagerViewModel.
    /// </summary>
    public partial class AccountManagerView
    {
        public AccountManagerView()
        {
            InitializeComponent();
        }
    }
}
