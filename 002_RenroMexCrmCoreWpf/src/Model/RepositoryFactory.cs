/*
 * Hands out one proxy per service for each factory, built on first request. With a host URI, both
 * proxies target that host; otherwise they use the default endpoint configuration.
 */
using System;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Crm.Core.Wpf.Model
{
	internal class RepositoryFactory : RepositoryFactoryBase, IRepositoryFactory
	{
		readonly Lazy<ICoreBootStrapper> lazyCoreBootStrapper =
			new Lazy<ICoreBootStrapper>(() => new CoreBootStrapper());

		readonly Lazy<IActivityCatalog> lazyActivityCatalog =
			new Lazy<IActivityCatalog>(() => new ActivityCatalog());

		public RepositoryFactory()
		{
		}

		public RepositoryFactory(Uri hostUri)
			: base(hostUri)
		{
			// This replaces the field initializers' lazies before any Value is read, so URI-less
			// proxies are never built for this instance.
			lazyCoreBootStrapper = new Lazy<ICoreBootStrapper>(() => new CoreBootStrapper(HostUri));
			lazyActivityCatalog = new Lazy<IActivityCatalog>(() => new ActivityCatalog(HostUri));
		}

		public ICoreBootStrapper CreateCoreBootStrapper()
		{
			return lazyCoreBootStrapper.Value;
		}

		public IActivityCatalog CreateActivityCatalog()
		{
			return lazyActivityCatalog.Value;
		}
	}
}
