/*
 * Data-contract record pairing an entity name and property key with one selectable code, its
 * description and its operator.
 */
using System.Runtime.Serialization;

namespace RenroMex.Kernel.Search
{
    [DataContract]
    public class SearchPropertyPossibleValue
    {
        [DataMember]
        public string EntityName { get; set; }
        [DataMember]
        public string PropertyKey { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Operator { get; set; }
    }
}
