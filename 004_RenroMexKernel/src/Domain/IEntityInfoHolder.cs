/*
 * Contract for any object that exposes its EntityInfo description.
 */
using RenroMex.Kernel.Relationships;

namespace RenroMex.Kernel.Domain
{
	public interface IEntityInfoHolder
	{
		EntityInfo EntityInfo { get; } 
	}
}
