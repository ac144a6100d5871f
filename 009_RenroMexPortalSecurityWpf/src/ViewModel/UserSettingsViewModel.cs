/*
 * Loads settings through UserSettingsManager into two bindable properties: one user's key-value
 * settings by guid, and chosen settings across all users keyed by user guid.
 */
using System;
using System.Collections.Generic;
using RenroMex.Portal.Security.Wpf.Model;

namespace RenroMex.Portal.Security.Wpf.ViewModel {
    public class UserSettingsViewModel : BaseViewModel {
        private IDictionary<string, string> currentUserSettings;

        private IDictionary<Guid, Dictionary<string, string>> settingsForAllUsers;

        public IDictionary<string, string> CurrentUserSettings {
            get { return currentUserSettings; }
            private set { Set( () => CurrentUserSettings, ref currentUserSettings, value ); }
        }

        public IDictionary<Guid, Dictionary<string, string>> SettingsForAllUsers {
            get { return settingsForAllUsers; }
            private set { Set( () => SettingsForAllUsers, ref settingsForAllUsers, value ); }
        }

        public void LoadSettingsByUserGuid( Guid userGuid ) {
            UserSettingsManager.FindSettings( userGuid, ( res, err ) => {
                // On error the earlier settings are cleared before the error is rethrown, so
                // bindings do not keep showing a previous result.
                if( err != null ) {
                    CurrentUserSettings = null;
                    throw err;
                }

                CurrentUserSettings = res;
            } );
        }

        public void LoadSettingsByNames( IEnumerable<string> settingNames ) {
            // An error yields an empty dictionary rather than null, so bindings still see a
            // collection.
            UserSettingsManager.FindSettingsByName( settingNames,
                ( res, err ) => SettingsForAllUsers = err != null ? new Dictionary<Guid, Dictionary<string, string>>() : res );
        }
    }
}
