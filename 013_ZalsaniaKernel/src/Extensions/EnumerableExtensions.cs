using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;

using Zalsania.Kernel.Conversion;

namespace Zalsania.Kernel.Extensions {
	/// <summary>
	/// Defines extensions on <see cref="IEnumerable{T}"/>.
	/// </summary>
	public static class EnumerableExtensions {
		/// <summary>
		/// Chunk sequence with default invoker.
		/// </summary>
		/// <param name="source">The source sequence.</param>
		/// <param name="chunkSize">Minimum size of the subsequence.</param>
		/// <returns>IEnumerable&lt;IEnumerable&lt;T&gt;&gt;.</returns>
		public static IEnumerable<IEnumerable<T>> Chunk<T>(this IEnumerable<T> source, int chunkSize) {
			// The trivial invoker just runs each chunk-building step directly.
			return source.Chunk(chunkSize, InvokeTrivial);
		}

		private static T InvokeTrivial<T>(Func<T> func) {
			return func();
		}

		/// <summary>
		/// Chunk sequence with custom enumeration invocations.
		/// </summary>
		/// <param name="source">The source sequence.</param>
		/// <param name="chunkSize">Minimum size of the subsequence.</param>
		/// <param name="invokerFunc">The invoker function. Must not be <c>null</c>.</param>
		/// <returns>IEnumerable&lt;IEnumerable&lt;T&gt;&gt;.</returns>
		public static IEnumerable<IEnumerable<T>> Chunk<T>(this IEnumerable<T> source, int chunkSize, Func<Func<Tuple<IList<T>, bool>>, Tuple<IList<T>, bool>> invokerFunc) {
			// A size of zero or less is treated as 1, so the loop always makes progress.
			var myChunkSize = chunkSize <= 0 ? 1 : chunkSize;
			var enumerable = source;

			// One enumerator is shared across chunks, so each chunk must be fully consumed before
			// the next is built; the enumerator is disposed when enumeration ends or is abandoned.
			using(var enumerator = enumerable.GetEnumerator()) {
			var moveNext = true;

			while(moveNext) {
				// The invoker wraps each chunk read, so a caller can run it under a lock or retry
				// policy.
				var chunkResult = invokerFunc(() => {
					var chunk = new List<T>(myChunkSize);
					var i = 0;
					var hasNext = true;
					// hasNext stays true when the chunk fills, so one more pass runs; with 6 items
					// and size 3 that pass finds nothing and is not yielded.
					while(i < myChunkSize && (hasNext = enumerator.MoveNext())) {
						chunk.Add(enumerator.Current);
						i++;
					}

					return Tuple.Create<IList<T>, bool>(chunk, hasNext);
				});

				moveNext = chunkResult.Item2;

				// An empty final chunk appears when the count is an exact multiple of the size,
				// and is skipped.
				if(chunkResult.Item1.Count > 0) {
					yield return chunkResult.Item1;
				}
			}
			}
		}

		/// <summary>
		/// Converts the specified source sequence to list if it is possible (optimized).
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns>IList&lt;T&gt;.</returns>
		public static IList<T> AsList<T>(this IEnumerable<T> source) {
			// An existing IList is returned as is, not copied, so mutations affect the source.
			return source == null ? null : ((source as IList<T>) ?? source.ToList());
		}

		/// <summary>
		/// Converts the specified source sequence to list if it is possible (optimized).
		/// If some items are not of type T, the result would be <c>null</c>.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns>IList&lt;T&gt;.</returns>
		public static IList<T> AsList<T>(this IEnumerable source) {
			if(source == null) {
				return null;
			}

			// no additional processing required if type is already IList<T>
			var sourceList = source as IList<T>;
			if(sourceList != null) {
				return sourceList;
			}

			var enumerable = source;
			// Counting all items lets a mismatch against the T-typed items detect foreign
			// elements; 3 items with one non-T give 2 against 3, so null is returned.
			var sourceCollection = (source as ICollection<object>) ?? enumerable.Cast<object>().ToList();
			// OfType also drops null elements, so a sequence containing null yields null as well.
			var resultList = sourceCollection.OfType<T>().ToList();
			return resultList.Count != sourceCollection.Count ? null : resultList;
		}

		/// <summary>
		/// Safely checks whether the specified source sequence contains particular value.
		/// </summary>
		/// <param name="source">The source sequence.</param>
		/// <param name="value">The value to look for.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns><c>true</c> if sequence contained value, <c>false</c> otherwise.</returns>
		public static bool SafeContains<T>(this IEnumerable<T> source, T value, IEqualityComparer<T> equalityComparer = null) {
			// A null source reports false rather than throwing.
			return source?.Contains(value, equalityComparer ?? EqualityComparer<T>.Default) ?? false;
		}

		/// <summary>
		/// Converts the source sequence into ObservableCollection.
		/// </summary>
		/// <param name="source">The source sequence.</param>
		/// <returns>IEnumerable&lt;T&gt;.</returns>
		public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) {
			// A null source gives an empty collection, never null.
			return new ObservableCollection<T>(source ?? new T[]{});
		}
	}
}
