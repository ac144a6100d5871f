/*
 * Applies a Difference to a sequence without changing the source. It returns the normalized
 * additions when the source is null, and otherwise a lazily evaluated Except/Union query.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Differences {
  public static class EnumerableExtensions {
    public static IEnumerable<T> Patch<T>(this IEnumerable<T> list, Difference<T> difference, IEqualityComparer<T> equalityComparer = null) {
      if (difference == null) {
        return list;
      }
      difference = difference.Normalize(equalityComparer);
      if (ReferenceEquals(list, null)) {
        return difference.ToAdd;
      }
      if (!Difference.IsNullOrEmpty(difference)) {
        // Union also removes duplicates already present in the source list.
        return list.Except(difference.ToDelete, equalityComparer).Union(difference.ToAdd, equalityComparer);
      }
      return list;
    }
  }
}
