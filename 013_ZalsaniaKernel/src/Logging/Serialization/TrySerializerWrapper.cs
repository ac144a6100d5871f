/*
 * Adapts an ISerializer to ITrySerializer, so a serializer that throws yields false instead of an
 * exception. Wrap is the only way to build one: it returns null for null and returns any
 * serializer that already implements ITrySerializer unchanged.
 */
namespace Zalsania.Kernel.Logging.Serialization {
    public class TrySerializerWrapper : ITrySerializer {
        private readonly ISerializer serializer;

        private TrySerializerWrapper(ISerializer serializer) {
            this.serializer = serializer;
        }

        public string Serialize(object instance) {
            string result;
            // Every failure becomes an empty string, so a caller of Serialize cannot tell a
            // failure from empty output.
            if (!TrySerialize(instance, out result)) {
                return string.Empty;
            }
            return result;
        }

        public bool TrySerialize(object instance, out string result) {
            var trySerializer = serializer as ITrySerializer;
            if (trySerializer != null) {
                return trySerializer.TrySerialize(instance, out result);
            }
            try {
                result = serializer.Serialize(instance);
                return true;
            } catch {
                result = null;
                return false;
            }
        }

        public static ITrySerializer Wrap(ISerializer serializer) {
            if (serializer == null) {
                return null;
            }

            return serializer as ITrySerializer ?? new TrySerializerWrapper(serializer);
        }
    }
}
