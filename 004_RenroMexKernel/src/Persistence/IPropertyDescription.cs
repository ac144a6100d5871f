/*
 * Describes one property by display name and path, and reads its value from an object.
 */
namespace RenroMex.Kernel.Persistence
{
	public interface IPropertyDescription
	{
		string DisplayName { get; }
		string Path { get; }
		object GetValue(object obj);
	}
}
