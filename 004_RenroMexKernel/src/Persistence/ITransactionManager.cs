/*
 * Contract for starting, committing and rolling back a transaction.
 */
namespace RenroMex.Kernel.Persistence
{
    public interface ITransactionManager
    {
        void BeginTransaction();
        void Commit();
        void RollBack();
    }
}
