/*
 * Serves one fixed settings dictionary and ignores any options. The dictionary is either the one
 * given, kept by reference so that later changes to it show through, or one built from an object
 * by ToDictionary at construction.
 */
using System.Collections.Generic;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Configuration
{
    public class DictionarySettingSource : ISettingSource
    {
        public DictionarySettingSource(object settingsObject)
        {
            this.Settings = settingsObject.ToDictionary();
        }

        public DictionarySettingSource(IDictionary<string, object> settings)
        {
            this.Settings = settings;
        }

        public IDictionary<string, object> ReadSettings(IDictionary<string, object> options)
        {
            return this.Settings;
        }

        private IDictionary<string, object> Settings { get; set; }
    }
}
