/*
 * Serializable pair of bounds of any type, exchanged through data contracts.
 */
using System.Runtime.Serialization;

namespace RenroMex.Kernel.Ranges
{
    [DataContract]
    public class Range<T>
    {
        [DataMember]
        public T From { get; set; }

        [DataMember]
        public T To { get; set; }
    }
}
