/*
 * Fetches a package index and package archives over HTTP from a base address, using WebClient with
 * network credentials. GetPackageList downloads and parses the index in one blocking call.
 * Download starts one asynchronous file download per distinct non-empty id through
 * DownloadPackage, turns each into a Task with a TaskCompletionSource, then blocks until all of
 * them finish. Progress and completion of each file are passed on through the two events, and
 * every target path is checked to stay inside the destination directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.IO;

namespace RenroMex.PackageManagement.Packages
{
    public class WebPackageRepository : IRemotePackageSource, IDisposable
    {
        /// <summary>
        /// Serializes whole Download calls, so two batches never run at once on the same instance.
        /// </summary>
        private readonly object lockObj = new object();

        public event EventHandler<PackageDownloadProgressChangedEventArgs> PackageDownloadProgressChanged;
        public event EventHandler<PackageDownloadedEventArgs> PackageDownloaded;

        /// <summary>
        /// Every request reads this; if it is null, the caller sees a failure (a null list or
        /// false) rather than an exception.
        /// </summary>
        public Uri BaseUri { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        protected virtual void OnPackageDownloaded(PackageDownloadedEventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // subscriber list, even if a handler is removed in between.
            EventHandler<PackageDownloadedEventArgs> handler = PackageDownloaded;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnPackageDownloadProgressChanged(PackageDownloadProgressChangedEventArgs e)
        {
            EventHandler<PackageDownloadProgressChangedEventArgs> handler = PackageDownloadProgressChanged;
            if (handler != null) handler(this, e);
        }

        public WebPackageRepository()
        {
        }

        public WebPackageRepository(Uri baseUri, string user, string password)
        {
            BaseUri = baseUri;
            UserName = user;
            Password = password;
        }

        public IList<Package> GetPackageList()
        {
            // Any failure, from a network error to an archive that cannot be parsed, is caught and
            // reported as null rather than an empty list.
            try
            {
                var httpClient = new WebClient
                {
                    Credentials = new NetworkCredential(UserName, Password),
                    BaseAddress = BaseUri.AbsoluteUri
                };
                // The relative name is resolved against BaseAddress, and the whole archive is held
                // in memory before parsing.
                var data = httpClient.DownloadData("package_list.zip");
                using (var stream = new MemoryStream(data))
                {
                    var result = PackageList.ParseFromZipFile(stream);
                    return result;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private Task DownloadPackage(PackageId id, string destinationPath)
        {
            var directory = new DirectoryInfo(destinationPath);
            if (!directory.Exists)
            {
                directory.Create();
            }
            // The bool result carries no information; the task only signals completion,
            // cancellation or the download error.
            var tcs = new TaskCompletionSource<bool>();
            var httpClient = new WebClient
            {
                Credentials = new NetworkCredential(UserName, Password), 
                BaseAddress = BaseUri.AbsoluteUri
            };

            httpClient.DownloadProgressChanged += (s, ea) => OnPackageDownloadProgressChanged(new PackageDownloadProgressChangedEventArgs(id, ea));

            // Each outcome raises PackageDownloaded first, with the flag true for a cancelled or
            // failed download, and only then completes the task, so handlers run before that task
            // counts as finished for Download's wait.
            httpClient.DownloadFileCompleted += (s,ea) =>
                {
                    if (ea.Cancelled || ea.Error != null)
                    {
                        OnPackageDownloaded((ea.Cancelled || ea.Error != null) ? new PackageDownloadedEventArgs(id, true) : new PackageDownloadedEventArgs(id, false));                        
                    }
                    else
                    {
                        OnPackageDownloaded(new PackageDownloadedEventArgs(id, false));
                    }
                    if (ea.Cancelled) tcs.SetCanceled();
                    else if (ea.Error != null) tcs.SetException(ea.Error);
                    else tcs.SetResult(true);
                };

            var relativeUri = string.Format("packages/{0}", id.FileName);
            // The id is passed as user state. The file goes to the destination folder plus
            // FileName, and CombineWithinBase throws before the download starts if FileName leads
            // out of that folder.
            httpClient.DownloadFileAsync(new Uri(BaseUri, relativeUri), CombineWithinBase(directory.FullName, id.FileName), id);

            return tcs.Task;
        }

        /// <summary>
        /// Accepts a file name only if its resolved path stays under basePath, compared
        /// case-insensitively. The added trailing separator stops a sibling such as C:\repo2 from
        /// matching the base C:\repo. With base C:\repo and name ..\x.zip, the full path C:\x.zip
        /// fails the prefix test and throws.
        /// </summary>
        private static string CombineWithinBase(string basePath, string fileName)
        {
            var path = Path.Combine(basePath, fileName);
            var baseFull = Path.GetFullPath(basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(path);
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Package path lies outside of its base directory.");
            }
            return path;
        }

        public bool Download(IEnumerable<PackageId> ids, string destinationPath)
        {
            lock (lockObj)
            {
                try
                {
                    var directory = new DirectoryInfo(destinationPath);
                    if (!directory.Exists)
                    {
                        directory.Create();
                    }
                    // Empty ids are dropped and duplicates are removed using PackageId's equality,
                    // so each file is requested once.
                    var packages = ids.Where(it => !PackageId.IsNullOrEmpty(it)).Distinct();
                    // ToArray starts every download immediately. A path check that throws here
                    // makes the call return false, while downloads already started keep running.
                    var tasks = packages.Select(packageId => DownloadPackage(packageId, destinationPath)).ToArray();

                    // WaitAll throws if any task faulted or was cancelled, and the catch turns
                    // that into false; true means every file arrived.
                    Task.WaitAll(tasks);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public void Dispose()
        {
            // Dropping the subscribers stops events from downloads still in progress from reaching
            // handlers after disposal.
            PackageDownloadProgressChanged = null;
            PackageDownloaded = null;
        }
    }
}
