using RenroMex.Kernel.Content;
using RenroMex.Kernel.List;
using RenroMex.Kernel.Permissions;
using RenroMex.Kernel.Settings;
using RenroMex.Wpf.Infrastructure.Openers;

namespace RenroMex.Wpf.Infrastructure.Caching
{
	/// <summary>
	/// Everything the application state offers: content, lists, settings, openers, permissions and
	/// resources.
	/// </summary>
	public interface ICommonProvider : IContentProvider, IListProvider, ISettingProvider, IOpenerProvider, IPermissionProvider, IResourceProvider
	{
	}
}
