/*
 * Creates instances of the startup-data and activity-query service interfaces.
 */
namespace RenroMex.Crm.Core.Wpf.Model
{
    public interface IRepositoryFactory
    {
        ICoreBootStrapper CreateCoreBootStrapper();
        IActivityCatalog CreateActivityCatalog();
    }
}
