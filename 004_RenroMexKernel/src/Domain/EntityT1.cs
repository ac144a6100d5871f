namespace RenroMex.Kernel.Domain
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base record of "type-1" entities such as users and custom entities.
    /// </summary>
    [DataContract]
    public class EntityT1 : EntityInfoHolder
    {
        public EntityT1(Guid id)
            : base(id)
        {
        }
    }
}
