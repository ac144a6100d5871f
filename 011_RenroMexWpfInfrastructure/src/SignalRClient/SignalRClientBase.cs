using System;
using System.Threading;
using Microsoft.AspNet.SignalR.Client;

namespace RenroMex.Wpf.Infrastructure.SignalRClient
{
	/// <summary>
	/// One hub connection and proxy. Like the WCF proxies, only the host of the default URL is
	/// replaced by the configured host; scheme, port and path stay.
	/// </summary>
	public class SignalRClientBase
	{
		public SignalRClientBase(string defaultServiceUrl, string hubName, Uri hostUri)
		{
			var urlBuilder = new UriBuilder(defaultServiceUrl);
			if (hostUri != null)
			{
				urlBuilder.Host = hostUri.Host;
			}
			Connection = new HubConnection(urlBuilder.Uri.AbsoluteUri);
			HubProxy = Connection.CreateHubProxy(hubName);
		}

		protected IHubProxy HubProxy { get; private set; }

		protected HubConnection Connection { get; private set; }

		/// <summary>
		/// Calls back with null once the connection is up, starting it when it is disconnected, or
		/// with the error when it cannot be started.
		/// </summary>
		protected void InvokeWhenConnected(Action<Exception> callback)
		{
			var called = 0;
			Action<StateChange> onStateChanged = null;
			onStateChanged = change =>
			{
				if ((change.NewState == ConnectionState.Connected || change.NewState == ConnectionState.Disconnected)
					&& Interlocked.Exchange(ref called, 1) == 0)
				{
					Connection.StateChanged -= onStateChanged;
					callback(change.NewState == ConnectionState.Connected ? null : new InvalidOperationException("The connection was closed before it was established."));
				}
			};

			switch (Connection.State)
			{
				case ConnectionState.Connected:
					callback(null);
					break;
				case ConnectionState.Disconnected:
					Connection.Start().ContinueWith(task =>
					{
						if (task.IsFaulted)
						{
							callback(task.Exception.Flatten());
						}
						else if (task.IsCanceled)
						{
							callback(new OperationCanceledException());
						}
						else
						{
							callback(null);
						}
					});
					break;
				default:
					// Connecting or reconnecting: wait for the outcome.
					Connection.StateChanged += onStateChanged;
					if (Connection.State == ConnectionState.Connected || Connection.State == ConnectionState.Disconnected)
					{
						onStateChanged(new StateChange(ConnectionState.Connecting, Connection.State));
					}
					break;
			}
		}

		protected void Disconnect()
		{
			Connection.Stop();
		}
	}
}
