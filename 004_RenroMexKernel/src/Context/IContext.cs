/*
 * Contract for storing and reading named string values in a context.
 */
namespace RenroMex.Kernel.Context
{
	public interface IContext
	{
		void Register(string contextName, string contextValue);
		string Read(string contextName);
	}
}
