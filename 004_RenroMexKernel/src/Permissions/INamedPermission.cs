/*
 * Permission with a name, plus a flag on whether it loads for all users.
 */
namespace RenroMex.Kernel.Permissions
{
	public interface INamedPermission : IPermission
	{
		string Name { get; set; }
        bool LoadForAllUsers { get; set; }
	}
}
