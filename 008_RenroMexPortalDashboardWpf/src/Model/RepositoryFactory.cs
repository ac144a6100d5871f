/*
 * Gives out the dashboard bootstrapper proxy, building it on the first request and returning that
 * same object on later calls to this factory.
 */
using System;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Portal.Dashboard.Wpf.Model
{
    internal class RepositoryFactory : RepositoryFactoryBase, IRepositoryFactory
    {
        /// <summary>
        /// One proxy per factory, made on first use.
        /// </summary>
        readonly Lazy<IDashboardBootStrapper> lazyDashboardBootStrapper =
            new Lazy<IDashboardBootStrapper>(() => new DashboardBootStrapper());

        public RepositoryFactory()
        {
        }

        public RepositoryFactory(Uri hostUri)
            : base(hostUri)
        {
            // Overwrites the field initializer's Lazy before anything reads it, so the proxy
            // without a host is never built. HostUri is read only when Value is first taken.
            lazyDashboardBootStrapper = new Lazy<IDashboardBootStrapper>(() => new DashboardBootStrapper(HostUri));
        }

        public IDashboardBootStrapper CreateDashboardBootStrapper()
        {
            return lazyDashboardBootStrapper.Value;
        }
    }
}
