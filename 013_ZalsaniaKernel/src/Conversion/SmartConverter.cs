/*
 * Converts strings and arbitrary objects to a requested runtime type. It tries, in a fixed order,
 * per-instance tables of string-to-object and object-to-object converter functions, then a
 * fallback that handles enums, nullable types and IConvertible values under the invariant culture.
 * Lookups for Nullable<T> fall back to the entry registered for T, so registering int also covers
 * int?. Every public conversion swallows exceptions and returns null, or default(T) in the generic
 * overloads, so callers see a failure only as a missing result. The tables can be extended through
 * the constructor or the Add overloads, and a shared default instance is exposed through Instance.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using Zalsania.Kernel.Encoding;
using Zalsania.Kernel.Extensions;

#endregion

namespace Zalsania.Kernel.Conversion {
  public class SmartConverter : IConfigurableConverter {
    /// <summary>
    /// Created on the first read of Instance; Lazy&lt;T&gt; in its default mode builds it once even
    /// under concurrent access. Because Add mutates the tables, changes made through Instance are
    /// seen by every caller that uses it.
    /// </summary>
    private static readonly Lazy<SmartConverter> instanceLazy = new Lazy<SmartConverter>(() => new SmartConverter());

    /// <summary>
    /// The built-in parsers use the invariant culture, so "1.5" parses as one and a half for
    /// decimal and double whatever the thread culture is. Input that does not parse throws, and
    /// ChangeType turns that into null.
    /// </summary>
    private static readonly Func<string, object> stringToString = s => Convert.ChangeType(s, typeof(string), CultureInfo.InvariantCulture);
    private static readonly Func<string, object> stringToBoolean = ToBoolean;
    private static readonly Func<string, object> stringToInt = s => Convert.ChangeType(s, typeof(int), CultureInfo.InvariantCulture);
    private static readonly Func<string, object> stringToDecimal = s => Convert.ChangeType(s, typeof(decimal), CultureInfo.InvariantCulture);
    private static readonly Func<string, object> stringToDouble = s => Convert.ChangeType(s, typeof(double), CultureInfo.InvariantCulture);
    private static readonly Func<string, object> stringToDateTime = s => Convert.ChangeType(s, typeof(DateTime), CultureInfo.InvariantCulture);
    private static readonly Func<string, object> stringToObject = s => Convert.ChangeType(s, typeof(object), CultureInfo.InvariantCulture);
    /// <summary>
    /// Unlike the other parsers this one never throws: any text GuidEncoder.TryParse rejects,
    /// including null, becomes Guid.Empty rather than null.
    /// </summary>
    private static readonly Func<string, object> stringToGuid = s => {
                                                                  Guid guid;
                                                                  if (!GuidEncoder.TryParse(s, out guid)) {
                                                                    guid = Guid.Empty;
                                                                  }
                                                                  return guid;
                                                                };

    /// <summary>
    /// Empty unless filled through the constructor or Add. It is consulted for non-string sources,
    /// and in the string overload only after the string table has no match.
    /// </summary>
    private readonly IDictionary<Type, Func<object, object>> objToObjFunctions = new Dictionary<Type, Func<object, object>>();

    /// <summary>
    /// Each instance gets its own copy of the built-in string parsers, so Add on one converter does
    /// not affect another.
    /// </summary>
    private readonly IDictionary<Type, Func<string, object>> stringToObjFunctions = new Dictionary<Type, Func<string, object>> {
                                                                                                                               {
                                                                                                                                 typeof (string),
                                                                                                                                 stringToString
                                                                                                                               },
                                                                                                                               {
                                                                                                                                 typeof (bool),
                                                                                                                                 stringToBoolean
                                                                                                                               },
                                                                                                                               {
                                                                                                                                 typeof (int),
                                                                                                                                 stringToInt
                                                                                                                               },
                                                                                                                               {
                                                                                                                                 typeof (decimal),
                                                                                                                                 stringToDecimal
                                                                                                                               },
                                                                                                                               {
                                                                                                                                 typeof (double),
                                                                                                                                 stringToDouble
                                                                                                                               },
                                                                                                                               {
                                                                                                                                 typeof (DateTime),
                                                                                                                                 stringToDateTime
                                                                                                                               },
                                                                                                                               {
                                                                                                                                 typeof (object),
                                                                                                                                 stringToObject
                                                                                                                               },
                                                                                                                               {
                                                                                                                                 typeof (Guid),
                                                                                                                                 stringToGuid
                                                                                                                               }};

    /// <summary>
    /// Extra entries are applied over the built-ins, so a pair whose key is already present, for
    /// example typeof(int), replaces the default parser for that type.
    /// </summary>
    public SmartConverter(
      IEnumerable<KeyValuePair<Type, Func<string, object>>> additionalStringToObjFuncs = null, IEnumerable<KeyValuePair<Type, Func<object, object>>> additionalObjToObjFuncs = null) {
      if (additionalStringToObjFuncs != null) {
        foreach (var keyValuePair in additionalStringToObjFuncs) {
          stringToObjFunctions[keyValuePair.Key] = keyValuePair.Value;
        }
      }
      if (additionalObjToObjFuncs != null) {
        foreach (var keyValuePair in additionalObjToObjFuncs) {
          objToObjFunctions[keyValuePair.Key] = keyValuePair.Value;
        }
      }
    }

    public static SmartConverter Instance {
      get { return instanceLazy.Value; }
    }

    #region IConfigurableConverter Members

    public object ChangeType(string str, Type toType) {
      try {
        // String targets return the input unchanged, including null, without consulting the
        // tables, so a registered string parser is never used here.
        if (toType == typeof (string)) {
          return str;
        }
        var convertFunc = GetStringToObjFunction(toType);
        if (convertFunc != null) {
          return convertFunc(str);
        }

        // When only an object-to-object function exists for the target, the string itself is
        // passed to it as the object source.
        var objToObjFunction = GetObjToObjFunction(toType);
        if (objToObjFunction != null) {
          return objToObjFunction(str);
        }

        return DefaultChangeType(str, toType);
      } catch (Exception) {
        return null;
      }
    }

    public T ChangeType<T>(string str) {
      try {
        // When the inner call returns null for a value type T, the unboxing cast throws and the
        // catch returns default(T): ChangeType<int>("abc") gives 0, while ChangeType<int?>("abc")
        // gives null.
        return (T)ChangeType(str, typeof(T));
      } catch (Exception) {
        return default(T);
      }
    }

    public object ChangeType(object obj, Type toType) {
      try {
        // A null source goes straight to the fallback, which returns null for every target.
        if (obj == null) {
          return DefaultChangeType(null, toType);
        }
        var actualType = obj.GetType();
        if (actualType == toType) {
          return obj;
        }
        // Covers base classes, interfaces and typeof(object), all of which return the same
        // reference without conversion.
        if (toType.IsAssignableFrom(actualType)) {
          return obj;
        }
        // In this overload, string sources skip the object-to-object table and go to the string
        // parsers instead.
        if (!(obj is string)) {
          var objToObjFunction = GetObjToObjFunction(toType);
          if (objToObjFunction != null) {
            return objToObjFunction(obj);
          }
        }
        // Non-string sources are rendered with the invariant culture and reparsed. The double 1.5
        // becomes "1.5" and then 1.5m for decimal, and the int 1 becomes "1", which ToBoolean maps
        // to true.
        var convertFunc = GetStringToObjFunction(toType);
        if (convertFunc != null) {
          return convertFunc(Convert.ToString(obj, CultureInfo.InvariantCulture));
        }
        return DefaultChangeType(obj, toType);
      } catch (Exception) {
        return null;
      }
    }

    public T ChangeType<T>(object obj) {
      try {
        if (obj is T) {
          return (T)obj;
        }
        return (T)ChangeType(obj, typeof(T));
      } catch (Exception) {
        return default(T);
      }
    }

    /// <summary>
    /// Passing null removes any entry for the type and then stores null under it. The lookup
    /// methods treat a null entry like no entry and fall through to the next stage.
    /// </summary>
    public void Add(Type type, Func<string, object> stringToObjFunc) {
      if (stringToObjFunc == null && stringToObjFunctions.ContainsKey(type)) {
        stringToObjFunctions.Remove(type);
      }
      stringToObjFunctions[type] = stringToObjFunc;
    }

    public void Add<T>(Func<string, object> stringToObjFunc) {
      Add(typeof(T), stringToObjFunc);
    }

    public void Add(Type type, Func<object, object> objToObjFunc) {
      if (objToObjFunc == null && objToObjFunctions.ContainsKey(type)) {
        objToObjFunctions.Remove(type);
      }
      objToObjFunctions[type] = objToObjFunc;
    }

    public void Add<T>(Func<object, object> objToObjFunc) {
      Add(typeof(T), objToObjFunc);
    }

    #endregion

    /// <summary>
    /// Final stage when no table function matches; subclasses can override it to change how
    /// unregistered target types are handled.
    /// </summary>
    protected virtual object DefaultChangeType(object value, Type toType) {
      if (value == null) {
        return null;
      }
      // Enum strings are parsed case-insensitively, so "red" matches a member named Red; a failed
      // parse yields null instead of throwing.
      if (toType.IsEnum) {
        var str = value as string;
        object result;
        if (str != null) {
          try {
            result = Enum.Parse(toType, str, true);
          } catch {
            result = null;
          }
        } else {
          try {
            // Numeric and other sources are converted to the enum's underlying value and accepted
            // only if that value is a declared member. So 7, for an enum with no member equal to
            // 7, yields null.
            var evidence = Enum.ToObject(toType, value);
            result = Enum.IsDefined(toType, evidence) ? evidence : null;
          } catch {
            result = null;
          }
        }
        return result;
      }
      // Reached for nullable targets whose underlying type has no table entry, such as a nullable
      // enum. The value is converted to the underlying type through the object overload, so "red"
      // to MyEnum? ends in the enum branch above.
      if (toType.IsGenericType && toType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
        var nullableUnderlyingType = toType.GetGenericArguments()[0];
        return ChangeType(value, nullableUnderlyingType);
      }
      return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Empty or whitespace text gives null, and "true" or "FALSE" parse in any letter case. Integer
    /// text maps zero to false and any other value to true, so "-3" is true. Any other text, such
    /// as "yes", gives null.
    /// </summary>
    private static object ToBoolean(string s) {
      if (string.IsNullOrWhiteSpace(s)) {
        return null;
      }
      bool boolValue;
      if (bool.TryParse(s, out boolValue)) {
        return boolValue;
      }
      int intValue;
      if (int.TryParse(s, out intValue)) {
        return Convert.ToBoolean(intValue);
      }
      return null;
    }

    /// <summary>
    /// An exact entry wins; otherwise a Nullable&lt;T&gt; target uses the entry for T. So int? gets
    /// the int parser, and an empty string there throws and becomes null through ChangeType.
    /// </summary>
    private Func<string, object> GetStringToObjFunction(Type toType) {
      var convertFunc = stringToObjFunctions.SafeGetValue(toType);
      if (convertFunc != null) {
        return convertFunc;
      }
      if (toType.IsGenericType && toType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
        var nullableUnderlyingType = toType.GetGenericArguments()[0];
        convertFunc = stringToObjFunctions.SafeGetValue(nullableUnderlyingType);
        return convertFunc;
      }
      return null;
    }

    /// <summary>
    /// Same two-step lookup as for the string table: the exact type first, then the underlying type
    /// of a Nullable&lt;T&gt;.
    /// </summary>
    private Func<object, object> GetObjToObjFunction(Type toType) {
      var convertFunc = objToObjFunctions.SafeGetValue(toType);
      if (convertFunc != null) {
        return convertFunc;
      }
      if (toType.IsGenericType && toType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
        var nullableUnderlyingType = toType.GetGenericArguments()[0];
        convertFunc = objToObjFunctions.SafeGetValue(nullableUnderlyingType);
        return convertFunc;
      }
      return null;
    }
  }
}
