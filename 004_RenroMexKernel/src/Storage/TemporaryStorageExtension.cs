/*
 * Adds a typed Pop that takes the stored object out and converts it with SmartConverter to the
 * requested type.
 */
using Zalsania.Kernel.Conversion;

namespace RenroMex.Kernel.Storage
{
	public static class TemporaryStorageExtension
	{
		public static T Pop<T>(this ITemporaryStorage temporaryStorage, System.Guid id)
		{
			object result = temporaryStorage.Pop(id);
			return SmartConverter.Instance.ChangeType<T>(result);
		}
	}
}
