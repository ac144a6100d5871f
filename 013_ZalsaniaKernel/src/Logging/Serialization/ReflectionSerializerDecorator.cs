/*
 * Writes an object as {"Name":value,...} built from its public instance fields and its readable
 * non-indexer properties, sorted by name case-insensitively, with each value serialized through
 * Serialize. A per-thread list of objects being serialized lets nested calls leave out members
 * that point back to an object still in progress. Any failure while reading members makes the
 * attempt decline instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zalsania.Kernel.Logging.Serialization
{
    public class ReflectionSerializerDecorator : AbstractReferenceSerializer
    {
        /// <summary>
        /// ThreadStatic field initializers run on one thread only, so the list is created lazily on
        /// each thread at first use.
        /// </summary>
        [ThreadStatic]
        private static List<object> _inProgress;

        public override bool TrySerialize(object instance, out string result)
        {
            if (instance == null)
            {
                result = null;
                return false;
            }
            if (_inProgress == null)
            {
                _inProgress = new List<object>();
            }
            // The instance is pushed before the try and popped in finally. Nested calls on the
            // same thread pop in reverse order, so removing the last slot always removes this
            // call's instance.
            _inProgress.Add(instance);
            try
            {
                var type = instance.GetType();

                // Members of the instance's own type are skipped, which avoids direct
                // self-reference loops; members referring to an object still being serialized are left out below.
                var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                                .Where(field => field.FieldType != type)
                                .Select(field => new KeyValuePair<string, object>(field.Name, field.GetValue(instance)));
                var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                .Where(property => property.CanRead)
                                .Where(property => property.PropertyType != type)
                                .Where(property =>
                                {
                                    // Indexers need arguments that GetValue is not given here, so
                                    // they are excluded.
                                    var index = property.GetIndexParameters();
                                    return index == null || index.Length == 0;
                                })
                                .Select(property => new KeyValuePair<string, object>(property.Name, property.GetValue(instance, new object[0])));
                // These queries are lazy and run inside string.Join below while this instance is
                // still listed, so a Parent property pointing to an ancestor being serialized is
                // dropped. Boxed value types never match by reference and are always kept.
                var nameValues = fields.Concat(properties)
                    .Where(kv => !_inProgress.Any(o => ReferenceEquals(o, kv.Value)))
                    .OrderBy(kv => kv.Key, StringComparer.OrdinalIgnoreCase)
                    .Select(kv => string.Format("\"{0}\":{1}", kv.Key, Serialize(kv.Value)));

                result = string.Format("{{{0}}}", string.Join(",", nameValues));
                return true;
            }
            catch
            {
                result = null;
                return false;
            }
            finally
            {
                _inProgress.RemoveAt(_inProgress.Count - 1);
            }
        }
    }
}
