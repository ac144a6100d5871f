/*
 * Exception describing a failed run of a package's install script: its exit code, the collected
 * text and the package being installed.
 */
using System;
using RenroMex.PackageManagement.Packages;

namespace RenroMex.PackageManagement.Packages.Exceptions
{
    public class InstallationFailedException : Exception
    {
        public InstallationFailedException(int exitCode, string output, string error, Package package)
        {
            ExitCode = exitCode;
            // PackageFile.Install fills Output with standard output and error lines interleaved,
            // and Error with the error lines alone.
            Output = output;
            Error = error;
            Package = package;
        }
        #region Properties

        public string Error { get; private set; }
        public int ExitCode { get; private set; }
        public string Output { get; private set; }
        public Package Package { get; private set; }
        #endregion
    }
}
