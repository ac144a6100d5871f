/*
 * Equality comparer that treats two entities as equal when their Id values match. It uses the
 * given Id comparer, or the default comparer for TId when none is passed.
 */
using System;
using System.Collections.Generic;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Collections.Generic
{
    public class EntityComparer<T, TId> : IEqualityComparer<T> where T : Entity<TId>
    {
        private IEqualityComparer<TId> IdComparer { get; set; }

        public EntityComparer(IEqualityComparer<TId> idComparer = null)
        {
            IdComparer = idComparer ?? EqualityComparer<TId>.Default;
        }

        #region IEqualityComparer<T> Members

        public bool Equals(T x, T y)
        {
            // Two nulls are equal, and a null never equals an entity. GetHashCode returns 0 for
            // null to match.
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
                return true;

            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                return false;

            return IdComparer.Equals(x.Id, y.Id);
        }

        public int GetHashCode(T obj)
        {
            if (ReferenceEquals(obj, null))
                return 0;

            return IdComparer.GetHashCode(obj.Id);
        }

        #endregion
    }
}
