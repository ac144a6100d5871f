/*
 * Base for serializer decorators that each handle one kind of value and otherwise defer to a
 * referenced serializer. Serialize tries the decorator's own TrySerialize and the referenced
 * serializer in an order that depends on whether the reference is a pipe. It returns an empty
 * string when neither succeeds.
 */
namespace Zalsania.Kernel.Logging.Serialization
{
    public abstract class AbstractReferenceSerializer : ISerializerWithReference
    {
        public abstract bool TrySerialize(object instance, out string result);


        public string Serialize(object instance)
        {
            string result;
            bool serializerWasPipeSerializer = false;
            // The check applies to the wrapped reference. A pipe is asked first and is not asked
            // again; any other reference is asked only after this decorator's own TrySerialize
            // fails.
            if (Serializer is IPipeSerializer)
            {
                if (TryReferenceSerialize(instance, out result))
                    return result;
                serializerWasPipeSerializer = true;
            }
            return (TrySerialize(instance, out result) || (!serializerWasPipeSerializer && TryReferenceSerialize(instance, out result)))
                ? result
                : string.Empty;
        }

        private ITrySerializer TrySerializer { get; set; }

        public ISerializer Serializer
        {
            get { return TrySerializer; }
            set { TrySerializer = TrySerializerWrapper.Wrap(value); }
        }

        private bool TryReferenceSerialize(object instance, out string result)
        {
            if (TrySerializer != null)
                return TrySerializer.TrySerialize(instance, out result);
            result = null;
            return false;
        }
    }

}
