/*
 * Turns any object instance into a string representation.
 */
namespace Zalsania.Kernel.Logging.Serialization
{
	public interface ISerializer
	{
		string Serialize(object instance);
	}
}
