namespace RenroMex.Kernel.Domain
{
    using System;
    using System.Runtime.Serialization;

    using RenroMex.Kernel.Relationships;

    /// <summary>
    /// An entity with a Guid id that hands out its EntityInfo, typed by the class name unless a
    /// subclass says otherwise.
    /// </summary>
    [DataContract]
    public class EntityInfoHolder : Entity<Guid>, IEntityInfoHolder
    {
        public EntityInfoHolder(Guid id = default(Guid))
            : base(id)
        {
        }

        public virtual EntityInfo EntityInfo
        {
            get
            {
                return new EntityInfo(Id, GetType().Name);
            }
        }
    }
}
