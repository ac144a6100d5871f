/*
 * Models a serializable domain entity with a title, description and status, the owning account and
 * user identifiers, and creation, edit and action timestamps. Most properties write through the
 * inherited Set helper, but MasterRule and the timestamp properties bypass it. EffectiveDateTime
 * is only another name for CreateDateTime. Before serialization, the OnSerializing callback
 * adjusts the three stored timestamps through PreparedForJson.
 */
namespace RenroMex.Kernel.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using RenroMex.Kernel.Extensions;

    [DataContract]
    public class EntityT2 : EntityInfoHolder
    {
        #region Fields

        private string description;

        private Guid accountGuid;

        private string title;

        private string status;

        private Guid createUserGuid;

        private Guid editUserGuid;

        private IList<Guid> ownerUserGuids;

        #endregion

        #region Constructors

        /// <summary>
        /// Turns on the inherited ShouldCheckPropertyChangedOverride flag for every instance at
        /// construction.
        /// </summary>
        public EntityT2(Guid id = default(Guid))
            : base(id)
        {
            ShouldCheckPropertyChangedOverride = true;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.Set(() => Title, ref this.title, value);
            }
        }

        [DataMember]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                this.Set(() => Description, ref description, value);
            }
        }

        /// <summary>
        /// Not serialized. Falls back to Description when Title is null, empty or whitespace, so an
        /// entity with Title "  " and Description "Notes" shows "Notes".
        /// </summary>
        public string TitleOrDescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Title))
                {
                    return Description;
                }

                return Title;
            }
        }

        [DataMember]
        public Guid AccountGuid
        {
            get
            {
                return accountGuid;
            }
            set
            {
                this.Set(() => AccountGuid, ref accountGuid, value);
            }
        }

        [DataMember]
        public Guid CreateUserGuid
        {
            get
            {
                return createUserGuid;
            }
            set
            {
                this.Set(() => CreateUserGuid, ref createUserGuid, value);
            }
        }

        [DataMember]
        public Guid EditUserGuid
        {
            get
            {
                return editUserGuid;
            }
            set
            {
                this.Set(() => EditUserGuid, ref editUserGuid, value);
            }
        }

        [DataMember]
        public IList<Guid> OwnerUserGuids
        {
            get
            {
                return ownerUserGuids;
            }
            set
            {
                this.Set(() => OwnerUserGuids, ref ownerUserGuids, value);
            }
        }


        [DataMember]
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                this.Set(() => Status, ref status, value);
            }
        }

        [DataMember]
        public string MasterRule { get; set; }


        [DataMember(Order = 0)]
        public virtual DateTime ActionDateTime { get; set; }

        /// <summary>
        /// Reads and writes CreateDateTime, so the two always carry the same value. Both are data
        /// members, so on deserialization whichever of the two the serializer assigns last sets the
        /// stored value.
        /// </summary>
        [DataMember(Order = 0)]
        public virtual DateTime EffectiveDateTime
        {
            get
            {
                return CreateDateTime;
            }
            set
            {
                CreateDateTime = value;
            }
        }

        /// <summary>
        /// Order 1 places this member and EditDateTime after the Order 0 members, and members with
        /// no Order come before both.
        /// </summary>
        [DataMember(Order = 1)]
        public DateTime CreateDateTime { get; set; }

        [DataMember(Order = 1)]
        public DateTime EditDateTime { get; set; }
        #endregion

        /// <summary>
        /// Rewrites the properties on the live object, so the adjusted values remain after
        /// serialization finishes. EffectiveDateTime needs no separate step because it reads
        /// CreateDateTime.
        /// </summary>
        [OnSerializing]
        public void OnSerializing(StreamingContext context)
        {
            CreateDateTime = CreateDateTime.PreparedForJson();
            EditDateTime = EditDateTime.PreparedForJson();
            ActionDateTime = ActionDateTime.PreparedForJson();
        }

    }
}
