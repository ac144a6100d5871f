/*
 * Handles only null, writing it as a configurable marker that defaults to {null}, and declines
 * every non-null value.
 */
namespace Zalsania.Kernel.Logging.Serialization
{
    public class NullSerializerDecorator : AbstractReferenceSerializer
    {
        public const string DefaultNullValue = "{null}";

        public string NullValue { get; private set; }

        public NullSerializerDecorator()
            : this(DefaultNullValue)
        {

        }

        /// <summary>
        /// A null nullValue is kept as it is, so Serialize then returns null for null input instead
        /// of an empty string.
        /// </summary>
        public NullSerializerDecorator(string nullValue)
        {
            NullValue = nullValue;
        }


        public override bool TrySerialize(object instance, out string result)
        {
            if (instance != null)
            {
                result = null;
                return false;
            }
            result = NullValue;
            return true;
        }
    }
}
