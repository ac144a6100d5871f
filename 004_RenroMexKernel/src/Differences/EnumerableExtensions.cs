/*
 * Extension methods that test a Difference for emptiness and apply one to a sequence without
 * changing the source.
 */
namespace RenroMex.Kernel.Differences
{
    using System.Collections.Generic;
    using System.Linq;

    public static class EnumerableExtensions
    {
        #region Public Methods and Operators

        public static bool IsNullOrEmpty<T>(this Difference<T> difference)
        {
            return Difference.IsNullOrEmpty(difference);
        }

        /// <summary>
        /// Returns a lazily evaluated sequence: the source minus the normalized deletions, followed
        /// by the additions appended through Union. A null difference returns the source as it is,
        /// and a null source yields just the additions.
        /// </summary>
        public static IEnumerable<T> Patch<T>(
            this IEnumerable<T> list,
            Difference<T> difference,
            IEqualityComparer<T> equalityComparer = null)
        {
            if (difference == null)
            {
                return list;
            }
            difference = difference.Normalize(equalityComparer);
            if (ReferenceEquals(list, null))
            {
                return difference.ToAdd;
            }
            if (!Difference.IsNullOrEmpty(difference))
            {
                return list.Except(difference.ToDelete, equalityComparer).Union(difference.ToAdd);
            }
            return list;
        }

        #endregion
    }
}
