/*
 * A try-serializer assembled by piping in further serializers through a fluent Pipe, and reset
 * with Clear.
 */
namespace Zalsania.Kernel.Logging.Serialization
{
	public interface IPipeSerializer : ITrySerializer
	{
		void Clear();

		IPipeSerializer Pipe(ISerializer serializer);
	}
}
