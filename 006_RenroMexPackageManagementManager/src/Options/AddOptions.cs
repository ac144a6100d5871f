/*
 * Command-line options for the add command: the -r/--replace-existing flag and the free values,
 * taken as package files to add.
 */
using System.Collections.Generic;
using CommandLine;

namespace RenroMex.PackageManagement.ManagerApplication.Options {
  public class AddOptions
  {
    [Option('r', "replace-existing", HelpText = "Replace existing package files.")]
    public bool ShouldReplaceExisting { get; set; }

    [ValueList(typeof(List<string>))]
    public IList<string> PackageFiles { get; set; }
  }
}
