/*
 * Permission tied to one setting, named by the Setting property.
 */
namespace RenroMex.Kernel.Permissions
{
	public interface ISettingPermission : IPermission
	{
		string Setting { get; set; }
	}
}
