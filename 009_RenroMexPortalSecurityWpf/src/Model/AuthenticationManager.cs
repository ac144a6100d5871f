using System;
using RenroMex.Portal.Security.Wpf.AuthenticationServiceReference;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Portal.Security.Wpf.Model {
   /// <summary>
   /// Calls the authentication service. Each call closes its queue task before the callback runs,
   /// and a null callback is allowed.
   /// </summary>
   public class AuthenticationManager :
      ServiceProxyBase<MyAuthenticationService, MyAuthenticationServiceClient>, IAuthenticationManager {
      private const string EndpointName = "BasicHttpBinding_MyAuthenticationService";

      public AuthenticationManager() : base( EndpointName ) {
      }

      public AuthenticationManager( Uri hostUri ) : base( EndpointName, hostUri ) {
      }

      /// <summary>
      /// The client remembers credentials itself ("keep me logged in") and keeps the session alive
      /// by pinging, so the service session is always asked for as not persistent.
      /// </summary>
      public void Login( string userName, string password, Action<Guid?, Exception> callback ) {
         AddNewTask( ( client, taskId ) => {
            client.LoginCompleted += ( s, ea ) => {
               CompleteTask( taskId );
               if( callback != null )
                  callback( ea.Error != null || ea.Cancelled ? null : ea.Result, ea.Error );
            };
            client.LoginAsync( userName, password, false );
         } );
      }

      public void Logout( Action<Exception> callback ) {
         AddNewTask( ( client, taskId ) => {
            client.LogoutCompleted += ( s, ea ) => {
               CompleteTask( taskId );
               if( callback != null )
                  callback( ea.Error );
            };
            client.LogoutAsync();
         } );
      }

      public void Ping( Action<Exception> callback ) {
         AddNewTask( ( client, taskId ) => {
            client.PingCompleted += ( s, ea ) => {
               CompleteTask( taskId );
               if( callback != null )
                  callback( ea.Error );
            };
            client.PingAsync();
         } );
      }
   }
}
