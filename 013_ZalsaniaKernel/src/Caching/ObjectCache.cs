/*
 * Lazily computed, lock-guarded values that refresh when a caller-supplied context says they are
 * stale. The base class keeps the last context and asks the factory for a new one on each
 * EnsureUpdated. When the expiry predicate fires, it runs the initialize callback the first time
 * and the update callback after that. The two-parameter class wires its value builders into those
 * callbacks and reads through EnsureUpdated. ObjectCache<T> uses the current time as the context,
 * so data expires after a fixed interval.
 */
using System;
using Zalsania.Kernel.Domain;
using Zalsania.Kernel.Time.TimeMachine;

namespace Zalsania.Kernel.Caching
{
    public class ObjectCacheBase<TContext>
    {
        private readonly Object locker = new Object();
        protected Action InitializeCallback;

        private TContext lastContext;

        protected Action UpdateCallback;

        public ObjectCacheBase(Action initializeCallback, Action updateCallback, Func<TContext> contextFactory, Func<TContext, TContext, bool> isExpiredFunc)
        {
            InitializeCallback = initializeCallback;
            UpdateCallback = updateCallback;
            ContextFactory = contextFactory;
            IsExpiredFunc = isExpiredFunc;
        }

        private Func<TContext> ContextFactory { get; set; }

        private Func<TContext, TContext, bool> IsExpiredFunc { get; set; }

        private bool IsInitialized { get; set; }

        protected void Reset(Action initializeCallback = null, Action updateCallback = null, Func<TContext> contextFactory = null, Func<TContext, TContext, bool> isExpiredFunc = null)
        {
            InitializeCallback = initializeCallback ?? InitializeCallback;
            UpdateCallback = updateCallback ?? UpdateCallback;
            ContextFactory = contextFactory ?? ContextFactory;
            IsExpiredFunc = isExpiredFunc ?? IsExpiredFunc;
        }

        /// <summary>
        /// Refreshes at once under the lock. It runs the initialize callback if nothing has loaded
        /// yet, otherwise the update callback.
        /// </summary>
        public virtual void ForceExpire()
        {
            lock (locker)
            {
                UpdateCache(ContextFactory());
            }
        }

        protected void SetLastContext(TContext context)
        {
            lock (locker)
            {
                lastContext = context;
            }
        }

        private bool IsContextExpired(TContext currentContext)
        {
            // The expiry function is not consulted before the first load, so the first
            // EnsureUpdated always loads.
            return !IsInitialized || IsExpiredFunc(lastContext, currentContext);
        }

        public void EnsureUpdated()
        {
            lock (locker)
            {
                var context = ContextFactory();
                if (IsContextExpired(context))
                    UpdateCache(context);
            }
        }

        private void Initialize()
        {
            if (InitializeCallback != null)
                InitializeCallback();

            IsInitialized = true;
        }

        private void UpdateCache(TContext now)
        {
            if (!IsInitialized)
                Initialize();
            else
                Update();

            // Set only after the callback returns. If a callback throws, lastContext and
            // IsInitialized stay unchanged and the next call tries again.
            lastContext = now;
        }

        private void Update()
        {
            if (UpdateCallback != null)
                UpdateCallback();
        }
    }

    public class ObjectCacheBase<T, TContext> : ObjectCacheBase<TContext>, IValueHolder<T>
    {
        private T cachedData;

        public ObjectCacheBase(Func<T> newCallback, Func<T, T> updateCallback, Func<TContext> contextFactory, Func<TContext, TContext, bool> isExpiredFunc)
            : base(null, null, contextFactory, isExpiredFunc)
        {
            // When a builder is missing, new data falls back to default(T). Updates fall back to a
            // fresh NewFactory call that ignores the previous value.
            NewFactory = newCallback ?? (() => default(T));

            if (updateCallback == null)
                updateCallback = (data => NewFactory());

            UpdateFactory = updateCallback;

            // The base constructor received null callbacks. Reset now points them at this class's
            // value builders and keeps the context factory and expiry function that were passed.
            Reset(InitializeValue, UpdateValue);
        }

        private Func<T> NewFactory { get; set; }

        private Func<T, T> UpdateFactory { get; set; }

        public T Value
        {
            get
            {
                EnsureUpdated();
                return cachedData;
            }
        }

        private void UpdateValue()
        {
            T data = UpdateFactory(cachedData);
            cachedData = data;
        }

        private void InitializeValue()
        {
            cachedData = NewFactory();
        }
    }
    public class ObjectCache<T> : ObjectCacheBase<T, DateTime>
    {
        public ObjectCache(Func<T> newCallback, Func<T, T> updateCallback = null, TimeSpan interval = new TimeSpan(), Func<DateTime> dateTimeFactory = null)
            : base(newCallback, updateCallback, null, null)
        {
            // A negative interval becomes one minute. The default zero interval expires on any
            // later timestamp.
            if (interval < TimeSpan.Zero)
                interval = TimeSpan.FromMinutes(1);

            Interval = interval;

            Reset(null, null,
                dateTimeFactory ?? (() => TimeMachine.Instance.Now),
                IsDataExpired);
        }

        public TimeSpan Interval { get; private set; }

        /// <summary>
        /// Only moves the last update time to DateTime.MinValue. The reload happens on the next
        /// Value read, once now minus MinValue exceeds Interval.
        /// </summary>
        public override void ForceExpire()
        {
            SetLastContext(DateTime.MinValue);
        }

        private bool IsDataExpired(DateTime lastUpdateTime, DateTime now)
        {
            // The test is strictly greater. With a five-minute Interval and a last update at
            // 12:00, a read at 12:05 keeps the data and a read at 12:05:01 reloads it.
            return now - lastUpdateTime > Interval;
        }
    }
}
