/*
 * Buffers log messages in memory in a single process-wide instance instead of writing them out.
 * Messages arriving through the overridden Log are stamped with the TimeMachine's current time and
 * appended to a list. Callers can ask whether entries at or above a level exist, drop entries by
 * level, or replay everything into another logger with FlushTo, which empties the buffer. Every
 * method locks the list's SyncRoot, so adding, querying, clearing and flushing from several
 * threads do not interleave.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zalsania.Kernel.Logging.Formatters;
using Zalsania.Kernel.Time.TimeMachine;
using Zalsania.Kernel.Extensions;

#endregion

namespace Zalsania.Kernel.Logging
{
    public class LoggerLog : AbstractExceptionLogger
    {
        /// <summary>
        /// Lazy's default mode creates exactly one instance even when it is first accessed from
        /// several threads at once.
        /// </summary>
        private static readonly Lazy<LoggerLog> instanceLazy =
            new Lazy<LoggerLog>(() => new LoggerLog());

        private readonly IList<LogEntry> items;

        private LoggerLog() : base(new DefaultExceptionFormatter(),
            new ObjectFormatter())
        {
            items = new List<LogEntry>();
            TimeMachine = Time.TimeMachine.TimeMachine.Instance;
        }

        private ITimeMachine TimeMachine { get; set; }

        private IList<LogEntry> Items
        {
            get { return items; }
        }

        public bool HasItems(Level minLevel)
        {
            // Monitor.Enter sets lockTaken only once the lock is held, so the finally releases
            // only a lock this call actually took. The other methods follow the same pattern.
            bool lockTaken = false;
            var syncRoot = ((ICollection)Items).SyncRoot;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                var result = Items.Any(it => it.Level >= minLevel);
                return result;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncRoot);
            }
        }

        public void Clear()
        {
            bool lockTaken = false;
            var syncRoot = ((ICollection)Items).SyncRoot;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                Items.Clear();
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// Clear(a, b) removes entries whose level lies from a to b with both ends included; if a
        /// is above b, nothing matches.
        /// </summary>
        public void Clear(Level minLevel, Level maxLevel)
        {
            bool lockTaken = false;
            var syncRoot = ((ICollection)Items).SyncRoot;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                Items.RemoveAll(it => it.Level >= minLevel && it.Level <= maxLevel);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// Removes every entry at or below maxLevel and keeps only levels above it.
        /// </summary>
        public void Clear(Level maxLevel)
        {
            bool lockTaken = false;
            var syncRoot = ((ICollection)Items).SyncRoot;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);

                Items.RemoveAll(it => it.Level <= maxLevel);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncRoot);
            }
        }

        public void FlushTo(ILogger logger)
        {
            List<LogEntry> snapshot;
            bool lockTaken = false;
            var syncRoot = ((ICollection)Items).SyncRoot;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);

                // OrderBy is stable, so entries with the same timestamp are replayed in the order
                // they were added. The buffer is cleared before replay and the lock is held
                // throughout, so messages logged meanwhile by other threads wait and then land in
                // the now empty buffer.
                snapshot = Items.OrderBy(it => it.CreateDateTime).ToList();
                Items.Clear();

                foreach (var item in snapshot)
                {
                    logger.Log(item.Message, item.Level);
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncRoot);
            }
        }

        public static LoggerLog Instance { get { return instanceLazy.Value; } }

        /// <summary>
        /// Each message is timestamped from TimeMachine at the moment it is buffered, and FlushTo
        /// later sorts by that time.
        /// </summary>
        protected override void Log(string message, Level level = Level.Info)
        {
            bool lockTaken = false;
            var syncRoot = ((ICollection)Items).SyncRoot;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                Items.Add(new LogEntry(message, level, TimeMachine.Now));
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncRoot);
            }
        }
    }
}
