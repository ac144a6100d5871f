/*
 * Describes an allowed link between two entity type names, carried through data contracts. Type
 * names are matched with the invariant culture, ignoring case, and CreateRelationship decides
 * which entity goes first in the resulting relationship.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Zalsania.Kernel;

namespace RenroMex.Kernel.Relationships
{
    [DataContract]
    public class RelationshipType
    {
        [DataMember]
        public string FirstType { get; set; }

        [DataMember]
        public string SecondType { get; set; }

        [DataMember]
        public bool IsDefaultEntitySecond { get; set; }


        [DataMember(EmitDefaultValue = false)]
        public string AdditionalInfoXml { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public IList<RelationshipPropertyMetadata> PropertyMetadatas { get; set; }

        /// <summary>
        /// Hides object.Equals inside this class, so "Order" matches "ORDER" and two nulls match.
        /// </summary>
        static bool Equals(string x, string y)
        {
            return String.Equals(x, y, System.StringComparison.InvariantCultureIgnoreCase);
        }

        public bool IsFirstType(string entityType)
        {
            return Equals(entityType, FirstType);
        }

        public bool IsSecondType(string entityType)
        {
            return Equals(entityType, SecondType);
        }

        public RelationshipInfo CreateRelationship(EntityInfo mainEntity, EntityInfo linkedEntity)
        {
            // The main entity goes second unless its type is FirstType; it also goes second when
            // the linked entity matches both ends and IsDefaultEntitySecond is set, so a
            // Task-to-Task type gives (linked, main).
            if (!IsFirstType(mainEntity.Type) || (IsFirstType(linkedEntity.Type) && IsSecondType(linkedEntity.Type) && IsDefaultEntitySecond))
                return new RelationshipInfo(linkedEntity, mainEntity);

            return new RelationshipInfo(mainEntity, linkedEntity);
        }
    }
}
