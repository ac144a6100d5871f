/*
 * Gives view models shared module state: every construction calls the module-state initializer,
 * and the protected properties read both managers from the single ModuleState instance.
 */
using RenroMex.Portal.Security.Wpf.Caching;
using RenroMex.Portal.Security.Wpf.Model;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Portal.Security.Wpf.ViewModel
{
    public class BaseViewModel : RenroMex.Wpf.Infrastructure.Mvvm.BaseViewModel
    {
        public BaseViewModel() 
        {
            // Runs in each constructor, so it comes before any property below is read on this
            // object.
            ModuleStateBase<ModuleState, IRepositoryFactory>.Initialize();
        }
        
        protected IAuthenticationManager AuthenticationManager
        {
            get { return ModuleState.AuthenticationManager; }
        }

        protected IUserSettingsManager UserSettingsManager
        {
            get { return ModuleState.UserSettingsManager; }
        }

        protected ModuleState ModuleState
        {
            get { return ModuleStateBase<ModuleState>.Instance; }
        }
    }
}
