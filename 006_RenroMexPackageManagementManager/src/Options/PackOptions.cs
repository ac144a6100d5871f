/*
 * Holds the pack verb's options: a positional source path and an output named either as a file or
 * as a directory, the parser rejecting both together.
 */
using System;

namespace RenroMex.PackageManagement.ManagerApplication.Options
{
    public class PackOptions
    {
        [CommandLine.ValueOption(0)]
        public String InputPath { get; set; }

        [CommandLine.Option('f', "output-file", HelpText = "Output package file name", MutuallyExclusiveSet = "output")]
        public String OutputFile { get; set; }

        [CommandLine.Option('o', "output-directory",HelpText = "Directory where to write package file with default package file name (name_version.zip)",MutuallyExclusiveSet = "output")]
        public String OutputDirectory { get; set; }
    }
}
