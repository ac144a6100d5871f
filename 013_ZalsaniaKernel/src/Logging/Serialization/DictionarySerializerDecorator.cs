/*
 * Writes dictionaries as JSON-like text and leaves every key and value to Serialize, so nested
 * values go through the same chain. Objects implementing the non-generic IDictionary are handled
 * directly; types that only implement IDictionary<,> are routed by reflection to SerializeGeneric
 * with their key and value types. String keys give an object form, {key:value,...}; other keys
 * give an array of {"Key":…,"Value":…} entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Logging.Serialization
{
    public class DictionarySerializerDecorator : AbstractReferenceSerializer
    {
        public override bool TrySerialize(object instance, out string result)
        {
            if (instance == null)
            {
                result = null;
                return false;
            }

            var dictionary = instance as IDictionary;
            if (dictionary == null)
            {
                var type = instance.GetType();
                Type genericInterfaceType;
                {
                    // Reached only for types lacking the non-generic interface; the first
                    // IDictionary<,> in GetInterfaces order decides the type arguments.
                    genericInterfaceType = type.GetInterfaces().FirstOrDefault(it =>
                        it.IsGenericType && it.GetGenericTypeDefinition() == typeof(IDictionary<,>));
                }

                if (genericInterfaceType != null)
                {
                    var genericArguments = genericInterfaceType.GetGenericArguments();
                    // The method is found by its name string, so renaming SerializeGeneric breaks
                    // this lookup.
                    var genericDictionaryMethod = GetType().GetMethod("SerializeGeneric", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    if (genericDictionaryMethod.IsGenericMethodDefinition)
                        genericDictionaryMethod = genericDictionaryMethod.MakeGenericMethod(genericArguments);
                    result = (string)genericDictionaryMethod.Invoke(this, new[] { instance });
                    return true;
                }
                result = null;
                return false;
            }
            var keys = dictionary.Keys.Cast<object>().ToList();
            // The form is chosen by the actual keys, not the declared key type. A Hashtable whose
            // keys are all strings gets the object form, and an empty dictionary passes All and
            // becomes {}.
            if (keys.All(it => it is string))
            {
                result = "{"
                    + string.Join(
                            ",",
                            keys.Select(
                                key => string.Format(
                                    "{0}:{1}",
                                    Serialize(key),
                                    Serialize(dictionary[key]))))
                    + "}";
            }
            else
            {
                // With key 1 and value "a", the output is [{"Key":K,"Value":V}], where K and V are
                // what Serialize returns for 1 and "a".
                result = "["
                    + string.Join(
                            ",",
                            keys.Select(
                                key => string.Format(
                                    "{{\"Key\":{0},\"Value\":{1}}}",
                                    Serialize(key),
                                    Serialize(dictionary[key]))))
                    + "]";

            }
            return true;
        }

        private string SerializeGeneric<TKey, TValue>(IDictionary<TKey, TValue> dictionary)
        {
            // Here the declared TKey decides instead, so an empty dictionary with non-string keys
            // gives [] rather than {}.
            if (typeof(TKey) == typeof(string))
            {
                return "{"
                    + string.Join(
                            ",",
                            dictionary.Select(
                                kv => string.Format(
                                    "{0}:{1}",
                                    Serialize(kv.Key),
                                    Serialize(kv.Value))))
                    + "}";
            }
            return "["
                    + string.Join(
                        ",",
                        dictionary.Select(
                            kv => string.Format(
                                "{{\"Key\":{0},\"Value\":{1}}}",
                                Serialize(kv.Key),
                                Serialize(kv.Value))))
                    + "]";
        }
    }
}
