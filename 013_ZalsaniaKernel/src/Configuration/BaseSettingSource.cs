/*
 * Abstract base for setting sources that gives derived classes a dictionary factory whose keys
 * ignore case, so Key and key name one setting.
 */
using System;
using System.Collections.Generic;

namespace Zalsania.Kernel.Configuration
{
    public abstract class BaseSettingSource : ISettingSource
    {
        protected virtual IDictionary<string, object> CreateDictionary()
        {
            return new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
        }

        public abstract IDictionary<string, object> ReadSettings(IDictionary<string, object> options);
    }
}
