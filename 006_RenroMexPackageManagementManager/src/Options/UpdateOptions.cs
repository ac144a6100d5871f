/*
 * Holds the update verb's single switch for removing outdated local packages.
 */
namespace RenroMex.PackageManagement.ManagerApplication.Options
{
    public class UpdateOptions
    {
        [CommandLine.OptionAttribute('d', "remove-outdated",HelpText="Remove outdated local packages")]
        public bool ShouldRemoveOutdated { get; set; }
    }
}
