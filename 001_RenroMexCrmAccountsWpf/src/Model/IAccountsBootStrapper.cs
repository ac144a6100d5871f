/*
 * Fetches start-up data through a callback that receives the data and an Exception.
 */
using System;

using RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference;

namespace RenroMex.Crm.Accounts.Wpf.Model
{
    public interface IAccountsBootStrapper
    {
        void GetStartupData(Action<StartUpData, Exception> callback);
    }
}
