/*
 * Factory contract whose single method creates an IDashboardBootStrapper instance.
 */
namespace RenroMex.Portal.Dashboard.Wpf.Model
{
    public interface IRepositoryFactory
    {


        IDashboardBootStrapper CreateDashboardBootStrapper();
    }
}
