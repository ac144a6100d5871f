/*
 * A ResourceDictionary whose Source loads each URI at most once into a process-wide static cache.
 * It then copies the cached dictionary's merged dictionaries and entries into this instance. Entry
 * values are copied as references, so every instance with the same Source shares the same resource
 * objects.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace RenroMex.Wpf.Assets.Shared
{
	public class SharedResourceDictionary : ResourceDictionary
	{
		/// <summary>
		/// Entries are never removed, and access is not locked.
		/// </summary>
		private static readonly Dictionary<Uri, ResourceDictionary> sharedDictionaries =
			new Dictionary<Uri, ResourceDictionary>();

		public static IDictionary<Uri, ResourceDictionary> SharedDictionaries {
			get { return sharedDictionaries; }
		}

		private Uri source;
		/// <summary>
		/// Hides the base Source, so base.Source stays unset; this setter runs only when the
		/// property is reached through this type.
		/// </summary>
		public new Uri Source {
			get { return source; }
			set {
				source = value;

				// Keyed by the exact Uri given, so two different spellings of one resource are
				// loaded and cached separately.
				var shared = sharedDictionaries.ContainsKey (source) ? sharedDictionaries [source] : null;
				if (shared == null) {
					shared = (ResourceDictionary)Application.LoadComponent (value);
					sharedDictionaries.Add (source, shared);
				}
				CopyInto (this, shared);
			}
		}

		private static void CopySource (ResourceDictionary target, ResourceDictionary original)
		{
			var tDict = target as SharedResourceDictionary;
			var sDict = original as SharedResourceDictionary;
			if (tDict != null && sDict != null) {
				tDict.source = sDict.source;
			}
		}

		private static void CopyInto (ResourceDictionary target, ResourceDictionary original)
		{
			ResourceDictionary		nested;

			foreach (var dict in original.MergedDictionaries) {
				nested = dict is SharedResourceDictionary ?
					new SharedResourceDictionary () : new ResourceDictionary ();
				CopyInto (nested, dict);
				// Sets only the source field, so the nested copy records its URI without reloading
				// or re-caching it.
				CopySource (nested, dict);
				target.MergedDictionaries.Add (nested);
			}

			foreach (System.Collections.DictionaryEntry entry in original) {
				// Add throws on a key that already exists, for example when Source is set twice on
				// one instance.
				target.Add (entry.Key, entry.Value);
			}
		}
	}
}
