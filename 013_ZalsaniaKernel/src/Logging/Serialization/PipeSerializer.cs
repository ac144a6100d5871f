/*
 * Serializes an object by trying an ordered chain of serializers and keeping the first result that
 * succeeds. Serializers are appended in constructor or Pipe order, null ones are skipped, and
 * Clear empties the chain. Serialize turns a failed TrySerialize into an empty string.
 */
using System.Linq;
using System.Collections.Generic;


namespace Zalsania.Kernel.Logging.Serialization
{
    public class PipeSerializer : IPipeSerializer
    {
        private readonly IList<ITrySerializer> serializers;
        public IEnumerable<ITrySerializer> Serializers { get { return serializers; } }

        public PipeSerializer(params ISerializer[] items)
            : this(items.AsEnumerable())
        {
        }

        public PipeSerializer(IEnumerable<ISerializer> items)
        {
            serializers = new List<ITrySerializer>();

            if (items == null)
                return;

            foreach (var items_item in items)
                Add(items_item);
        }

        private void Add(ITrySerializer serializer)
        {
            if (serializer == null)
                return;

            // A serializer that holds a back-reference but has none yet gets this pipe, so it can
            // pass nested values back through the whole chain; a reference that is already set is
            // kept.
            if (serializer is ISerializerWithReference && (serializer as ISerializerWithReference).Serializer == null)
                (serializer as ISerializerWithReference).Serializer = this;            

            serializers.Add(serializer);
        }

        private void Add(ISerializer serializer)
        {
            this.Add(TrySerializerWrapper.Wrap(serializer));
        }

        public void Clear()
        {
            serializers.Clear();
        }

        public IPipeSerializer Pipe(ISerializer serializer)
        {
            Add(serializer);
            // Returning the same instance lets calls be chained, so pipe.Pipe(a).Pipe(b) tries a
            // before b.
            return this;
        }

        public string Serialize(object instance)
        {
            string result;

            if (!TrySerialize(instance, out result))
                return string.Empty;

            return result;
        }

        public bool TrySerialize(object instance, out string result)
        {            
            foreach (var item in Serializers)
            {
                // An exception from one serializer is swallowed and treated like a refusal, so the
                // next one is still tried.
                try
                {
                    if (item.TrySerialize(instance, out result))
                        return true;
                }
                catch { }
            }            

            // This is reached when the list is empty or when every serializer refused or threw.
            result = null;
            return false;
        }
    }
}
