/*
 * Base for the dashboard view models: each construction calls Initialize on the shared ModuleState
 * instance, and derived classes get the bootstrapper from that shared instance instead of creating
 * their own.
 */
using RenroMex.Wpf.Infrastructure.Mvvm;
using RenroMex.Portal.Dashboard.Wpf.Caching;
using RenroMex.Portal.Dashboard.Wpf.Model;

namespace RenroMex.Portal.Dashboard.Wpf.ViewModel
{
    public class BaseViewModel : RenroMex.Wpf.Infrastructure.Mvvm.BaseViewModel
    {
        public BaseViewModel()
        {
            ModuleState.Initialize();
        }
        private static ModuleState ModuleState
        {
            get { return ModuleState.Instance; }
        }


        protected IDashboardBootStrapper DashboardBootStrapper
        {
            get
            {
                return ModuleState.DashboardBootStrapper;
            }
        }
    }
}
