/*
 * Lenient check that defaults to allow: a blank setting name, or a setting the provider lacks,
 * counts as allowed without reading any value.
 */
using System;
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    /// <summary>
    /// Checks setting is missing, empty or EQUAL to "1"
    /// </summary>
    public class BooleanPermission : SettingPermission
    {
        public BooleanPermission() { }

        public BooleanPermission(String setting) : base(setting) { }

        public override bool IsAllowed(ISettingProvider settingProvider)
        {
            if (String.IsNullOrEmpty(Setting) || !settingProvider.HasSetting(Setting))
            {
                // setting not found - return true
                return true;
            }
            else
            {
                String settingValue = settingProvider.FindSetting(Setting);

                // Comparison is exact, so values such as "0", "true" or " 1" all deny.
                return String.IsNullOrEmpty(settingValue) || settingValue == "1";
            }
        }
    }
}
