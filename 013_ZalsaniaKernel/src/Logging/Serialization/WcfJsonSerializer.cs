/*
 * Serializes an object to JSON with DataContractJsonSerializer and decodes the buffered UTF-8
 * bytes to a string, using the runtime type so a derived instance is written with its own
 * contract. Null yields null, and serializer exceptions propagate unless the serializer is wrapped
 * with TrySerializerWrapper.Wrap.
 */
using System.IO;
using System.Runtime.Serialization.Json;

namespace Zalsania.Kernel.Logging.Serialization {
    public class WcfJsonSerializer : ISerializer {
        public string Serialize(object instance) {
            if (instance == null) {
                return null;
            }

            var instanceType = instance.GetType();

            using (MemoryStream stream = new MemoryStream()) {
                DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(instanceType);
                jsonSerializer.WriteObject(stream, instance);

                byte[] result = stream.ToArray();

                return System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
            }
        }
    }
}
