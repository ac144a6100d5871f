/*
 * SignalR client for the VoIP hub. It raises CallStatusQueued for each status the hub pushes,
 * registers an extension for a connection, and tears the connection down. Connect waits for the
 * connection before invoking SetExtension. Disconnect clears subscribers, calls the hub's
 * Disconnect and then the base disconnect, and reports any errors through its callback.
 */
using System;
using System.Linq;
using System.Timers;
using RenroMex.MasterDashboard.Wpf.Capability;
using RenroMex.Wpf.Infrastructure.SignalRClient;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Hubs;

namespace RenroMex.MasterDashboard.Wpf.Model
{
    public class VoipClient : SignalRClientBase, IVoipClient
    {
        public VoipClient(Uri hostUri)
            : base(@"https://local.example/Services/Crm/Accounts/10", "VoipHub", hostUri)
        {
            HubProxy.On<CallStatus>("QueueCallStatus", status =>
                {
                    // Copying the event to a local before the null check keeps a concurrent
                    // Disconnect, which clears subscribers, from nulling it between the check and
                    // the call.
                    var evt = CallStatusQueued;
                    if (evt != null)
                    {
                        evt(status);
                    }
                });
        }

        public event Action<CallStatus> CallStatusQueued;

        /// <summary>
        /// The callback receives the connection error, the flattened SetExtension fault, or null on
        /// success; after a hub call it runs on the continuation's thread.
        /// </summary>
        public void Connect(Guid connectionGuid, string extension, Action<Exception> callback)
        {
            InvokeWhenConnected(err =>
                {
                    if (err != null)
                    {
                        callback(err);
                        return;
                    }

                    HubProxy.Invoke("SetExtension", connectionGuid, extension).ContinueWith(task =>
                    {
                        var taskException = task.Exception != null ? task.Exception.Flatten() : null;
                        callback(taskException);
                    });
                });
        }

        public void Disconnect(Action<Exception> callback)
        {
            // Subscribers are cleared first, even when the connection is not up.
            CallStatusQueued = null;
            if (Connection.State != ConnectionState.Connected)
            {
                return;
            }
            HubProxy.Invoke("Disconnect").ContinueWith(task =>
                {
                    var aggregateException = task.Exception != null
                        ? task.Exception.Flatten()
                        : null;

                    try
                    {
                        DisconnectInternal();
                    }
                    catch (Exception err)
                    {
                        // Combines the hub call's fault and the local disconnect error into one
                        // flattened exception, leaving out whichever is null.
                        aggregateException = new AggregateException(new[] { aggregateException, err }.Where(it => it != null)).Flatten();
                    }

                    callback(aggregateException);
                });
        }

        private void DisconnectInternal()
        {
            base.Disconnect();
        }
    }
}
