/*
 * Keeps the program's per-user preferences as user-scoped settings in one shared instance. Each
 * property reads and writes the base class's store under its own name and casts the stored value
 * to its declared type, so a property's name and its string key must stay identical. Where a
 * DefaultSettingValue is declared, its text is converted to the property's type when no saved
 * value exists.
 */
using System;
using System.Configuration;

namespace RenroMex.MasterDashboard.Wpf.Properties
{
    /// <summary>
    /// The program's user settings, read and written by name through ApplicationSettings, which
    /// drops names that are not declared here.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads go through one lock;
        /// the static field makes this wrapper the single instance that Default returns.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public string HostUri
        {
            // The indexer returns object, so the cast throws if the stored value has another type.
            get { return (string)this["HostUri"]; }
            set { this["HostUri"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("en-us")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        [UserScopedSetting]
        public string ExtensionNumber
        {
            get { return (string)this["ExtensionNumber"]; }
            set { this["ExtensionNumber"] = value; }
        }

        [UserScopedSetting]
        public string UserName
        {
            get { return (string)this["UserName"]; }
            set { this["UserName"] = value; }
        }

        [UserScopedSetting]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public Guid VoipHubConnectionGuid
        {
            get { return (Guid)this["VoipHubConnectionGuid"]; }
            set { this["VoipHubConnectionGuid"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int MaxReconnectCount
        {
            get { return (int)this["MaxReconnectCount"]; }
            set { this["MaxReconnectCount"] = value; }
        }

        /// <summary>
        /// The default text "00:01:00" converts to a one-minute TimeSpan; likewise "00:00:05" below
        /// is five seconds and "01:00:00" is one hour.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("00:01:00")]
        public TimeSpan ServerPingTimeout
        {
            get { return (TimeSpan)this["ServerPingTimeout"]; }
            set { this["ServerPingTimeout"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("00:00:05")]
        public TimeSpan CallDisappearTimeout
        {
            get { return (TimeSpan)this["CallDisappearTimeout"]; }
            set { this["CallDisappearTimeout"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("01:00:00")]
        public TimeSpan UpdateCheckInterval
        {
            get { return (TimeSpan)this["UpdateCheckInterval"]; }
            set { this["UpdateCheckInterval"] = value; }
        }
    }
}
