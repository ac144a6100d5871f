/*
 * Applies a Difference to a list in place. The difference is normalized first, its deletions are
 * removed, then its additions are added or replace equal items, depending on replaceExisting.
 */
using System.Collections.Generic;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Differences {
  public static class ListExtensions {
    public static void ApplyPatch<T>(this IList<T> list, Difference<T> difference, IEqualityComparer<T> equalityComparer = null, bool replaceExisting = true) {
      if (difference == null) {
        return;
      }
      difference = difference.Normalize(equalityComparer);
      if (Difference.IsNullOrEmpty(difference)) {
        return;
      }
      list.RemoveRange(difference.ToDelete, equalityComparer);
      if (!ReferenceEquals(difference.ToAdd, null)) {
        list.AddOrReplaceRange(difference.ToAdd, equalityComparer, replaceExisting);
      }
    }
  }
}
