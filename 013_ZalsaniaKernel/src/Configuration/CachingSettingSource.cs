/*
 * Wraps another source, reads it once at construction with fixed options, and serves that stored
 * result afterwards. Nested caches are unwrapped, so the inner source is never a cache itself.
 */
using System.Collections.Generic;

namespace Zalsania.Kernel.Configuration
{
    public class CachingSettingSource : ISettingSource
    {
        private ISettingSource SettingSource { get; set; }

        private IDictionary<string, object> OriginalOptions { get; set; }

        public CachingSettingSource(ISettingSource settingSource, IDictionary<string, object> originalOptions)
        {
            this.SettingSource = Unwrap(settingSource);
            this.OriginalOptions = originalOptions;

            // With a null source nothing is read and OriginalSettings stays null.
            if (settingSource == null)
            {
                return;
            }

            this.OriginalSettings = this.SettingSource.ReadSettings(originalOptions);
        }

        private IDictionary<string, object> OriginalSettings { get; set; }

        public ISettingSource WithOptions(IDictionary<string, object> options)
        {
            // Options are compared by reference, so an equal but different dictionary builds a new
            // cache and reads the source again.
            return ReferenceEquals(options, this.OriginalOptions) ? this : new CachingSettingSource(this.SettingSource, options);
        }

        private static ISettingSource Unwrap(ISettingSource source)
        {
            if (source == null)
            {
                return null;
            }

            ISettingSource retVal = source;
            var cache = retVal as CachingSettingSource;
            while (cache != null)
            {
                retVal = cache.SettingSource;
                cache = retVal as CachingSettingSource;
            }

            return retVal;
        }

        public IDictionary<string, object> ReadSettings(IDictionary<string, object> options)
        {
            // A call with options reads the inner source live only when this cache was built
            // without options; otherwise the stored result is returned, whatever options are
            // passed.
            return this.OriginalOptions == null && options != null 
                ? this.SettingSource.ReadSettings(options) 
                : this.OriginalSettings;
        }
    }
}
