using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using RenroMex.Kernel.Encryption;
using Zalsania.Kernel.Encoding;

namespace RenroMex.Kernel.Relationships
{
    /// <summary>
    /// An Indexed Model Element
    /// </summary>
    [DataContract]
    public class EntityType : IEquatable<EntityType>
    {
        /// <summary>
        /// Type of the Entity per the IModelElement
        /// </summary>
        [DataMember(Name = "EntityKey")]
        public string Type { get; set; }

        /// <summary>
        /// Display Name of the Entity
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Additional user defined properties as Key Value Pairs
        /// </summary>
        [DataMember]
        public IDictionary<string, string> AdditionalProperties { get; set; }
        
        #region Equality
        /// <summary>
        /// Evaluates Identical based on Type
        /// </summary>
        public bool Equals(EntityType other)
        {
            // ReSharper disable once HeuristicUnreachableCode
            return other != null && string.Equals(Type, other.Type, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Serves a good Hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes with the same case-insensitive invariant comparer that Equals uses, so types
            // differing only in case share a hash code; a null Type hashes to 0.
            return Type == null
                ? 0
                : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Type);
        }

        /// <summary>
        /// Equality operator
        /// </summary>
        public static bool operator ==(EntityType left, EntityType right)
        {
            // The static object.Equals returns true when both sides are null or the same
            // reference, false when only one is null, and otherwise calls the virtual Equals.
            return Equals(left, right);
        }

        /// <summary>
        /// Inverse equality operator
        /// </summary>
        public static bool operator !=(EntityType left, EntityType right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Evaluates with reference to type checking.
        /// </summary>
        public override bool Equals(object other)
        {
            // Objects of another type become null here and so compare unequal.
            return Equals(other as EntityType);
        }
        #endregion
    }

    /// <summary>
    /// Defines a simple relationship between two definable entities.
    /// </summary>
    [DataContract]
    public class RelationshipInfo : IEquatable<RelationshipInfo>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public RelationshipInfo()
        { }
        /// <summary>
        /// RelationshipInfo Ctor
        /// </summary>
        public RelationshipInfo(EntityInfo firstEntity, EntityInfo secondEntity)
        {
            FirstEntity = firstEntity;
            SecondEntity = secondEntity;
        }
        /// <summary>
        /// First Entity
        /// </summary>
        [DataMember]
        public EntityInfo FirstEntity { get; set; }
        /// <summary>
        /// Second Entity
        /// </summary>
        [DataMember]
        public EntityInfo SecondEntity { get; set; }
        /// <summary>
        /// Collection of properties
        /// </summary>
        [DataMember]
        public IDictionary<string, object> Properties { get; set; }

