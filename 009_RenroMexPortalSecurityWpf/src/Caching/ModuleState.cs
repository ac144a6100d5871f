using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using RenroMex.Portal.Security.Wpf.Model;
using RenroMex.Portal.Security.Wpf.ViewModel;
using RenroMex.Portal.Security.Wpf.Views;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Portal.Security.Wpf.Caching {
   /// <summary>
   /// Registers this class as the module state for the "Security" module: login, logout and user
   /// settings, and the shared login window.
   /// </summary>
   [ExportModuleState( "Security" )]
   public class ModuleState : ModuleStateBase<ModuleState, IRepositoryFactory> {
      public ModuleState()
         : base( () => new RepositoryFactory() ) {
         RegisterViewModels(
            new Dictionary<Type, Func<INotifyPropertyChanged>> {
               { typeof( AuthenticationViewModel ), () => new AuthenticationViewModel() },
               { typeof( UserSettingsViewModel ), () => new UserSettingsViewModel() }
            } );

         // The login window binds to the shared AuthenticationViewModel, so what it sets there is
         // what the rest of the program sees.
         RegisterWindows(
            new Dictionary<Type, Func<Window>> {
               { typeof( LoginView ), () => new LoginView { DataContext = GetSharedViewModel<AuthenticationViewModel>() } }
            } );
      }

      public IAuthenticationManager AuthenticationManager {
         // A given factory returns the same proxy on every read.
         get { return RepositoryFactory.CreateAuthenticationManager(); }
      }

      public IUserSettingsManager UserSettingsManager {
         get { return RepositoryFactory.CreateUserSettingsManager(); }
      }

      /// <summary>
      /// Only the factory delegate is replaced; proxies made after this call use the new host.
      /// </summary>
      public override void SetHostUri( Uri hostUri ) {
         RepositoryFactoryFunc = () => new RepositoryFactory( hostUri );
      }
   }
}
