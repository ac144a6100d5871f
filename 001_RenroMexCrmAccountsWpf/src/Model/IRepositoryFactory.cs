/*
 * Creates the bootstrapper and account manager objects the model layer calls.
 */
namespace RenroMex.Crm.Accounts.Wpf.Model
{
    public interface IRepositoryFactory
    {
        IAccountsBootStrapper CreateAccountsBootStrapper();
        IAccountManager CreateAccountManager();
    }
}
