/*
 * Turns any object into text through its ToString, with null giving an empty string; TrySerialize
 * reports false and a null result when ToString throws, and Serialize maps that failure to an
 * empty string.
 */
namespace Zalsania.Kernel.Logging.Serialization {
    public class SafeSerializerDecorator: ITrySerializer {
        public string Serialize(object instance) {
            string result;
            if (!TrySerialize(instance, out result)) {
                return string.Empty;
            }
            return result;
        }

        public bool TrySerialize(object instance, out string result) {
            try {
                result = instance == null ? string.Empty : instance.ToString();
                return true;
            } catch {
                result = null;
                return false;
            }
        }
    }
}
