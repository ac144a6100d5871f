namespace RenroMex.Kernel.Account
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using RenroMex.Kernel.Domain;

    using Zalsania.Kernel.Extensions;

    /// <summary>
    /// Serializable account record: an address and the account's own settings, looked up ignoring
    /// key case.
    /// </summary>
    [DataContract]
    public class AccountBase : EntityT1
    {
        #region Fields

        private Address address;
        private IDictionary<string, string> settings;

        #endregion

        #region Constructors

        public AccountBase(Guid id, Address address = null, IDictionary<string, string> settings = null)
            : base(id)
        {
            Address = address;
            Settings = settings;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public Address Address
        {
            get
            {
                return address;
            }
            set
            {
                this.Set(() => Address, ref address, value);
            }
        }

        [DataMember]
        public IDictionary<string, string> Settings
        {
            get
            {
                return settings;
            }
            set
            {
                // Kept as a case-insensitive copy; null becomes an empty dictionary.
                var copy = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                if (value != null)
                {
                    foreach (var pair in value)
                    {
                        copy[pair.Key] = pair.Value;
                    }
                }
                this.Set(() => Settings, ref settings, copy);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The account's value for the setting, or an empty string when it has none.
        /// </summary>
        public string FindSetting(string id)
        {
            return Settings.SafeGetValue(id, string.Empty);
        }

        #endregion
    }
}
