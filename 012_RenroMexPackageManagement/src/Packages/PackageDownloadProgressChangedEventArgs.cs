/*
 * Progress report for one package download, adding the package id and byte counts to the standard
 * percentage and user state. The second constructor copies those values from a System.Net
 * DownloadProgressChangedEventArgs.
 */
using System.ComponentModel;
using System.Net;

namespace RenroMex.PackageManagement.Packages
{
    public class PackageDownloadProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// progressPercentage goes to the base class as given and is not recomputed from the byte
        /// counts.
        /// </summary>
        public PackageDownloadProgressChangedEventArgs(PackageId packageId, long bytesReceived, long totalBytesToReceive, int progressPercentage, object userState = null)
            : base(progressPercentage, userState)
        {
            this.PackageId = packageId;
            BytesReceived = bytesReceived;
            TotalBytesToReceive = totalBytesToReceive;
        }

        public PackageDownloadProgressChangedEventArgs(PackageId packageId, DownloadProgressChangedEventArgs ea)
            : this(packageId, ea.BytesReceived, ea.TotalBytesToReceive, ea.ProgressPercentage, ea.UserState)
        {

        }

        public long BytesReceived { get; private set; }
        public long TotalBytesToReceive { get; private set; }
        public PackageId PackageId { get; private set; }
    }
}
