/*
 * Watches the state of one package through the module's package manager client and tells the user,
 * by balloon messages, when the required version is newer than the installed one.
 * StartCheckingForUpdates runs a single long-lived loop that sleeps for an interval, then either
 * repeats a known update notice or asks the server through CheckForUpdates. CheckForUpdates
 * fetches the state, stores it in PackageState and reports it. StartUpdate runs the update and
 * clears the state. lockObject guards PackageState and the checker task across these background
 * threads.
 */
#region

using System;
using System.Threading;
using System.Threading.Tasks;
using RenroMex.MasterDashboard.Wpf.Caching;
using RenroMex.MasterDashboard.Wpf.Model;
using RenroMex.MasterDashboard.Wpf.Properties;
using RenroMex.PackageUpdater;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight;
using Zalsania.Kernel.Versioning;
using Version = Zalsania.Kernel.Versioning.Version;

#endregion

namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
    public class UpdaterViewModel : BaseViewModel
    {
        #region Constructors

        public UpdaterViewModel()
        {
            TaskFactory = new TaskFactory();
        }
        #endregion

        #region Properties

        private IPackageManagerClient PackageManagerClient { get { return ModuleState.PackageManagerClient; } }

        public PackageState PackageState
        {
            get { return packageState; }
            private set { Set(() => PackageState, ref packageState, value); }
        }

        private TaskFactory TaskFactory { get; set; }

        public Task UpdateCheckerTask { get; private set; }

        #endregion

        #region Fields
        public const string PackageName = "handle-voip";
        private PackageState packageState;
        private CancellationTokenSource pingTaskCancel;
        private readonly object lockObject = new object();
        #endregion

        #region Methods

        public Task StartCheckingForUpdates()
        {
            lock (lockObject)
            {
                // A running loop is handed back as is, so repeated calls do not start a second
                // loop.
                if (UpdateCheckerTask != null && !UpdateCheckerTask.IsCompleted)
                    return UpdateCheckerTask;

                // The interval defaults to 60 minutes when the setting is absent.
                var serverUpdateCheckInterval = UserSettings.SafeGetValue("UpdateCheckInterval", TimeSpan.FromMinutes(60));
                
                pingTaskCancel = new CancellationTokenSource();
                UpdateCheckerTask = TaskFactory.StartNew(() =>
                {
                    while (!pingTaskCancel.Token.IsCancellationRequested)
                    {
                        // The sleep comes first, so the first check happens one full interval
                        // after start, and cancellation is only seen after waking.
                        Thread.Sleep(serverUpdateCheckInterval);

                        // Once an update is known, later passes only repeat the notice and skip
                        // querying the server until an update run clears the known state.
                        if (HasUpdates())
                        {
                            ReportPackageState(false);
                        }
                        else
                        {
                            try
                            {
                                // Wait blocks this loop until the query and report are done;
                                // exceptions it rethrows are swallowed so the loop carries on.
                                CheckForUpdates(false).Wait();
                            }
                            catch
                            {
                                // Silently fail
                            }
                        }
                    }

                    // Clearing the task lets a later StartCheckingForUpdates start a fresh loop.
                    lock (lockObject)
                        UpdateCheckerTask = null;
                }, TaskCreationOptions.LongRunning);

                return UpdateCheckerTask;
            }
        }

        public Task CheckForUpdates(bool shouldUpdate = false)
        {
            lock (lockObject)
            {
                // Only a user-requested check announces itself.
                if (shouldUpdate)
                {
                    MessengerInstance.Send(new BalloonMessage("", "Checking for updates...",
                                       BalloonMessage.Severity.Information));
                }

                return TaskFactory.StartNew(() =>
                                                    {
                                                        // The server call runs outside the lock, which
                                                        // guards only the assignment, so a slow query does
                                                        // not hold up other lock holders.
                                                        var packageState =
                                                            PackageManagerClient.GetPackageState(PackageName);
                                                        lock (lockObject)
                                                            PackageState = packageState;
                                                    })
                                   .ContinueWith(task =>
                                                 {
                                                     // A failed query skips the report and leaves the
                                                     // previous PackageState in place.
                                                     if (task.Exception != null)
                                                     {
                                                         return;
                                                     }

                                                     ReportPackageState(shouldUpdate);
                                                 });
            }
        }

        private bool HasUpdates()
        {
            // No known state, whether never fetched or cleared after an update, counts as no
            // update.
            if (PackageState == null)
                return false;

            lock (lockObject)
            {
                var installed = new Version(PackageState.InstalledVersion);
                var required = new Version(PackageState.RequiredVersion);

                // An update is due only when the required version is greater than the installed
                // one.
                return required > installed;
            }
        }

        private void ReportPackageState(bool shouldUpdate)
        {
            if (PackageState == null)
                return;

            lock (lockObject)
            {
                var installed = new Version(PackageState.InstalledVersion);
                var required = new Version(PackageState.RequiredVersion);

                if (required > installed)
                {
                    // A user-requested check starts the update at once; a background check only
                    // offers it through a clickable balloon.
                    if (shouldUpdate)
                    {
                        MessengerInstance.Send(new BalloonMessage("",
                                                                  string.Format(
                                                                      "A newer version of Handle VOIP v{0} is found. Updating...",
                                                                      required),
                                                                  BalloonMessage.Severity.Information));
                        // The returned task is not awaited, so reporting finishes while the update
                        // runs.
                        StartUpdate();
                    }
                    else
                    {
                        MessengerInstance.Send(new BalloonMessage("",
                                                                  string.Format(
                                                                      "A newer version of Handle VOIP v{0} is found. Click this message to update",
                                                                      required),
                                                                  BalloonMessage.Severity.Information,
                                                                  () =>
                                                                  {
                                                                      StartUpdate();
                                                                  }));
                    }
                }
                else if (shouldUpdate)
                {
                    MessengerInstance.Send(new BalloonMessage("",
                                                              string.Format(
                                                                  "You are already using the latest version of Handle VOIP v{0}. Please check again in future",
                                                                  installed),
                                                              BalloonMessage.Severity.Information));
                }
            }
        }

        private Task StartUpdate()
        {
            return TaskFactory.StartNew(() =>
            {
                PackageManagerClient.Update(PackageName, true);
                // Clearing the state after the update makes the next polling pass query the server
                // again instead of repeating the notice.
                lock (lockObject)
                    PackageState = null;
            });
        }

        #endregion
    }
}
