using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using RenroMex.Crm.Accounts.Wpf.Model;
using RenroMex.Crm.Accounts.Wpf.ViewModel;
using RenroMex.Crm.Accounts.Wpf.Views;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Crm.Accounts.Wpf.Caching
{
	/// <summary>
	/// Registers this class as the module state for the "Accounts" module.
	/// </summary>
	[ExportModuleState("Accounts")]
	public class ModuleState : ModuleStateBase<ModuleState, IRepositoryFactory>
	{
		public ModuleState()
			: base(() => new RepositoryFactory())
		{
			RegisterViewModels(
				new Dictionary<Type, Func<INotifyPropertyChanged>>
				{
					{ typeof(AccountsBootStrapperViewModel), () => new AccountsBootStrapperViewModel() },
					{ typeof(AccountManagerViewModel), () => new AccountManagerViewModel() }
				});

			// The shared window shows the shared view model, so what the call popup sets on it is
			// what the window shows.
			RegisterWindows(
				new Dictionary<Type, Func<Window>>
				{
					{ typeof(AccountManagerView), () => new AccountManagerView { DataContext = GetSharedViewModel<AccountManagerViewModel>() } }
				});
		}

		public IAccountsBootStrapper AccountsBootStrapper
		{
			get { return RepositoryFactory.CreateAccountsBootStrapper(); }
		}

		public IAccountManager AccountManager
		{
			get { return RepositoryFactory.CreateAccountManager(); }
		}

		/// <summary>
		/// Only the factory delegate is replaced here; proxies that use the new address come from
		/// the factory built after this call.
		/// </summary>
		public override void SetHostUri(Uri hostUri)
		{
			RepositoryFactoryFunc = () => new RepositoryFactory(hostUri);
		}
	}
}
