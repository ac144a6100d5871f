/*
 * Contract for returning every stored entry as a keyed dictionary.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.Persistence
{
    public interface IFinder<TKey, TValue>
    {
        IDictionary<TKey, TValue> FindAll();
    }
}
