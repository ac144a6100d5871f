/*
 * Holds one lazily built proxy for each service for this factory's lifetime, and every Create call
 * returns that same instance. The Uri constructor replaces both Lazy fields so the proxies are
 * built with the base's HostUri.
 */
using System;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Crm.Accounts.Wpf.Model
{
	internal class RepositoryFactory : RepositoryFactoryBase, IRepositoryFactory
	{
		/// <summary>
		/// Lazy defaults to thread-safe creation, so concurrent first reads share one proxy.
		/// </summary>
		readonly Lazy<IAccountsBootStrapper> lazyAccountsBootStrapper =
			new Lazy<IAccountsBootStrapper>(() => new AccountsBootStrapper());

		readonly Lazy<IAccountManager> lazyAccountManager =
			new Lazy<IAccountManager>(() => new AccountManager());

		public RepositoryFactory()
		{
		}

		public RepositoryFactory(Uri hostUri)
			: base(hostUri)
		{
			// Readonly fields may be reassigned in a constructor after their initializers have
			// run.
			lazyAccountsBootStrapper = new Lazy<IAccountsBootStrapper>(() => new AccountsBootStrapper(HostUri));
			lazyAccountManager = new Lazy<IAccountManager>(() => new AccountManager(HostUri));
		}

		public IAccountsBootStrapper CreateAccountsBootStrapper()
		{
			return lazyAccountsBootStrapper.Value;
		}

		public IAccountManager CreateAccountManager()
		{
			return lazyAccountManager.Value;
		}
	}
}
