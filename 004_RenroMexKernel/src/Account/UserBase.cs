/*
 * Holds a serializable user record on top of EntityT1: a name, an email, an active flag, a user
 * type and a string-to-string settings map, which can also be exposed as an ISettingProvider.
 * Every property writes through the inherited Set helper, passing a property selector, its backing
 * field and the new value. The constructor assigns through these properties rather than the
 * fields, so a new user and a later edit take the same path.
 */
namespace RenroMex.Kernel.Account
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using RenroMex.Kernel.Domain;
    using RenroMex.Kernel.Settings;

    using Zalsania.Kernel.Extensions;

    /// <summary>
    /// By default a user is active and has no user type.
    /// </summary>
    [DataContract]
    public class UserBase : EntityT1
    {
        #region Fields

        private EmailAddress email;
        private bool isActive;
        private Name name;
        private IDictionary<string, string> settings;
        private string userType;

        #endregion

        #region Constructors

        /// <summary>
        /// Because Settings is assigned through its setter here, the ToDictionary step in that
        /// setter is also applied to the constructor argument.
        /// </summary>
        public UserBase(
            Guid id,
            Name name,
            EmailAddress email,
            IDictionary<string, string> settings = null,
            bool isActive = true,
            string userType = null)
            : base(id)
        {
            Name = name;
            Email = email;
            Settings = settings;
            IsActive = isActive;
            UserType = userType;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public Name Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.Set(() => Name, ref this.name, value);
            }
        }

        [DataMember]
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                this.Set(() => IsActive, ref isActive, value);
            }
        }

        [DataMember]
        public string UserType
        {
            get
            {
                return userType;
            }
            set
            {
                this.Set(() => UserType, ref userType, value);
            }
        }

        [DataMember]
        public EmailAddress Email
        {
            get
            {


                return email;
            }
            set
            {
                this.Set(() => Email, ref email, value);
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
                // The incoming map goes through ToDictionary with an invariant-culture,
                // case-insensitive comparer before it is stored, so the stored Settings is built
                // with a comparer under which "Theme" and "theme" are the same key.
                this.Set(() => Settings, ref settings, value.ToDictionary(StringComparer.InvariantCultureIgnoreCase));
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Builds a new SimpleSettingProvider on each call from the map held in Settings at that
        /// moment, so assign settings before calling this.
        /// </summary>
        public ISettingProvider ToSettingProvider()
        {
            return new SimpleSettingProvider(Settings);
        }

        #endregion
    }
}
