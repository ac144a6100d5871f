/*
 * Describes a client that reports a named package's state and updates it, optionally restarting
 * the program.
 */
namespace RenroMex.MasterDashboard.Wpf.Model
{
    using RenroMex.PackageUpdater;
	
    public interface IPackageManagerClient
	{
        PackageState GetPackageState(string packageName);
        UpdateResult Update(string packageName, bool shouldRestartProgram);
    }
}
