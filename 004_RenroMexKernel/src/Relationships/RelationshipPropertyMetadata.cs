/*
 * A serializable description of one relationship property: its key, type, display name and input
 * metadata, its visibility, read-only and required flags, and its list of possible values.
 */
namespace RenroMex.Kernel.Relationships
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class RelationshipPropertyMetadata
    {
        #region Public Properties

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string InputMetadata { get; set; }

        [DataMember]
        public bool IsReadOnly { get; set; }

        [DataMember]
        public bool IsRequired { get; set; }

        [DataMember]
        public bool IsVisible { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public IList<RelationshipPropertyPossibleValue> PossibleValues { get; set; } 

        /// <summary>
        /// Has no DataMember attribute, so data contract serialization leaves it out and it stays
        /// local to the process that set it.
        /// </summary>
        public string TableField { get; set; }

        #endregion
    }
}
