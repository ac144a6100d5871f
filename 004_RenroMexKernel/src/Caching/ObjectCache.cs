/*
 * Exposes the Zalsania kernel object cache under this namespace and passes all constructor
 * arguments to it unchanged.
 */
namespace RenroMex.Kernel.Caching
{
    using System;
    using Zalsania.Kernel.Logging;

    public class ObjectCache<T> : Zalsania.Kernel.Caching.ObjectCache<T>
    {
        public ObjectCache(Func<T> newCallback, Func<T, T> updateCallback = null, TimeSpan interval = new TimeSpan(), Func<DateTime> dateTimeFactory = null)
            : base(newCallback, updateCallback, interval, dateTimeFactory)
        {
        }
    }
}
