/*
 * Signals the end of one package download, naming the package and whether it failed; no error
 * detail is carried.
 */
using System;

namespace RenroMex.PackageManagement.Packages
{
    public class PackageDownloadedEventArgs : EventArgs
    {
        public PackageDownloadedEventArgs(PackageId packageId, bool isFailed)
        {
            this.PackageId = packageId;
            IsFailed = isFailed;
        }

        #region Properties
        public PackageId PackageId { get; private set; }
        public bool IsFailed { get; private set; }
        #endregion
    }
}
