/*
 * Gives domain objects a serialized identifier fixed at construction, with a Guid-keyed variant.
 */
using System;
using System.Runtime.Serialization;

namespace Zalsania.Kernel.Domain {
  [DataContract]
  public class Entity<T> {
    public Entity(T id) {
      Id = id;
    }

    [DataMember]
    public T Id { get; private set; }
  }

  [DataContract]
  public class Entity : Entity<Guid> {
    public Entity(Guid id)
      : base(id) {}
  }
}
