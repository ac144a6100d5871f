/*
 * Parameters naming a user, a criteria name, one entity name or a list of them, a limit and two
 * ordering flags, all serialized as data members. Each setter writes through the inherited Set
 * helper.
 */
namespace RenroMex.Kernel.Search
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using RenroMex.Kernel.Domain;

    [DataContract]
    public class SearchCriteriaParameter : ObservableObject
    {
        private Guid userId;
        private string criteriaName;
        private string entityName;
        private int limit;
        private bool isOrderedByCreateDateTime;
        private bool isOrderedDescending;
        private IList<string> entityNames;

        [DataMember]
        public Guid UserId
        {
            get { return userId; }
            set { Set(() => UserId, ref userId, value); }
        }

        [DataMember]
        public string CriteriaName
        {
            get { return criteriaName; }
            set { Set(() => CriteriaName, ref criteriaName, value); }
        }

        [DataMember]
        public string EntityName
        {
            get { return entityName; }
            set { Set(() => EntityName, ref entityName, value); }
        }

        /// <summary>
        /// This list and EntityName are independent properties; nothing here keeps them consistent
        /// or prefers one over the other.
        /// </summary>
        [DataMember]
        public IList<string> EntityNames
        {
            get { return entityNames; }
            set { Set(() => EntityNames, ref entityNames, value); }
        }

        /// <summary>
        /// No range check is applied here; zero and negative values are stored as given.
        /// </summary>
        [DataMember]
        public int Limit
        {
            get { return limit; }
            set { Set(() => Limit, ref limit, value); }
        }

        /// <summary>
        /// Unlike the optional members of SearchCriteria, these flags have no EmitDefaultValue
        /// setting, so false values are still serialized.
        /// </summary>
        [DataMember]
        public bool IsOrderedByCreateDateTime
        {
            get { return isOrderedByCreateDateTime; }
            set { Set(() => IsOrderedByCreateDateTime, ref isOrderedByCreateDateTime, value); }
        }

        [DataMember]
        public bool IsOrderedDescending
        {
            get { return isOrderedDescending; }
            set { Set(() => IsOrderedDescending, ref isOrderedDescending, value); }
        }
    }
}
