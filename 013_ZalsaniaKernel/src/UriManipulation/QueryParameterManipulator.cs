using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.UriManipulation
{
  /// <summary>
  /// Picks a converter for a query parameter. A base query names, under a converter's key, the
  /// parameters that converter handles as a comma-separated list, e.g. "crypt=id,token".
  /// </summary>
  public class QueryParameterManipulator
  {
    private readonly IDictionary<string, IConverter<string>> converters;
    private readonly IDictionary<string, IConverter<string>> byParameter;

    public QueryParameterManipulator (IDictionary<string, IConverter<string>> converters)
      : this(converters, new Dictionary<string, IConverter<string>>(StringComparer.InvariantCultureIgnoreCase))
    {
    }

    private QueryParameterManipulator (IDictionary<string, IConverter<string>> converters, IDictionary<string, IConverter<string>> byParameter)
    {
      this.converters = converters ?? new Dictionary<string, IConverter<string>>();
      this.byParameter = byParameter;
    }

    /// <summary>
    /// A manipulator bound to baseParameters: each parameter listed under a converter's key goes
    /// through that converter.
    /// </summary>
    public QueryParameterManipulator WithParameters (IDictionary<string, string> baseParameters)
    {
      var map = new Dictionary<string, IConverter<string>>(StringComparer.InvariantCultureIgnoreCase);
      if (baseParameters != null) {
        foreach (var pair in baseParameters) {
          var converter = converters.Where(c => string.Equals(c.Key, pair.Key, StringComparison.InvariantCultureIgnoreCase)).Select(c => c.Value).FirstOrDefault();
          if (converter == null || pair.Value == null) continue;
          foreach (var name in pair.Value.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries))
            map[name.Trim()] = converter;
        }
      }
      return new QueryParameterManipulator(converters, map);
    }

    /// <summary>
    /// The converter for a parameter, or null when it is passed as it is.
    /// </summary>
    public IConverter<string> GetConverter (string parameterName)
    {
      IConverter<string> converter;
      return parameterName != null && byParameter.TryGetValue(parameterName, out converter) ? converter : null;
    }
  }
}
