/*
 * Callback-based authentication operations; Login reports a user guid or an exception.
 */
using System;

namespace RenroMex.Portal.Security.Wpf.Model {
   public interface IAuthenticationManager {
      void Login( string userName, string password, Action<Guid?, Exception> callback );
      void Logout( Action<Exception> callback );
      void Ping( Action<Exception> callback );
   }
}
