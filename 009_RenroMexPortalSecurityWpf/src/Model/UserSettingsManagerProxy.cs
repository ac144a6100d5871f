/*
 * Wraps the user-settings service's two lookups as queued tasks. Each task body subscribes to the
 * client's completed event and then starts the async request. The handler closes the task and then
 * passes the data, or null on an error or cancel, to the callback along with the error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RenroMex.Portal.Security.Wpf.UserSettingsManager;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Portal.Security.Wpf.Model {
    /// <summary>
    /// Calls the user settings service. Not named UserSettingsManager: the service-reference
    /// namespace of that name would hide it outside this namespace.
    /// </summary>
    public class UserSettingsManagerProxy :
        ServiceProxyBase<UserSettingsManager.UserSettingsManager, UserSettingsManagerClient>, IUserSettingsManager {
        private const string EndpointName = "BasicHttpBinding_UserSettingsManager";

        public UserSettingsManagerProxy() : base( EndpointName ) {
        }

        public UserSettingsManagerProxy( Uri hostUri ) : base( EndpointName, hostUri ) {
        }

        /// <summary>
        /// The generated client's Result is a Dictionary&lt;string, string&gt;, which is passed on
        /// as IDictionary.
        /// </summary>
        public void FindSettings( Guid userGuid, Action<IDictionary<string, string>, Exception> callback ) {
            AddNewTask( ( client, taskId ) => {
                client.FindSettingsCompleted += ( s, ea ) => {
                    CompleteTask( taskId );
                    if( callback != null )
                        callback( ea.Error != null || ea.Cancelled ? null : ea.Result, ea.Error );
                };
                client.FindSettingsAsync( userGuid );
            } );
        }

        public void FindSettingsByName( IEnumerable<string> settingNames, Action<IDictionary<Guid, Dictionary<string, string>>, Exception> callback ) {
            AddNewTask( ( client, taskId ) => {
                client.FindSettingsByNameCompleted += ( s, ea ) => {
                    CompleteTask( taskId );
                    if( callback != null )
                        callback( ea.Error != null || ea.Cancelled ? null : ea.Result, ea.Error );
                };
                // The generated client takes an ObservableCollection, so the names are copied into
                // one. A null settingNames throws here, inside the task body.
                client.FindSettingsByNameAsync( new ObservableCollection<string>( settingNames ) );
            } );
        }
    }
}
