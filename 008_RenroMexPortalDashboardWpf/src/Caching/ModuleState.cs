using System;
using System.Collections.Generic;
using System.ComponentModel;
using RenroMex.Portal.Dashboard.Wpf.Model;
using RenroMex.Portal.Dashboard.Wpf.ViewModel;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Portal.Dashboard.Wpf.Caching
{
    /// <summary>
    /// Registers this class as the module state for the "Dashboard" module.
    /// </summary>
    [ExportModuleState("Dashboard")]
    public class ModuleState : ModuleStateBase<ModuleState, IRepositoryFactory>
    {
        public ModuleState()
            : base(() => new RepositoryFactory())
        {
            RegisterViewModels(
                new Dictionary<Type, Func<INotifyPropertyChanged>>
                {
                    { typeof(BootStrapperViewModel), () => new BootStrapperViewModel() }
                });
        }

        public IDashboardBootStrapper DashboardBootStrapper
        {
            // A given factory returns the same proxy on every read.
            get { return RepositoryFactory.CreateDashboardBootStrapper(); }
        }

        /// <summary>
        /// Only the factory delegate is replaced; proxies made after this call use the new host.
        /// </summary>
        public override void SetHostUri(Uri hostUri)
        {
            RepositoryFactoryFunc = () => new RepositoryFactory(hostUri);
        }
    }
}
