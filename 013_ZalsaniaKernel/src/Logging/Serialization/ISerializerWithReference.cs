/*
 * A try-serializer holding a settable reference to another serializer.
 */
namespace Zalsania.Kernel.Logging.Serialization
{
	public interface ISerializerWithReference : ITrySerializer
	{
		ISerializer Serializer { get; set; }
	}
}
