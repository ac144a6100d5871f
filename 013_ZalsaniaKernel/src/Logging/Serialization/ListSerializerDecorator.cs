/*
 * Writes any non-string sequence as a bracketed, comma-separated list of its serialized items, so
 * two items x and y become [x,y] and an empty sequence becomes [].
 */
using System.Collections;
using System.Linq;

namespace Zalsania.Kernel.Logging.Serialization
{
    public class ListSerializerDecorator : AbstractReferenceSerializer
    {
        public override bool TrySerialize(object instance, out string result)
        {
            var enumerable = instance as IEnumerable;
            // Strings are sequences of char and are refused here so they are not written as lists
            // of characters. Dictionaries are also IEnumerable and are accepted.
            if (instance == null || instance is string || enumerable == null)
            {
                result = null;
                return false;
            }

            result = string.Format("[{0}]", string.Join(",", enumerable.Cast<object>().Select(Serialize)));
            return true;
        }
    }
}
