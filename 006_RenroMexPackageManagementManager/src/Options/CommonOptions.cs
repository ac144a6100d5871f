/*
 * Holds the options given before the verb: a progress switch and a verbosity flag whose setter
 * counts up a numeric level rather than storing a boolean.
 */
using System;
using CommandLine;
using SO = CommandLine.OptionAttribute;

namespace RenroMex.PackageManagement.ManagerApplication.Options
{
    public class CommonOptions
    {
        [SO('p', "progress", HelpText = "Display progress of operation. Affects download, install (downloading packages), add.")]
        public Boolean ShouldPrintProgress { get; set; }

        [SO(
            'v',
            HelpText = "Should be verbose. Repeat to increase verbosity.")]
        public bool ShouldBeVerbose
        {
            get { return (VerbosityLevel > 0); }
            // Each assignment of true adds one to VerbosityLevel and false changes nothing, so the
            // level only grows and the getter turns true once it passes zero.
            set
            {
                if (value)
                {
                    ++VerbosityLevel;
                }
            }
        }

        public int VerbosityLevel { get; set; }
    }
}
