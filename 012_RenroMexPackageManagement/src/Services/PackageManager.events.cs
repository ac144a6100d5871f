/*
 * Relays output and error lines from installing package files through the manager's own events,
 * and passes download progress and completion subscriptions straight to the remote package source
 * under the shared lock.
 */
namespace RenroMex.PackageManagement.Services
{
	using System;
	using RenroMex.PackageManagement.Packages;

	partial class PackageManager
	{
		#region INotifyDataReceived Members

		public event EventHandler<DataReceivedEventArgs> OutputDataReceived;

		protected virtual void OnOutputDataReceived(DataReceivedEventArgs e)
		{
			// Copying the delegate first keeps a concurrent unsubscribe from nulling it between
			// the check and the call.
			var handler = OutputDataReceived;

			if (handler != null)
			{
				handler(this, e);
			}
		}

		public event EventHandler<DataReceivedEventArgs> ErrorDataReceived;

		protected virtual void OnErrorDataReceived(DataReceivedEventArgs e)
		{
			var handler = ErrorDataReceived;

			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region IRemotePackageSource Members

		/// <summary>
		/// Handlers are attached to the remote source itself rather than stored here; with no
		/// remote source configured, adding or removing one has no effect.
		/// </summary>
		public event EventHandler<PackageDownloadProgressChangedEventArgs> PackageDownloadProgressChanged
		{
			add
			{
				lock (lockObj)
				{
					if (RemotePackageSource != null)
					{
						RemotePackageSource.PackageDownloadProgressChanged += value;
					}
				}
			}

			remove
			{
				lock (lockObj)
				{
					if (RemotePackageSource != null)
					{
						RemotePackageSource.PackageDownloadProgressChanged -= value;
					}
				}
			}
		}

		public event EventHandler<PackageDownloadedEventArgs> PackageDownloaded
		{
			add
			{
				lock (lockObj)
				{
					if (RemotePackageSource != null)
					{
						RemotePackageSource.PackageDownloaded += value;
					}
				}
			}

			remove
			{
				lock (lockObj)
				{
					if (RemotePackageSource != null)
					{
						RemotePackageSource.PackageDownloaded -= value;
					}
				}
			}
		}

		#endregion

		private void OnPackageFileOnErrorDataReceived(object s, DataReceivedEventArgs ea)
		{
			OnErrorDataReceived(ea);
		}

		private void OnPackageFileOnOutputDataReceived(object s, DataReceivedEventArgs ea)
		{
			OnOutputDataReceived(ea);
		}
	}
}
