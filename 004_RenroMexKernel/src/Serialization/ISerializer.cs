/*
 * Contract for converting objects to a string and back by type.
 */
namespace RenroMex.Kernel.Serialization
{
	public interface ISerializer
	{
		string Serialize<T>(T objectToSerialize);
		T Deserialize<T>(string jsonString);
	}
}
