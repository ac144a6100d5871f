/*
 * Applies a Difference to a list in place, removing its deletions before adding its additions.
 */
namespace RenroMex.Kernel.Differences
{
    using System.Collections.Generic;

    using Zalsania.Kernel.Extensions;

    public static class ListExtensions
    {
        #region Public Methods and Operators

        public static void ApplyPatch<T>(
            this IList<T> list,
            Difference<T> difference,
            IEqualityComparer<T> equalityComparer = null, bool replaceExisting = true)
        {
            if (difference == null)
            {
                return;
            }
            // Because the difference is normalized first, an item on both sides ends up added
            // rather than removed, and a null or empty difference leaves the list unchanged.
            difference = difference.Normalize(equalityComparer);
            if (Difference.IsNullOrEmpty(difference))
            {
                return;
            }

            list.RemoveRange(difference.ToDelete, equalityComparer);
            if (!ReferenceEquals(difference.ToAdd, null))
            {
                // replaceExisting is passed on to AddOrReplaceRange, which decides what happens
                // when an addition matches an existing element.
                list.AddOrReplaceRange(difference.ToAdd, equalityComparer, replaceExisting);
            }
        }

        #endregion
    }
}
