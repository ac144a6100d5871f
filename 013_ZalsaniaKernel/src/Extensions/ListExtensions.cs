using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Extensions {
	/// <summary>
	/// Defines extensions on <see cref="System.Collections.Generic.IList{T}"/> and <see cref="List{T}"/>.
	/// </summary>
	public static class ListExtensions {

		/// <summary>
		/// Sorts the specified list using <see cref="Comparer{T}.Default">default</see> or specified 
		/// <paramref name="comparer" />.
		/// </summary>
		/// <param name="list">The list to be sorted.</param>
		/// <param name="comparer">The comparer.</param>
		/// <param name="useNative">
		/// If set to <c>true</c> and <paramref name="list"/> is <see cref="List{T}" />, 
		/// then safe optimization with <see cref="List{T}.Sort(System.Collections.Generic.IComparer{T})" /> is made.
		/// </param>
		public static void Sort<T>(this IList<T> list, IComparer<T> comparer = null, bool useNative = true) {
			if(list == null) {
				return;
			}

			// Comparer<T>.Default throws at comparison time if T has no ordering.
			comparer = comparer ?? Comparer<T>.Default;

			if(useNative) {
				var customList = list as List<T>;
				if(customList != null) {
					// List<T>.Sort is unstable; the fallback OrderBy path keeps equal items in
					// their original order.
					customList.Sort(comparer);
					return;
				}
			}

			// now need to check whether the sorted array is different from original
			var sortedList = list.OrderBy(it => it, comparer).ToList();

			// only re-create the list if needed
			if(list.Zip(sortedList, (it1, it2) => !ReferenceEquals(it1, it2)).Any(it => it)) {
				list.Clear();
				list.AddRange(sortedList);
			}
		}

		/// <summary>
		/// Sorts the specified list using <see cref="Comparer{T}.Default" /> or specified
		/// <paramref name="comparerFunc" />.
		/// </summary>
		/// <param name="list">The list to be sorted.</param>
		/// <param name="comparerFunc">The comparer delegate.</param>
		/// <param name="useNative">
		/// If set to <c>true</c> and <paramref name="list" /> is <see cref="List{T}" />,
		/// then safe optimization with <see cref="List{T}.Sort(System.Comparison{T})" /> is made.
		/// </param>
		public static void Sort<T>(this IList<T> list, Func<T, T, int> comparerFunc = null, bool useNative = true) {
			// A null delegate is passed through ToComparer, whose null handling decides the
			// comparer used.
			Sort(list, comparerFunc.ToComparer(), useNative);
		}

		/// <summary>
		/// Removes all items matching the specified predicate, iterating in descending order.
		/// </summary>
		/// <param name="list">The list to be inspected.</param>
		/// <param name="p">The predicate, defining the match.</param>
		/// <returns>Number of removed items. 0, if list itself is <c>null</c> or predicate is <c>null</c>.</returns>
		public static int RemoveAll<T>(this IList<T> list, Func<T, bool> p) {
			// Descending order is the default and the native List<T> path is skipped.
			return list.RemoveAll(p, true, false);
		}

		/// <summary>
		/// Removes all items matching the specified predicate.
		/// </summary>
		/// <param name="list">The list to be inspected.</param>
		/// <param name="p">The predicate, defining the match.</param>
		/// <param name="descending">if set to <c>true</c> - consecutive iteration in descending order.</param>
		/// <param name="useNative">
		/// If set to <c>true</c> and <paramref name="list" /> is <see cref="List{T}" />,
		/// then removal is made with <see cref="List{T}.RemoveAll" /> or <see cref="List{T}.RemoveRange" />.
		/// </param>
		/// <returns>Number of removed items. 0, if list itself is <c>null</c> or predicate is <c>null</c>.</returns>
		public static int RemoveAll<T>(this IList<T> list, Func<T, bool> p, bool descending, bool useNative = true) {
			if(list == null || p == null) {
				return 0;
			}

			var removedCount = 0;
			if(useNative) {
				var customList = list as List<T>;
				if(customList != null) {
					if(!descending) {
						// Ascending removal on List<T> is done in one pass by the built-in
						// RemoveAll.
						return customList.RemoveAll(p.ToPredicate());
					}

					var idx = list.Count - 1;
					while(idx >= 0) {
						// skip all non-matching
						while(idx >= 0 && !p(list[idx])) {
							idx--;
						}

						// remove all matching as a single block
						var rangeCount = 0;
						var lastIdx = idx;
						while(idx >= 0 && p(list[idx])) {
							idx--;
							rangeCount++;
						}

						// if nothing there, break
						if(rangeCount == 0) {
							break;
						}
						
						// if range found - remove it
						removedCount += rangeCount;
						// The block spans from lastIdx down rangeCount items, e.g. lastIdx 7 and
						// count 3 removes indices 5 to 7.
						customList.RemoveRange(lastIdx - rangeCount + 1, rangeCount);
					}
					return removedCount;
				}
			}

			if(descending) {
				// descending iteration - will not suffer from consecutive call of RemoveAt since current index is -1 decremented
				for(var idx = list.Count; idx-- > 0; ) {
					if(p(list[idx])) {
						removedCount++;
						list.RemoveAt(idx);
					}
				}
			} else {
				// ascending iteration - will suffer from consecutive calls of RemoveAt, need index adjustment
				var count = list.Count;
				for(var idx = 0; idx < count; ) {
					if(p(list[idx])) {
						removedCount++;
						list.RemoveAt(idx);
						// After RemoveAt the next item slides into idx, so idx is kept and only
						// the bound shrinks.
						count--;
					} else {
						idx++;
					}
				}
			}

			return removedCount;
		}

		/// <summary>
		/// Removes the range of items defined by enumeration.
		/// </summary>
		/// <param name="list">The list to be inspected.</param>
		/// <param name="toRemove">To remove.</param>
		public static void RemoveRange<T>(this IList<T> list, IEnumerable<T> toRemove) {
			if(list == null) {
				return;
			}

			if(toRemove == null) {
				return;
			}

			// The copy is taken first so toRemove is enumerated once even if it is lazy or derived
			// from the list.
			var listToRemoveUnique = new List<T>(toRemove);
			list.RemoveAll(listToRemoveUnique.Contains);
		}

		/// <summary>
		/// Adds the range of items defined by enumeration.
		/// Validates inconsistent change of collection.
		/// </summary>
		/// <param name="list">The list to be modified.</param>
		/// <param name="toAdd">To add.</param>
		public static void AddRange<T>(this ICollection<T> list, IEnumerable<T> toAdd) {
			// Adding a collection to itself would modify it while enumerating, so that case is a
			// no-op.
			if(list == null || toAdd == null || ReferenceEquals(list, toAdd)) {
				return;
			}

			foreach(var it in toAdd) {
				list.Add(it);
			}
		}

		/// <summary>
		/// Removes the range of items defined by enumeration, using custom comparison.
		/// </summary>
		/// <param name="list">The list to be inspected.</param>
		/// <param name="toRemove">To remove.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		public static void RemoveRange<T>(this IList<T> list, IEnumerable<T> toRemove, IEqualityComparer<T> equalityComparer) {
			if(list == null || toRemove == null) {
				return;
			}

			// A null comparer makes HashSet use the default equality.
			HashSet<T> listToRemove = new HashSet<T>(toRemove, equalityComparer);
			// The Contains extension with a comparer is used here, so the lookup may be a linear
			// scan.
			list.RemoveAll(it => listToRemove.Contains(it, equalityComparer));
		}

		/// <summary>
		/// Merges consecutive enumeration into the list of the same type, optionally replacing existing values with the last values from enumeration.
		/// </summary>
		/// <param name="list">The list.</param>
		/// <param name="toAdd">To add.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <param name="replaceExisting">if set to <c>true</c> - last items in a list are preferred to replace existing values.</param>
		public static void AddOrReplaceRange<T>(this IList<T> list, IEnumerable<T> toAdd, IEqualityComparer<T> equalityComparer = null, bool replaceExisting = true) {
			if(list == null || toAdd == null) {
				return;
			}

			equalityComparer = equalityComparer ?? EqualityComparer<T>.Default;

			// firstly - let's create a list, containing distinct elements from reversed source and reverse it back
			// this would help to use the most recent possible values to _replace_ existing ones
			List<T> addList = toAdd.Reverse().Distinct(equalityComparer).Reverse().ToList();

			// second - find all existing elements
			bool[] exist = new bool[addList.Count];

			// reverse enumeration
			for(int idx = list.Count; idx-- > 0;) {
				// Each list item matches at most one add item because they are distinct, so
				// breaking after the first match is enough.
				for(int addIdx = addList.Count; addIdx-- > 0; ) {
					if(equalityComparer.Equals(list[idx], addList[addIdx])) {
						// means existing element
						exist[addIdx] = true;

						// if we do not need to replace - break = go to next addList[addIdx] item
						if(!replaceExisting) {
							break;
						}

						// possible replacement of existing
						list[idx] = addList[addIdx];
						// break = go to next addList[addIdx] item
						break;
					}
				}
			}

            // third - add all the new items (their absence was flagged and not set to true)
            for(int idx = 0; idx < exist.Length; idx++) {
				// Only items never matched in the list are appended, in their order in addList.
				if(!exist[idx]) {
					list.Add(addList[idx]);
				}
			}
		}
	}
}
