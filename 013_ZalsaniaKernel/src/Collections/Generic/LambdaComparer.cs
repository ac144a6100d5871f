/*
 * Equality comparer built from delegates. Null handling stays inside the comparer, so the lambdas
 * only ever receive non-null arguments.
 */
using System;
using System.Collections.Generic;

namespace Zalsania.Kernel.Collections.Generic
{
    public class LambdaComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> lambdaComparer;
        private readonly Func<T, int> lambdaHash;

        /// <summary>
        /// The constant-zero hash stays consistent with any equality lambda. However, it puts every
        /// item in one bucket, so hash-based lookups compare against each item.
        /// </summary>
        public LambdaComparer(Func<T, T, bool> lambdaComparer)
            : this(lambdaComparer, o => 0)
        {
        }

        public LambdaComparer(Func<T, T, bool> lambdaComparer, Func<T, int> lambdaHash)
        {
            if (lambdaComparer == null)
                throw new ArgumentNullException("lambdaComparer");
            if (lambdaHash == null)
                throw new ArgumentNullException("lambdaHash");

            this.lambdaComparer = lambdaComparer;
            this.lambdaHash = lambdaHash;
        }

        #region IEqualityComparer<T> Members

        public bool Equals(T x, T y)
        {
            bool xn = ReferenceEquals(x, null);

            bool yn = ReferenceEquals(y, null);

            // && binds tighter than ||, so this is true when both are null, or when neither is
            // null and the lambda agrees.
            return xn && yn || !xn && !yn && lambdaComparer(x, y);
        }

        public int GetHashCode(T obj)
        {
            return ReferenceEquals(obj, null) ? 0 : lambdaHash(obj);
        }

        #endregion
    }
}
