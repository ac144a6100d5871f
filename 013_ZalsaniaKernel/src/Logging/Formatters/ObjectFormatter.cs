/*
 * Turns any object into XML-escaped text for log messages. The serializer comes from the supplied
 * factory or a fixed decorator pipeline. It is built the first time Format runs and reused after
 * that.
 */
using System;
using System.Xml.Linq;
using Zalsania.Kernel.Logging.Serialization;

namespace Zalsania.Kernel.Logging.Formatters
{
    public class ObjectFormatter : IObjectFormatter
    {
        public ObjectFormatter(Func<ISerializer> serializerFactory = null)
        {
            SerializerFactory = serializerFactory;
            if (SerializerFactory == null)
            {
                SerializerFactory = () => 
                    new PipeSerializer(
                        new NullSerializerDecorator(),
                        new DictionarySerializerDecorator(),
                        new ListSerializerDecorator(),
                        new ToStringSerializerDecorator(),
                        new WcfJsonSerializer(),
                        new ReflectionSerializerDecorator(),
                        new SafeSerializerDecorator()
                    );
            }
            // Lazy's default mode runs the factory once, even when threads race on first use.
            serializerLazy = new Lazy<ISerializer>(SerializerFactory);
        }

        private Func<ISerializer> SerializerFactory { get; set; }
        private readonly Lazy<ISerializer> serializerLazy;

        private ISerializer Serializer
        {
            get
            {
                return serializerLazy.Value;
            }
        }
        public virtual string Format(object message)
        {
            string rawString = Serialize(message);
            if (rawString == null)
            {
                return null;
            }
            // XText.ToString escapes characters such as < and & so the text can sit inside XML.
            var textElement = new XText(rawString);
            return textElement.ToString();
        }

        /// <summary>
        /// Format returns null only when the serializer or ToString itself returns null, because
        /// each failure falls through to the next fallback.
        /// </summary>
        protected virtual string Serialize(object objectToSerialize)
        {
            try
            {
                return Serializer.Serialize(objectToSerialize);
            }
            catch
            {
                // last resort
                try
                {
                    // If objectToSerialize is null, this call throws as well and the empty string
                    // results.
                    return objectToSerialize.ToString();
                }
                catch
                {
                    // nothing to be done
                    return "";
                }
            }

        }
    }
}
