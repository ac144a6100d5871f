/*
 * Ordering comparer that passes Compare straight to a required delegate. Handling nulls and
 * deciding sort order are entirely up to that delegate.
 */
using System;
using System.Collections.Generic;

namespace Zalsania.Kernel.Collections.Generic
{
    public class LambdaOrderComparer<T> : IComparer<T>
    {
        private readonly Func<T, T, int> lambdaOrderComparer;

        public LambdaOrderComparer(Func<T, T, int> lambdaOrderComparer)
        {
            // A null delegate fails here, at construction, rather than partway through a sort.
            if (lambdaOrderComparer == null)
                throw new ArgumentNullException("lambdaOrderComparer");

            this.lambdaOrderComparer = lambdaOrderComparer;
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            return lambdaOrderComparer(x, y);
        }

        #endregion
    }
}
