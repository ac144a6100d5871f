/*
 * Returns the options passed to ReadSettings as its settings: the same dictionary object, not a
 * copy.
 */
using System.Collections.Generic;

namespace Zalsania.Kernel.Configuration
{
    public class CopyOptionsSource : ISettingSource
    {
        public IDictionary<string, object> ReadSettings(IDictionary<string, object> options)
        {
            return options;
        }
    }
}
