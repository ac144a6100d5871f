/*
 * One condition of a search, kept as strings: a property key, an operation, a value and a type,
 * plus an id and a display name. The splitter reads the key, operation, value and type.
 */
namespace RenroMex.Kernel.Search
{
    using System;
    using System.Runtime.Serialization;

    using RenroMex.Kernel.Domain;

    [DataContract]
    public class SearchCriteriaItem : ObservableObject
    {
        private Guid criteriaItemGuid;
        private string displayName;
        private string propertyKey;
        private string operation;
        private string value;
        private string type;

        [DataMember]
        public Guid CriteriaItemGuid
        {
            get { return criteriaItemGuid; }
            set { Set(() => CriteriaItemGuid,ref criteriaItemGuid, value); }
        }

        [DataMember]
        public string DisplayName
        {
            get { return displayName; }
            set { Set(() => DisplayName, ref displayName, value); }
        }

        [DataMember]
        public string PropertyKey
        {
            // The key may be a dotted path; the splitter treats every segment before the last as
            // the entity key and the last one as the property.
            get { return propertyKey; }
            set { Set(() => PropertyKey, ref propertyKey, value); }
        }

        [DataMember]
        public string Operation
        {
            get { return operation; }
            set { Set(() => Operation, ref operation, value); }
        }

        [DataMember]
        public string Value
        {
            get { return value; }
            // this.value is required here because the setter's implicit value parameter hides the
            // field of the same name.
            set { Set(() => Value, ref this.value, value); }
        }

        [DataMember]
        public string Type
        {
            get { return type; }
            set { Set(() => Type, ref type, value); }
        }
    }
}
