/*
 * Deep-copies an object by writing it with a DataContractSerializer into a memory stream and
 * reading it back. The object's type must therefore be serializable by that serializer.
 */
using System.IO;
using System.Runtime.Serialization;

namespace RenroMex.Wpf.Infrastructure.Extensions
{
    public static class CopyExtension
    {
        /// <summary>
        /// The serializer is built for the static type T, so a derived runtime instance must be a
        /// known type of T. The object overload below uses the runtime type instead.
        /// </summary>
        public static T DeepClone<T>(this T obj)
        {
            using (var ms = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(ms, obj);
                ms.Position = 0;
                return (T)serializer.ReadObject(ms);
            }
        }

        public static object DeepClone(this object obj)
        {
            if (obj == null)
            {
                return null;
            }
            using (var ms = new MemoryStream())
            {
                var type = obj.GetType();
                var serializer = new DataContractSerializer(type);
                serializer.WriteObject(ms, obj);
                ms.Position = 0;
                return serializer.ReadObject(ms);
            }
        }

    }
}
