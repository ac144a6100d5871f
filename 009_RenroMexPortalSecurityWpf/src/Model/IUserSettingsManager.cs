/*
 * Callback-based settings lookups return either one user's key-value settings by guid or named
 * settings for every user keyed by guid.
 */
using System;
using System.Collections.Generic;

namespace RenroMex.Portal.Security.Wpf.Model {
    public interface IUserSettingsManager {
        void FindSettings( Guid userGuid, Action<IDictionary<string, string>, Exception> callback );
        void FindSettingsByName( IEnumerable<string> settingNames, Action<IDictionary<Guid, Dictionary<string, string>>, Exception> callback );
    }
}
