/*
 * Provides equality comparers that treat entities as equal when their Id values match, with an
 * optional comparer for the Id type, plus a shorthand for Guid-keyed entities. These fit the
 * Difference and list patch helpers, which accept an IEqualityComparer.
 */
namespace RenroMex.Kernel.Extensions
{
    using System;
    using System.Collections.Generic;

    using RenroMex.Kernel.Domain;

    public class EntityComparer<T, TId> : IEqualityComparer<T> where T : Entity<TId>
    {
        #region Properties

        private IEqualityComparer<TId> IdComparer { get; set; }
        #endregion

        #region Constructors and Destructors

        public EntityComparer(IEqualityComparer<TId> idComparer = null)
        {
            IdComparer = idComparer ?? EqualityComparer<TId>.Default;
        }

        #endregion

        #region Implemented Interfaces

        #region IEqualityComparer<T>

        public bool Equals(T x, T y)
        {
            // Two nulls are equal and a single null is unequal; otherwise only the Ids are
            // compared, so two distinct instances with the same Id match.
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
            {
                return true;
            }
            return !ReferenceEquals(x, null) && !ReferenceEquals(y, null) && IdComparer.Equals(x.Id, y.Id);
        }

        public int GetHashCode(T obj)
        {
            // Hashes only the Id so that equal entities hash alike; a null entity hashes to 0.
            if (!ReferenceEquals(obj, null))
            {
                return IdComparer.GetHashCode(obj.Id);
            }
            return 0;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Compares Ids with the default Guid equality.
    /// </summary>
    public class EntityComparer<T>: EntityComparer<T, Guid> where T: Entity<Guid>
    {
        #region Constructors
        public EntityComparer()
            : base(null)
        {
        }

        #endregion
    }
}
