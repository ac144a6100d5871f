/*
 * Factory that creates the VoIP client and the package-manager client.
 */
namespace RenroMex.MasterDashboard.Wpf.Model
{
    public interface IRepositoryFactory
    {
        IVoipClient CreateVoipClient();
        IPackageManagerClient CreatePackageManagerClient();
    }
}
