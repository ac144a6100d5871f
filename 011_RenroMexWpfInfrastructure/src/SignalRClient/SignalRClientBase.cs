using System;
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
		/// Calls back with null once the connection is up, starting it when it is not connected (a
		/// start already under way is waited for), or with the error when it cannot be started.
		/// </summary>
		protected void InvokeWhenConnected(Action<Exception> callback)
		{
			if (Connection.State == ConnectionState.Connected)
			{
				callback(null);
				return;
			}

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
		}

		protected void Disconnect()
		{
			Connection.Stop();
		}
	}
}
