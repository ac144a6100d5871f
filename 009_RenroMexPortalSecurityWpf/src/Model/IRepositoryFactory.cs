/*
 * Creates the authentication and user-settings managers that the view models call.
 */
namespace RenroMex.Portal.Security.Wpf.Model {
   public interface IRepositoryFactory {
      IAuthenticationManager CreateAuthenticationManager();
      IUserSettingsManager CreateUserSettingsManager();
   }
}
