/*
 * Data-contract record carrying one selectable operator value by type, operator, code and
 * description; it holds data only.
 */
using System.Runtime.Serialization;

namespace RenroMex.Kernel.Search
{
    [DataContract]
    public class SearchOperatorPossibleValue
    {
        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Operator { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
