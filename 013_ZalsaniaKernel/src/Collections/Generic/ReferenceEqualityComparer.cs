/*
 * Compares by object identity. Hashing uses the object's own GetHashCode, which is the same for
 * the same instance, and returns 0 for null.
 */
using System.Collections.Generic;

namespace Zalsania.Kernel.Collections.Generic
{
    public class ReferenceEqualityComparer<T> : IEqualityComparer<T>
    {
        #region IEqualityComparer<T> Members

        public bool Equals(T x, T y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return ReferenceEquals(obj, null) ? 0 : obj.GetHashCode();
        }

        #endregion
    }
}
