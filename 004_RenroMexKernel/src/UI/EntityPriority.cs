/*
 * Serializable pairing of an entity type name with an integer priority.
 */
using System.Runtime.Serialization;

namespace RenroMex.Kernel.UI
{
	[DataContract]
	public class EntityPriority
	{
		[DataMember]
		public string EntityType { get; set; }
		[DataMember]
		public int Priority { get; set; }
	}
}
