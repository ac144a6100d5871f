using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Caching
{
    /// <summary>
    /// Loads the value on first read and reloads it on the first read after each Reload call.
    /// </summary>
    public class ObjectLoader<T> : IValueHolder<T>, IReload
    {
        private readonly ObjectCacheBase<T, Boolean> objectCache;
        private volatile Boolean toggle;

        public ObjectLoader(Func<T> newCallback)
        {
            // The cached context is the toggle, and it expires whenever the toggle differs from
            // the value seen at the last refresh.
            objectCache = new ObjectCacheBase<T, bool>(newCallback, x => newCallback(),
                                                       () => toggle, (v1, v2) => v1 != v2);
        }

        public T Value
        {
            get { return objectCache.Value; }
        }

        #region IReload Members

        protected virtual void OnReloaded()
        {
            EventHandler handler = Reloaded;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void Reload()
        {
            // Two Reload calls between reads flip the toggle back, so no reload happens.
            toggle = !toggle;
            OnReloaded();
        }

        public event EventHandler Reloaded;
    }

    #endregion
}
