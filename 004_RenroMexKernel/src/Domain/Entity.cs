namespace RenroMex.Kernel.Domain
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Runtime.Serialization;

    /// <summary>
    /// A base class for <see cref="Entity&lt;T&gt;"/> implementations
    /// </summary>
    /// <typeparam name="T">the type of the Entity ID</typeparam>
    [DataContract]
    [Serializable]
    public class Entity<T> : ObservableObject
    {
        /// <summary>
        /// initializes a new instance of <see cref="Entity&lt;T&gt;"/> to support deserialization
        /// </summary>
        protected Entity()
        {
        }

        /// <summary>
        /// initializes a new instance of <see cref="Entity&lt;T&gt;"/> with an Id
        /// </summary>
        /// <param name="id">the id to assign to this object</param>
        public Entity(T id = default(T))
        {
            // Omitting the id leaves default(T), which IsNew treats as unsaved.
            this.Id = id;
        }

        /// <summary>
        /// the id assigned to this object
        /// </summary>
        [DataMember]
        public T Id { get; set; }


        /// <summary>
        /// checks if the object is new and hasn't been saved yet
        /// </summary>
        public bool IsNew
        {
            // An id counts as new when it is null, equals default(T), or has empty text; for int,
            // 0 is new.
            get { return object.Equals(null, Id) || object.Equals(NewId, Id) || string.IsNullOrEmpty(Id.ToString()); }
        }

        /// <summary>
        /// a static property indicating what to consider the id for a new object
        /// </summary>
        public static T NewId
        {
            // default(T) is 0 for numeric ids and null for reference types.
            get { return default(T); }
        }

        /// <summary>
        /// assigns an id to the object
        /// </summary>
        /// <param name="newId">the id to be assigned</param>
        public void AssignId(T newId)
        {
            //The ID cannot be accidently updated, it has to be cleared in order to set it.
            if (!IsNew && !object.Equals(newId, Id))
            {
                // Assigning the same id again is allowed; only changing a saved id throws.
                throw new InvalidOperationException(string.Format("Cannot update ID. Current ID = '{0}'. New ID = '{1}'. Default ID = '{2}'.", this.Id, newId, Entity<T>.NewId));
            }
            Id = newId;
        }
    }
}
