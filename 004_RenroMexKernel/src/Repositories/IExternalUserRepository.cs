/*
 * Contract for checking a user name and password pair.
 */
namespace RenroMex.Kernel.Repositories
{
	public interface IExternalUserRepository
	{
		bool IsKnownUser(string user, string password);
	}
}
