/*
 * An operation transforming a value of T, composable before or after other operations.
 */
namespace Zalsania.Kernel.Operation
{
    public interface IOperation<T>
    {
        T Execute(T anArgument);

        IOperation<T> After(IOperation<T> operation);

        IOperation<T> Before(IOperation<T> operation);
    }
}
