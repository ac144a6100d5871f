/*
 * Defaults to deny: a blank name, an absent setting, or any value other than exactly "1",
 * including an empty one, yields false; FindSetting runs only after HasSetting succeeds.
 */
using System.Diagnostics.Contracts;
using RenroMex.Kernel.Settings;

namespace RenroMex.Kernel.Permissions
{
    /// <summary>
    /// Checks setting is EQUAL to "1"
    /// </summary>
    public class BooleanStrictPermission : SettingPermission
    {
        public BooleanStrictPermission()
        {
        }

        public BooleanStrictPermission(string setting) : base(setting)
        {
        }

        public override bool IsAllowed(ISettingProvider settingProvider)
        {
            return !string.IsNullOrEmpty(Setting) && settingProvider.HasSetting(Setting) &&
                   settingProvider.FindSetting(Setting) == "1";
        }
    }
}
