/*
 * Base for chainable operations that map a T to a T.
 */
namespace Zalsania.Kernel.Operation {
    public abstract class AbstractOperation<T> : IOperation<T> {
        public abstract T Execute(T anArgument);

        /// <summary>
        /// a.After(b) runs b, then a on b's result; Before runs this operation first.
        /// </summary>
        public IOperation<T> After(IOperation<T> operation) {
            return new AndOperation<T>(operation, this);
        }
        
        public IOperation<T> Before(IOperation<T> operation) {
            return new AndOperation<T>(this, operation);
        }
    }
}