        #region Equality
        /// <summary>
        /// Determines if one elements is equal to the other.
        /// </summary>
        public bool Equals(RelationshipInfo other)
        {
            // ReSharper disable once HeuristicUnreachableCode
            return other != null && FirstEntity == other.FirstEntity && SecondEntity == other.SecondEntity;
        }
        /// <summary>
        /// Overides Thecheck for object.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as RelationshipInfo);
        }
        /// <summary>
        /// Overrides to produce hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR is symmetric, so a pair and its swapped pair share a hash code, while Equals
            // still tells them apart by order.
            return FirstEntity == null || SecondEntity == null ? 
                0 : FirstEntity.GetHashCode() ^ SecondEntity.GetHashCode();
        }
        /// <summary>
        /// Operator ==
        /// </summary>
        public static bool operator ==(RelationshipInfo one, RelationshipInfo other)
        {
            // Two nulls are equal. A null left side with a non-null right side is unequal. A
            // non-null left side hands off to Equals, which rejects a null right side.
            return ReferenceEquals(one, null) && ReferenceEquals(other, null) ||
                !ReferenceEquals(one, null) && one.Equals(other);
        }

        /// <summary>
        /// Operator !=
        /// </summary>
        public static bool operator !=(RelationshipInfo one, RelationshipInfo other)
        {
            return !(one == other); 
        }
        /// <summary>
        /// Examines if a given RelationshipInfo instance is defined.
        /// </summary>
        public static bool IsNullOrEmpty(RelationshipInfo relationship)
        {
            // A relationship counts as empty when it is null, when either end has no usable type,
            // or when both ends are the same entity.
            return ReferenceEquals(relationship, null) ||
                   EntityInfo.IsNullOrEmpty(relationship.FirstEntity) ||
                   EntityInfo.IsNullOrEmpty(relationship.SecondEntity) ||
                   relationship.FirstEntity == relationship.SecondEntity;
        }
        #endregion
    }

    /// <summary>
    /// Defines an arrangement of a 'type' accompanied by an 'id'-an internal primary key maintained
    /// by a completely separated concern.
    /// </summary>
    [DataContract]
    public class EntityInfo : IEquatable<EntityInfo>
    {
        /// <summary>
        /// Entity Info Default Ctor
        /// </summary>
        public EntityInfo()
        { }
        /// <summary>
        /// Specifies an Entity Info as represented by its id (PK) and type (table, view, or any other data object
        /// or concern
        /// </summary>
        public EntityInfo(Guid id, string type)
        {
            Id = id;
            Type = type;
        }
        /// <summary>
        /// Primary Key of the Model Element
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// Entity Info belong to the class.
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        #region Provides Equality
        /// <summary>
        /// Examines Equality in comparison to an instance of
        /// </summary>
        public bool Equals(EntityInfo other)
        {
            // ReSharper disable once HeuristicUnreachableCode
            var res = other != null && Id == other.Id && string.Equals(Type, other.Type, StringComparison.InvariantCultureIgnoreCase);
            return res;
        }

        /// <summary>
        /// Overrides due to the Type comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as EntityInfo);
        }

        /// <summary>
        /// Converts to a hashcode.
        /// </summary>
        public override int GetHashCode()
        {
            // Only Id feeds the hash, so the case-insensitive Type comparison cannot make equal
            // instances hash differently.
            return Id.GetHashCode();
        }

        /// <summary>
        /// Operator to determine whether one instance is equal to the other.
        /// </summary>
        public static bool operator ==(EntityInfo one, EntityInfo other)
        {
            return ReferenceEquals(one, null) && ReferenceEquals(other, null) ||
                !ReferenceEquals(one, null) && one.Equals(other);
        }

        /// <summary>
        /// Determines whether two instances are not equal.
        /// </summary>
        public static bool operator !=(EntityInfo one, EntityInfo other)
        {
            return !(one == other);
        }

        /// <summary>
        /// Examines whether a given Model Element is null or the type property is unspecified.
        /// </summary>
        public static bool IsNullOrEmpty(EntityInfo entityInfo)
        {
            // Id is not checked, so an entity with Guid.Empty and a non-blank type is not
            // considered empty.
            return ReferenceEquals(entityInfo, null) || string.IsNullOrWhiteSpace(entityInfo.Type);
        }

        #endregion

        #region Decorator

        /// <summary>
        /// Generates a textual representation of the element (type and short id). This format does not include an entity name.
        /// </summary>
        public override string ToString()
        {
            // The form is "Type::shortId", for example "Customer::" followed by the short id, and
            // TryParse reads it back. A Type containing "::" or a null Type will not parse back.
            var str = string.Format("{0}::{1}", Type, GuidEncoder.ToShortString(Id));
            Contract.Ensures(str != null, "Contract.Result<string>() != null");
            return str;
        }

        /// <summary>
        /// Generates an AES-encrypted form of the textual representation.
        /// </summary>
        public string ToEncryptedString()
        {
            return new AesEncryptor(true).Encrypt(ToString());
        }

        /// <summary>
        /// Tries to read out an Entity Info out of a pattern defintion.
        /// </summary>
        public static bool TryParse(string input, out EntityInfo res)
        {
            res = null;
            // Null or empty input fails with res left null.
            if (string.IsNullOrEmpty(input)) return false;
            try
            {
                // Empty segments are dropped, so "::x" yields one part and is rejected, while
                // "a::::b" still yields two parts.
                var parts = input.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                // More than one "::" in the text, such as inside the type name, makes the input
                // fail.
                if (parts.Length != 2) return false;
                var type = parts[0];
                Guid id;
                // If the id segment does not decode, the method falls through to the final return
                // false with res still null.
                if (GuidEncoder.TryParse(parts[1], out id))
                {
                    res = new EntityInfo(id, type);
                    return true;
                }
            }
            catch
            {
                // Any exception during parsing is reported as a failed parse, not thrown.
                res = null;
                return false;
            }
            return false;
        }
        #endregion
    }
}
