/*
 * Implements ISerializer by round-tripping objects through NetDataContractSerializer, which writes
 * .NET type information into the XML so that Deserialize can rebuild the concrete type before
 * casting it to T.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace RenroMex.Kernel.Serialization
{
    public class XmlSerializer : ISerializer
    {
        #region ISerializer Members

        public string Serialize<T>(T objectToSerialize)
        {
            using (var stream = new MemoryStream())
            {
                var serializer = new NetDataContractSerializer();
                serializer.WriteObject(stream, objectToSerialize);
                // Rewinds after writing; otherwise ReadToEnd would start at the end and return an
                // empty string.
                stream.Position = 0;
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public T Deserialize<T>(string serialized)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(serialized)))
            {
                var deserializer = new NetDataContractSerializer();
                return (T)deserializer.ReadObject(stream);
            }
        }

        #endregion
    }
}
