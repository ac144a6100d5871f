/*
 * Adds a ToDictionary extension to every object, delegating to one shared DictionaryConverter
 * created when the class is first used.
 */
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Conversion;

namespace Zalsania.Kernel.Extensions {
  public static class DynamicExtensions {
    #region Static members

    private static readonly DictionaryConverter dictionaryConverter = new DictionaryConverter();

    public static IDictionary<string, object> ToDictionary(this object dataObject) {
      return dictionaryConverter.ToDictionary(dataObject);
    }

    #endregion
  }
}
