/*
 * Keeps one process-wide, lazily created store of named context strings, shared by all callers
 * through Instance and guarded by a lock on the static map. Registering the name "Language",
 * matched without regard to case, also sets the language of the shared string-localization
 * context.
 */
namespace RenroMex.Kernel.Context
{
    using System;
    using System.Collections.Generic;

    using Zalsania.Kernel.Extensions;

    public sealed class Context : IContext
    {
        #region Static Fields

        private static readonly IDictionary<string, string> map = new Dictionary<string, string>();
        private static readonly Lazy<Context> instance = new Lazy<Context>(() => new Context());

        #endregion

        #region Public Properties

        public static Context Instance => instance.Value;

        #endregion

        #region Public Methods and Operators

        public void Register(string contextName, string contextValue)
        {
            // This update runs before the lock is taken, so it is not serialized with other
            // Register calls.
            if (StringComparer.InvariantCultureIgnoreCase.Equals(contextName, "Language"))
            {
                Zalsania.Kernel.Text.StringContext.Instance.Language = contextValue;
            }
            lock (map)
            {
                // The map uses the default case-sensitive string comparer, so "language" and
                // "Language" are stored as separate entries even though both set the language.
                map[contextName] = contextValue;
            }
        }

        public string Read(string contextName)
        {
            lock (map)
            {
                // A name that was never registered falls back to string.Empty, the default passed
                // to SafeGetValue.
                return map.SafeGetValue(contextName, string.Empty);
            }
        }
        #endregion
    }
}
