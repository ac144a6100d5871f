/*
 * Holds a URI's query as a string dictionary whose keys are compared by a chosen comparer. Parse
 * fills it from query text and ToString escapes it back. Every write made after construction
 * raises Changed, so one listener can keep an outside copy of the query in step. Reads and the
 * constructors never raise it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.UriManipulation
{
  /// <summary>
  /// The editable query parameters of a URI. Every edit raises Changed, which UriBuilderExt uses to
  /// write the query back into its builder.
  /// </summary>
  public class QueryInfo : IDictionary<string, string>
  {
    /// <summary>
    /// Keys are compared by the comparer chosen at construction, so "ID" and "id" are one parameter
    /// under the default case-insensitive comparer.
    /// </summary>
    private readonly Dictionary<string, string> parameters;

    public event EventHandler Changed;

    public QueryInfo (Uri uri, IEqualityComparer<string> comparer)
    {
      // A null comparer falls back to invariant, case-insensitive matching. Parse here raises no
      // Changed event.
      parameters = new Dictionary<string, string>(comparer ?? StringComparer.InvariantCultureIgnoreCase);
      Parse(UriHelper.GetQueryString(uri));
    }

    public QueryInfo (IDictionary<string, string> parameters)
    {
      // Always case-insensitive, whatever the source's comparer. Source keys that differ only by
      // case collapse into one, and the later one wins instead of throwing.
      this.parameters = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
      if (parameters != null)
        foreach (var pair in parameters) this.parameters[pair.Key] = pair.Value;
    }

    /// <summary>
    /// Copies source, running each value through the manipulator's converter for its key:
    /// ConvertBack when back is set, else Convert.
    /// </summary>
    public QueryInfo (IDictionary<string, string> source, QueryParameterManipulator manipulator, bool back)
      : this(source)
    {
      if (manipulator == null) return;
      // The keys are snapshotted with ToList so values can be overwritten while looping. Keys with
      // no converter keep their value.
      foreach (var key in parameters.Keys.ToList()) {
        var converter = manipulator.GetConverter(key);
        if (converter != null)
          parameters[key] = back ? converter.ConvertBack(parameters[key]) : converter.Convert(parameters[key]);
      }
    }

    public void Load (string query)
    {
      // Replaces every parameter. Changed is raised once, even when query is null or empty and the
      // result is empty.
      parameters.Clear();
      Parse(query);
      OnChanged();
    }

    public void Load (IDictionary<string, string> other)
    {
      // The pairs are copied before Clear, so Load(this) keeps the old pairs instead of emptying
      // its own source. Null loads an empty set.
      var copy = other == null ? new List<KeyValuePair<string, string>>() : other.ToList();
      parameters.Clear();
      foreach (var pair in copy) parameters[pair.Key] = pair.Value;
      OnChanged();
    }

    public void Merge (IDictionary<string, string> other)
    {
      if (other == null) return;
      // Incoming keys overwrite existing ones under this comparer. A null argument raises nothing,
      // but an empty one still raises Changed.
      foreach (var pair in other.ToList()) parameters[pair.Key] = pair.Value;
      OnChanged();
    }

    /// <summary>
    /// Without a leading '?', which UriBuilder.Query adds itself.
    /// </summary>
    public override string ToString ()
    {
      // Example: {"a b": "x&y", "k": null} gives "a%20b=x%26y&k=". Pairs appear in the
      // dictionary's enumeration order.
      return string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
    }

    private void Parse (string query)
    {
      if (string.IsNullOrEmpty(query)) return;
      // Leading '?' characters are trimmed and empty pieces are skipped, so "?a=1&&b" yields a and
      // b. A repeated key keeps its last value.
      foreach (var part in query.TrimStart('?').Split(new[] {'&'}, StringSplitOptions.RemoveEmptyEntries)) {
        // Only the first '=' splits, so "k=a=b" gives key k and value "a=b". A piece with no '='
        // gets an empty value.
        var index = part.IndexOf('=');
        var key = index < 0 ? part : part.Substring(0, index);
        var value = index < 0 ? "" : part.Substring(index + 1);
        parameters[Unescape(key)] = Unescape(value);
      }
    }

    private static string Unescape (string value)
    {
      // '+' becomes a space before unescaping, so an escaped plus survives: "a+b%2Bc" becomes "a
      // b+c".
      return Uri.UnescapeDataString(value.Replace('+', ' '));
    }

    private void OnChanged ()
    {
      // The handler is copied to a local so an unsubscribe between the null check and the call
      // can't make the call hit null.
      var handler = Changed;
      if (handler != null) handler(this, EventArgs.Empty);
    }

    public string this[string key] {
      // A missing key throws KeyNotFoundException. Use TryGetValue to probe.
      get { return parameters[key]; }
      set {
        parameters[key] = value;
        OnChanged();
      }
    }

    public ICollection<string> Keys {
      get { return parameters.Keys; }
    }

    public ICollection<string> Values {
      get { return parameters.Values; }
    }

    public int Count {
      get { return parameters.Count; }
    }

    public bool IsReadOnly {
      get { return false; }
    }

    public void Add (string key, string value)
    {
      // A duplicate key, under this comparer, throws before Changed is raised.
      parameters.Add(key, value);
      OnChanged();
    }

    public void Add (KeyValuePair<string, string> item)
    {
      Add(item.Key, item.Value);
    }

    public bool Remove (string key)
    {
      // Changed is raised only when a key was actually removed.
      var removed = parameters.Remove(key);
      if (removed) OnChanged();
      return removed;
    }

    public bool Remove (KeyValuePair<string, string> item)
    {
      // The key is matched by the comparer but the value by ordinary string equality, so a pair
      // with the same key and a different value is left in place.
      return Contains(item) && Remove(item.Key);
    }

    public void Clear ()
    {
      // Raises Changed even when the dictionary was already empty.
      parameters.Clear();
      OnChanged();
    }

    public bool Contains (KeyValuePair<string, string> item)
    {
      return ((ICollection<KeyValuePair<string, string>>) parameters).Contains(item);
    }

    public bool ContainsKey (string key)
    {
      return parameters.ContainsKey(key);
    }

    public bool TryGetValue (string key, out string value)
    {
      return parameters.TryGetValue(key, out value);
    }

    public void CopyTo (KeyValuePair<string, string>[] array, int arrayIndex)
    {
      ((ICollection<KeyValuePair<string, string>>) parameters).CopyTo(array, arrayIndex);
    }

    public IEnumerator<KeyValuePair<string, string>> GetEnumerator ()
    {
      return parameters.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator ()
    {
      return GetEnumerator();
    }
  }
}
