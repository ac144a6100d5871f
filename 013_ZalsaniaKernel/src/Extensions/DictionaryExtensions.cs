using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Zalsania.Kernel.Conversion;

namespace Zalsania.Kernel.Extensions {
	/// <summary>
	/// Defines extensions on <see cref="IDictionary{TKey,TValue}"/>.
	/// </summary>
	public static class DictionaryExtensions {
		/// <summary>
		/// Converts the specified enumerable to <see cref="IDictionary{TKey,TValue}"/> if it is possible (optimized).
		/// </summary>
		/// <param name="enumerable">The enumerable.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns>IDictionary{TKey, TValue}.</returns>
		public static IDictionary<TKey, TValue> AsDictionary<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> enumerable, IEqualityComparer<TKey> equalityComparer = null) {
			if(enumerable == null) {
				return null;
			}

			// The cast returns the caller's own instance, so writes to the result change the
			// source; the comparer is ignored in that case.
			return (enumerable as IDictionary<TKey, TValue>) ?? enumerable.ToDictionary(equalityComparer);
		}

		/// <summary>
		/// Merges the specified source dictionary with another dictionary, replacing existing entries.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <typeparam name="TKey1">The type of the key of another dictionary.</typeparam>
		/// <typeparam name="TValue1">The type of the value of another dictionary.</typeparam>
		/// <param name="dictionary">The dictionary to be the target of the mergee.</param>
		/// <param name="toMerge">The enumerable, representing source of the merge.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns><see cref="IDictionary{TKey,TValue}"/> containing merged result.</returns>
		/// <exception cref="System.ArgumentException">If the value for the key cannot be replaced.</exception>
		public static IDictionary<TKey, TValue> Merge<TKey, TValue, TKey1, TValue1>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey1, TValue1>> toMerge, IEqualityComparer<TKey> equalityComparer = null) where TKey1 : TKey where TValue1 : TValue {
			// Merging a dictionary into itself would enumerate and write the same instance, so it
			// is returned unchanged.
			if(toMerge == null || ReferenceEquals(dictionary, toMerge)) {
				return dictionary;
			}

			// A null target gets a fresh dictionary, so the caller must use the return value to
			// see the merged result.
			var resultDict = dictionary ?? new Dictionary<TKey, TValue>(equalityComparer);
			// Null keys are skipped because a Dictionary indexer throws on them; later duplicates
			// overwrite earlier ones, e.g. (a,1),(a,2) leaves a=2.
			foreach(var kv in toMerge.Where(kv => !Equals(kv.Key, null))) {
				resultDict[kv.Key] = kv.Value;
			}

			return resultDict;
		}

		/// <summary>
		/// Merges the specified source dictionary with multiple dictionaries, where next enumerable would override previous entries.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <typeparam name="TKey1">The type of the key of additional dictionaries.</typeparam>
		/// <typeparam name="TValue1">The type of the value of additional dictionaries.</typeparam>
		/// <param name="dictionary">The dictionary to be the target of the mergee.</param>
		/// <param name="toMerge">The enumerable of enumerables, representing source of the merge.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns><see cref="IDictionary{TKey,TValue}"/> containing merged result.</returns>
		/// <exception cref="System.ArgumentException">If the value for the key cannot be replaced.</exception>
		public static IDictionary<TKey, TValue> Merge<TKey, TValue, TKey1, TValue1>(this IDictionary<TKey, TValue> dictionary, IEnumerable<IEnumerable<KeyValuePair<TKey1, TValue1>>> toMerge, IEqualityComparer<TKey> equalityComparer = null) where TKey1 : TKey where TValue1 : TValue {
			// Each source overwrites keys from the ones before it, e.g. merging {a=1} then {a=2}
			// gives a=2; null inner sequences are skipped by Merge.
			return toMerge != null ? toMerge.Aggregate(dictionary ?? new Dictionary<TKey, TValue>(equalityComparer), (current, dict1) => current.Merge(dict1)) : dictionary;
		}

		/// <summary>
		/// Merges the specified dictionary with enumerable, applying transformations 
		/// required to pre-compute dictionary data based on source enumerable, overriding existing entries.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <typeparam name="TSource">The type of the items in <paramref name="items" />.</typeparam>
		/// <param name="dict">The dictionary to be the target of the mergee.</param>
		/// <param name="items">The enumerable to be the source data of the merge.</param>
		/// <param name="keyFunc">The function to project key out of each source data item.</param>
		/// <param name="valueSelector">The function to project value out of each source data item.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns><see cref="IDictionary{TKey,TValue}" /> containing merged result.</returns>
		/// <exception cref="System.ArgumentException">If the value for the key cannot be replaced.</exception>
		public static IDictionary<TKey, TValue> Merge<TKey, TValue, TSource>(this IDictionary<TKey, TValue> dict, IEnumerable<TSource> items, Func<TSource, TKey> keyFunc, Func<TSource, TValue> valueSelector, IEqualityComparer<TKey> equalityComparer = null) {
			// The projections run lazily during the merge, so an exception from keyFunc or
			// valueSelector surfaces mid-merge and leaves the entries already written in place.
			return !ReferenceEquals(items, null) ? dict.Merge(items.Select(it => new KeyValuePair<TKey, TValue>(keyFunc(it), valueSelector(it))), equalityComparer) : dict;
		}

		/// <summary>
		/// Safely determines whether the specified key is present in dictionary.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="dictionary">The dictionary to look the key in.</param>
		/// <param name="key">The key to be check for present.</param>
		/// <returns><c>true</c> if the key was found, <c>false</c> otherwise.</returns>
		public static bool SafeContainsKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) {
			// A null key would make ContainsKey throw, so it is reported as absent.
			if(dictionary == null || Equals(key, null)) {
				return false;
			}

			return dictionary.ContainsKey(key);
		}

		/// <summary>
		/// Safely gets the value from the dictionary.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="key">The key.</param>
		/// <param name="defaultValue">The default value (or fallback when 'default' is not useful).</param>
		/// <param name="fallbackToDefaultPredicate">The predicate used to determine whether default value should be used (e.g. empty string, null, 0).</param>
		/// <returns>TValue.</returns>
		public static TValue SafeGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue), Func<TValue, bool> fallbackToDefaultPredicate = null) {
			if(dictionary == null || Equals(key, null)) {
				return defaultValue;
			}

			TValue v;
			// A present value that matches the predicate is treated as missing, e.g. an empty
			// string returns defaultValue.
			if(!dictionary.TryGetValue(key, out v) || (fallbackToDefaultPredicate != null && fallbackToDefaultPredicate(v))) {
				return defaultValue;
			}

			return v;
		}

		/// <summary>
		/// Safely gets the value from the dictionary with conversion performed.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <typeparam name="T">The type of the requested data.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="key">The key.</param>
		/// <param name="converter">The converter.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>T.</returns>
		public static T SafeGetValue<TKey, TValue, T>(this IDictionary<TKey, TValue> dictionary, TKey key, IConverter converter = null, T defaultValue = default(T)) {
			TValue v;
			// The dictionary and null-key checks come first so TryGetValue is never called with a
			// null key.
			if(dictionary == null || Equals(key, null) || !dictionary.TryGetValue(key, out v)) {
				return defaultValue;
			}

			try {
				// Any conversion failure is swallowed and yields defaultValue, so a bad value and
				// a missing key look the same to the caller.
				return (converter ?? SmartConverter.Instance).ChangeType<T>(v);
			} catch(Exception) {
				return defaultValue;
			}
		}

		/// <summary>
		/// Safely gets the value from the string dictionary with conversion performed.
		/// </summary>
		/// <typeparam name="T">The type of the requested data.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="key">The key.</param>
		/// <param name="converter">The converter.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>T.</returns>
		public static T SafeGetValue<T>(this IDictionary<string, string> dictionary, string key, IConverter converter = null, T defaultValue = default(T)) {
			return dictionary.SafeGetValue<string, string, T>(key, converter, defaultValue);
		}

		/// <summary>
		/// Safely gets the value from the dictionary with conversion performed.
		/// </summary>
		/// <typeparam name="T">The type of the requested data.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="key">The key.</param>
		/// <param name="converter">The converter.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>T.</returns>
		public static T SafeGetValue<T>(this IDictionary<string, object> dictionary, string key, IConverter converter = null, T defaultValue = default(T)) {
			return dictionary.SafeGetValue<string, object, T>(key, converter, defaultValue);
		}

		/// <summary>
		/// Transforms the Enumerable with keys and values into dictionary
		/// applying provided filter predicate on sequence.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="dictionary">The enumerable, containing key-value pairs.</param>
		/// <param name="filterPredicate">The filter predicate.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns>IDictionary{TKey, TValue}.</returns>
		public static IDictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> dictionary, Func<KeyValuePair<TKey, TValue>, bool> filterPredicate = null, IEqualityComparer<TKey> equalityComparer = null) {
			if(dictionary == null) {
				return null;
			}

			var result = new Dictionary<TKey, TValue>(equalityComparer);
			var enumerable = filterPredicate == null ? dictionary : dictionary.Where(filterPredicate);

			// Routing through Merge drops null keys and lets later duplicates win, unlike
			// Enumerable.ToDictionary, which throws on both.
			return result.Merge(enumerable);
		}

		/// <summary>
		/// Transforms the Enumerable with keys and values into dictionary
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="dictionary">The enumerable, containing key-value pairs.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns>IDictionary{TKey, TValue}.</returns>
		public static IDictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> dictionary, IEqualityComparer<TKey> equalityComparer = null) {
			// Passing null explicitly selects the predicate overload, which skips filtering.
			return dictionary.ToDictionary(null, equalityComparer);
		}

		/// <summary>
		/// Transforms the an IDictionary in an generic dictionary with safe conversion of source keys and values.
		/// </summary>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="dictionary">The enumerable, containing key-value pairs.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <param name="converter">The value converter.</param>
		/// <returns>IDictionary{TKey, TValue}.</returns>
		public static IDictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IDictionary dictionary, IEqualityComparer<TKey> equalityComparer = null, IConverter converter = null) {
			if(dictionary == null) {
				return null;
			}

			converter = converter ?? SmartConverter.Instance;
			// Entries are read through the keys and the indexer; a key or value that fails conversion throws
			// here, since nothing catches the exception.
			return dictionary.Keys.Cast<object>().ToDictionarySafe(k => converter.ChangeType<TKey>(k), k => converter.ChangeType<TValue>(dictionary[k]), equalityComparer);
		}

		/// <summary>
		/// Safe conversion of the enumerable source to dictionary using provided key and value selection projections.
		/// </summary>
		/// <typeparam name="TSource">The type of the source.</typeparam>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="source">The source enumerable.</param>
		/// <param name="keySelector">The key selector projection.</param>
		/// <param name="valueSelector">The value selector projection.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns>IDictionary{TKey, TValue}.</returns>
		public static IDictionary<TKey, TValue> ToDictionarySafe<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector, IEqualityComparer<TKey> equalityComparer = null) {
			// Duplicate keys do not throw: the last projected pair wins, and pairs with null keys
			// are dropped.
			return source?.Select(it => new KeyValuePair<TKey, TValue>(keySelector(it), valueSelector(it))).ToDictionary(equalityComparer: equalityComparer);
		}

		/// <summary>
		/// Safe conversion of the enumerable source to dictionary using provided key and value selection projections.
		/// </summary>
		/// <typeparam name="TSource">The type of the source.</typeparam>
		/// <typeparam name="TKey">The type of the key.</typeparam>
		/// <param name="source">The source enumerable.</param>
		/// <param name="keySelector">The key selector projection.</param>
		/// <param name="equalityComparer">The equality comparer.</param>
		/// <returns>IDictionary{TKey, TValue}.</returns>
		public static IDictionary<TKey, TSource> ToDictionarySafe<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> equalityComparer = null) {
			// Each item is stored under its own projected key; for a duplicate key the later item
			// replaces the earlier one.
			return source?.Select(it => new KeyValuePair<TKey, TSource>(keySelector(it), it)).ToDictionary(equalityComparer: equalityComparer);
		}
	}
}
