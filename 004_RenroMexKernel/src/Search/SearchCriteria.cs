/*
 * A search definition stored as an entity with a Guid id, holding the owning user, the target
 * entity name, a list of item conditions and options such as a result limit, inversion, inner
 * operator and hints. Most properties write through the inherited Set helper, passing the property
 * expression and backing field, while InnerOperator and Hints are plain auto-properties that
 * bypass it.
 */
namespace RenroMex.Kernel.Search
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using RenroMex.Kernel.Domain;

    [DataContract]
    public class SearchCriteria : Entity<Guid>
    {
        private Guid userId;
        private string displayName;
        private string entityName;
        private string settings;
        private IList<SearchCriteriaItem> criteriaItems;
        private bool isProtected;
        private int searchResultLimit;
        private bool isInverted;

        /// <summary>
        /// The id defaults to Guid.Empty when omitted and is passed straight to the base entity.
        /// </summary>
        public SearchCriteria(Guid id = default(Guid)) : base(id)
        {
        }

        [DataMember]
        public Guid UserId
        {
            get { return userId; }
            set { Set(() => UserId, ref userId, value); }
        }

        [DataMember]
        public string DisplayName
        {
            get { return displayName; }
            set { Set(() => DisplayName, ref displayName, value); }
        }

        [DataMember]
        public string EntityName
        {
            get { return entityName; }
            set { Set(() => EntityName, ref entityName, value); }
        }

        [DataMember]
        public bool IsProtected
        {
            get { return isProtected; }
            set { Set(() => IsProtected, ref isProtected, value); }
        }

        /// <summary>
        /// With EmitDefaultValue off, a null Settings is left out of the serialized output rather
        /// than written as null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Settings
        {
            get { return this.settings; }
            set { Set(() => this.Settings, ref settings, value); }
        }

        [DataMember]
        public IList<SearchCriteriaItem> CriteriaItems
        {
            get { return criteriaItems; }
            set { Set(() => CriteriaItems, ref criteriaItems, value); }
        }

        /// <summary>
        /// A limit of zero is the default and is not emitted, so a reader cannot tell an explicit
        /// zero from an unset value.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int SearchResultLimit
        {
            get { return this.searchResultLimit; }
            set { this.Set(() => this.SearchResultLimit, ref this.searchResultLimit, value); }
        }

        /// <summary>
        /// A false value is omitted from serialized output for the same reason as
        /// SearchResultLimit.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool IsInverted
        {
            get { return this.isInverted; }
            set { this.Set(() => this.IsInverted, ref this.isInverted, value); }
        }

        [DataMember(EmitDefaultValue = false)]
        public string InnerOperator { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IDictionary<string, string> Hints { get; set; }

        /// <summary>
        /// The getter always returns the same fixed character and the setter discards its input, so
        /// the delimiter is written out but deserializing can never change it.
        /// </summary>
        [DataMember]
        public string ValueDelimiter 
        { 
            get { return "♣"; } 
            set { }
        }
    }
}
