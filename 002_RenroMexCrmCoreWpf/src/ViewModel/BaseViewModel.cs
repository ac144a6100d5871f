using RenroMex.Crm.Core.Wpf.Caching;
using RenroMex.Crm.Core.Wpf.Model;

namespace RenroMex.Crm.Core.Wpf.ViewModel
{
    public class BaseViewModel : RenroMex.Wpf.Infrastructure.Mvvm.BaseViewModel
    {
        /// <summary>
        /// Every view model construction initializes the Core module state, so the services below
        /// are read from a registered state.
        /// </summary>
        public BaseViewModel()
        {
            ModuleState.Initialize();
        }

        private static ModuleState ModuleState
        {
            get { return ModuleState.Instance; }
        }

        protected ICoreBootStrapper CoreBootStrapper
        {
            get { return ModuleState.CoreBootStrapper; }
        }

        protected IActivityCatalog ActivityCatalog
        {
            get { return ModuleState.ActivityCatalog; }
        }
    }
}
