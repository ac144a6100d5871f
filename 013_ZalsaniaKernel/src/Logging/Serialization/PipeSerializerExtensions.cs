/*
 * Adds serializers to a pipe one at a time through the pipe's own Pipe method and returns the
 * resulting pipe.
 */
#region

using System.Collections.Generic;
using System.Linq;

#endregion

namespace Zalsania.Kernel.Logging.Serialization
{
    public static class PipeSerializerExtensions
    {
        public static IPipeSerializer Pipe(this IPipeSerializer pipeSerializer,
            IEnumerable<ISerializer> serializers)
        {
            // A null list returns the given pipe untouched, even if that pipe is null. Otherwise a
            // null pipe starts from a new PipeSerializer, so null.Pipe(a, b) yields new
            // PipeSerializer().Pipe(a).Pipe(b).
            if (serializers == null)
                return pipeSerializer;
            return serializers.Aggregate(pipeSerializer ?? new PipeSerializer(),
                (current, serializer) => current.Pipe(serializer));
        }


        public static IPipeSerializer Pipe(this IPipeSerializer pipeSerializer,
            params ISerializer[] serializers)
        {
            return pipeSerializer.Pipe(serializers.AsEnumerable());
        }
    }
}
