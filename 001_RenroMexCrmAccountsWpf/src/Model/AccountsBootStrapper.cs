using System;
using RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Crm.Accounts.Wpf.Model
{
	/// <summary>
	/// The contract is named in full: inside this class the bare name would mean the class itself.
	/// </summary>
	public class AccountsBootStrapper :
		ServiceProxyBase<AccountsBootStrapperReference.AccountsBootStrapper, AccountsBootStrapperClient>, IAccountsBootStrapper
	{
		public AccountsBootStrapper() : base("BasicHttpBinding_AccountsBootStrapper")
		{
		}

		public AccountsBootStrapper(Uri hostUri) : base("BasicHttpBinding_AccountsBootStrapper", hostUri)
		{
		}

		public void GetStartupData(Action<StartUpData, Exception> callback)
		{
			// The handler is attached before the call is started, so the result is not missed.
			AddNewTask((client, taskId) =>
				{
					client.GetStartUpDataCompleted += (s, ea) =>
						{
							CompleteTask(taskId);
							// Result throws on a failed or cancelled call, so only a good call reads it.
							if(callback != null)
								callback(ea.Cancelled || ea.Error != null ? null : ea.Result, ea.Error);
						};
					client.GetStartUpDataAsync();
				});
		}
	}
}
