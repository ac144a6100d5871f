/*
 * Holds a user's identity fields and settings dictionary and answers setting lookups for
 * ISettingProvider. Both constructors route settings through the Settings setter, which rebuilds
 * them with the InvariantCultureIgnoreCase comparer. FindSetting asks the SafeGetValue extension
 * for the value, with string.Empty as the fallback, and the other lookups build on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using RenroMex.Kernel.Settings;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Kernel.Security
{
    [DataContract]
    public class UserProfile : ISettingProvider
    {
        private IDictionary<string, string> settings;

        #region ISettingProvider Members

        [DataMember]
        public IDictionary<string, string> Settings
        {
            get { return settings; }
            set { settings = value.ToDictionary(StringComparer.InvariantCultureIgnoreCase); }
        }

        #endregion

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string LoginId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Email { get; set; }

        public UserProfile(Guid id, string loginId, string firstName, string lastName, string email)
            : this(id, loginId, firstName, lastName, email, new Dictionary<string, string>())
        {
        }

        public UserProfile(Guid id, string loginId, string firstName, string lastName, string email,
                           IDictionary<string, string> settings)
        {
            Id = id;
            LoginId = loginId;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            Settings = settings;
        }

        #region ISettingProvider Members

        /// <summary>
        /// True only when FindSetting does not return string.Empty, so any lookup yielding an empty
        /// string counts as absent.
        /// </summary>
        public bool HasSetting(string id)
        {
            return FindSetting(id) != string.Empty;
        }

        public string FindSetting(string id)
        {
            return Settings.SafeGetValue(id, string.Empty, string.IsNullOrWhiteSpace);
        }

        public IList<string> FindSetting(string id, string separator)
        {
            // Splits the found value on the separator and drops empty parts. For example, "a;;b"
            // with ";" gives ["a","b"], and an empty result gives an empty list.
            return FindSetting(id).Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        #endregion
    }
}
