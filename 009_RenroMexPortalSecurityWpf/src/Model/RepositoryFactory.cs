/*
 * Supplies the security module's two service proxies through separate Lazy fields, so asking for
 * one never builds the other.
 */
using System;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Portal.Security.Wpf.Model {
   /// <summary>
   /// One proxy of each kind per factory, made on first use; the host-bound ctor points them at
   /// the given host.
   /// </summary>
   internal class RepositoryFactory : RepositoryFactoryBase, IRepositoryFactory {
      readonly Lazy<IAuthenticationManager> lazyAuthenticationManager =
         new Lazy<IAuthenticationManager>( () => new AuthenticationManager() );

      readonly Lazy<IUserSettingsManager> lazyUserSettingsManager =
         new Lazy<IUserSettingsManager>( () => new UserSettingsManagerProxy() );

      public RepositoryFactory() {
      }

      public RepositoryFactory( Uri hostUri )
         : base( hostUri ) {
         // Both initializer Lazies are replaced before any read. The lambdas read HostUri only
         // when Value is first taken, which is after the base constructor has run.
         lazyAuthenticationManager = new Lazy<IAuthenticationManager>( () => new AuthenticationManager( HostUri ) );
         lazyUserSettingsManager = new Lazy<IUserSettingsManager>( () => new UserSettingsManagerProxy( HostUri ) );
      }

      /// <summary>
      /// Lazy built from a bare factory delegate is thread-safe by default, so concurrent first
      /// calls still produce one proxy.
      /// </summary>
      public IAuthenticationManager CreateAuthenticationManager() {
         return lazyAuthenticationManager.Value;
      }

      public IUserSettingsManager CreateUserSettingsManager() {
         return lazyUserSettingsManager.Value;
      }
   }
}
