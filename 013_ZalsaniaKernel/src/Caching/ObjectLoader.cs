/*
 * Lazy value built on the first read and rebuilt on the first read after Reload. It uses a cache
 * whose context is a boolean toggle.
 */
using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Caching
{
    public class ObjectLoader<T> : IValueHolder<T>, IReload
    {
        private readonly ObjectCacheBase<T, Boolean> objectCache;
        private volatile Boolean toggle;
        private volatile Boolean reloadPending;

        public ObjectLoader(Func<T> newCallback)
        {
            // The cache expires whenever the toggle has changed. Both the first load and a reload
            // call newCallback, so the previous value is never reused.
            objectCache = new ObjectCacheBase<T, bool>(newCallback, x => newCallback(),
                                                       () => CurrentToggle(), (v1, v2) => v1 != v2);
        }

        /// <summary>
        /// Runs inside the cache's lock as the context factory. Flipping the toggle is what makes
        /// the cache see a changed context.
        /// </summary>
        private Boolean CurrentToggle()
        {
            if (reloadPending)
            {
                reloadPending = false;
                toggle = !toggle;
            }
            return toggle;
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
            // The toggle flips once on the next read, however many Reload calls came before it.
            reloadPending = true;
            // Raised before the new value exists. A handler that reads Value triggers the rebuild
            // itself.
            OnReloaded();
        }

        public event EventHandler Reloaded;
    }

    #endregion
}
