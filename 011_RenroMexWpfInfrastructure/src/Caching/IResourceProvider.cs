/*
 * Declares typed resource lookup by name; the second overload also takes a default resource name.
 */
namespace RenroMex.Wpf.Infrastructure.Caching
{
	public interface IResourceProvider
	{
		T GetResource<T>(string resourceName);

		T GetResource<T>(string resourceName, string defaultResourceName);
	}
}
