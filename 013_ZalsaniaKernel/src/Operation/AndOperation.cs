/*
 * Composes two operations into a pipeline that feeds the first one's result into the second; both
 * operations must be non-null, which is checked at construction.
 */
using System;

namespace Zalsania.Kernel.Operation {
    public class AndOperation<T> : AbstractOperation<T> {
        private readonly IOperation<T> firstOperation;
        private readonly IOperation<T> secondOperation;

        public AndOperation(IOperation<T> firstOperation, IOperation<T> secondOperation) {
            if (firstOperation == null) {
                throw new ArgumentNullException("firstOperation", "IOperation cannot be null");
            }

            if (secondOperation == null) {
                throw new ArgumentNullException("secondOperation", "IOperation cannot be null");
            }

            this.firstOperation = firstOperation;
            this.secondOperation = secondOperation;
        }

        public override T Execute(T anArgument) {
            // With first x => x + 1 and second x => x * 2, Execute(3) returns 8.
            return secondOperation.Execute(firstOperation.Execute(anArgument));
        }
    }
}
