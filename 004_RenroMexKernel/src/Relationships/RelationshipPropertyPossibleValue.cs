/*
 * String key/value pair whose two properties are both serialized as data-contract members.
 */
using System;
using System.Runtime.Serialization;

namespace RenroMex.Kernel.Relationships
{
    [DataContract]
    public class RelationshipPropertyPossibleValue
    {
        [DataMember]
        public String Key { get; set; }

        [DataMember]
        public String Value { get; set; }
    }
}
