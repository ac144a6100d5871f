/*
 * Helpers that bind a source to given options through a caching wrapper, and that read a source
 * with options given as any object converted by ToDictionary.
 */
using System.Collections.Generic;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Configuration
{
    public static class SettingSourceExtension
    {
        public static ISettingSource WithOptions(this ISettingSource source, IDictionary<string, object> options)
        {
            if (source == null)
            {
                return null;
            }

            var cache = source as CachingSettingSource;
            // An existing cache is asked for a new one rather than wrapped again, so caches never
            // nest.
            return (cache == null) ? new CachingSettingSource(source, options) : cache.WithOptions(options);
        }

        public static IDictionary<string, object> ReadSettings(this ISettingSource source, object optionsObject)
        {
            if (source == null)
            {
                return null;
            }

            var options = optionsObject.ToDictionary();

            return source.ReadSettings(options);
        }
    }
}
