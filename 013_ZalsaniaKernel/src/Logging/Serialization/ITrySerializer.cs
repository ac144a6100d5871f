/*
 * Adds a Try-pattern serialize that returns success as a bool and the string through an out
 * parameter.
 */
namespace Zalsania.Kernel.Logging.Serialization
{
	public interface ITrySerializer : ISerializer
	{
		bool TrySerialize(object instance, out string result);
	}
}
