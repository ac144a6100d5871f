/*
 * Keeps a VoIP hub connection open for the logged-in user and forwards queued call statuses to the
 * call queue view model. A connection Guid is stored in user settings, so later runs reuse the
 * same identifier. The constructor subscribes to three messages: logout and host change tear the
 * connection down, and an extension change reconnects. Start and the extension handler reset the
 * retry budget and call Connect. Connect's callback then either subscribes to CallStatusQueued or
 * disconnects, waits and retries until the "MaxReconnectCount" budget is spent. lockObject guards
 * voipClient across the connect, callback and disconnect paths.
 */
using System;
using System.Threading;
using RenroMex.Kernel.Security;
using RenroMex.MasterDashboard.Wpf.Capability;
using RenroMex.MasterDashboard.Wpf.Messaging;
using RenroMex.MasterDashboard.Wpf.Model;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight.Threading;
using Microsoft.AspNet.SignalR.Client;
using Zalsania.Kernel.Extensions;

namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
    public class CallListenerViewModel: BaseViewModel
    {
        /// <summary>
        /// The client in use; null means not connected, which Start, Stop and Disconnect check
        /// before acting.
        /// </summary>
        private IVoipClient voipClient;
        private readonly object lockObject = new object();
        /// <summary>
        /// Identifier passed to the hub on every connect; it is freshly generated per instance
        /// unless a stored one exists.
        /// </summary>
        private Guid ConnectionGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Read from settings on every access, so a changed extension is picked up by the next
        /// connect; null when the setting is absent.
        /// </summary>
        private string ExtensionNumber
        {
            get
            {
                return UserSettings.SafeGetValue("ExtensionNumber", (string) null);
            }
        }

        /// <summary>
        /// Retries left after a failed connect; refilled on Start, on an extension change and after
        /// each successful connect.
        /// </summary>
        private int ReconnectAttempts
        {
            get;
            set;
        }

        public CallListenerViewModel()
        {
            ConnectionGuid = Guid.NewGuid();
            // Without UserSettings the newly generated Guid is used for this instance only and is
            // not stored.
            if ( UserSettings != null )
            {
                var connectionGuid = UserSettings.SafeGetValue("VoipHubConnectionGuid", Guid.Empty);
                // First run stores the new Guid; every later run finds it and reuses it instead of
                // the one generated above.
                if ( connectionGuid == Guid.Empty )
                {
                    UserSettings
                        .SafeSetValue(
                            "VoipHubConnectionGuid", 
                            ConnectionGuid);
                }
                else
                {
                    ConnectionGuid = connectionGuid;
                }
            }

            RestoreReconnectAttempts();

            MessengerInstance
                .Register<LogoutMessage>(
                    this, 
                    msg => Disconnect());
            MessengerInstance
                .Register<HostChangedMessage>(
                    this, 
                    msg => Disconnect());
            // The profile's id is used, and a missing profile yields Guid.Empty, which Connect
            // ignores without connecting.
            MessengerInstance
                .Register<ExtensionChangedMessage>(
                    this, 
                    msg =>
                    {
                        RestoreReconnectAttempts();
                        var profile = UserProfile;
                        var userGuid = (profile == null) ? Guid.Empty : profile.Id;
                        Connect(userGuid);
                    });
        }

        public void Start(Guid userGuid)
        {
            // While a client is held, Start does nothing, so repeated calls do not open a second
            // connection.
            if ( voipClient != null ) return;
            RestoreReconnectAttempts();
            Connect(userGuid);
        }

        private void Connect(Guid userGuid)
        {
            lock ( lockObject )
            {
                // An empty user Guid returns before voipClient is reassigned, so the field keeps
                // its previous value.
                if ( userGuid == Guid.Empty ) return;
                voipClient = ModuleState.VoipClient;}
            // The hub connect call runs after the lock is released; its result arrives through
            // OnConnected.
            if ( voipClient != null )
                voipClient
                    .Connect(
                        ConnectionGuid,
                        ExtensionNumber,
                        OnConnected);
        }

        /// <summary>
        /// Unsubscribes before disconnecting so no further statuses reach the queue, then clears
        /// the field so Start can connect again and hides the call popup.
        /// </summary>
        private void Disconnect()
        {
            lock ( lockObject )
            {
                if ( voipClient == null ) return;
                voipClient.CallStatusQueued -= OnCallStatusQueued;
                voipClient
                    .Disconnect(OnDisconnected);
                voipClient = null;
                MessengerInstance
                    .Send(
                        new HideCallQueueMessage());
            }
        }

        private void RestoreReconnectAttempts()
        {
            // Defaults to 10 retries when the setting is missing.
            ReconnectAttempts = 
                UserSettings.SafeGetValue(
                    "MaxReconnectCount",
                    10);
        }

        private void OnConnected(Exception err)
        {
            if ( err != null )
            {
                OnConnectedError(err);
                return;
            }
            // A null error means the connection succeeded.
            OnConnectedSuccess();
        }

        private void OnConnectedSuccess()
        {
            lock ( lockObject )
            {
                // Refills the budget so a later failure gets the full number of retries again.
                RestoreReconnectAttempts();
                if ( voipClient == null ) return;
                lock ( voipClient )
                {
                    // Removing before adding keeps exactly one handler attached even when a
                    // success callback runs more than once.
                    voipClient.CallStatusQueued -= OnCallStatusQueued;
                    voipClient.CallStatusQueued += OnCallStatusQueued;
                }
            }
        }

        private void OnConnectedError(Exception ex)
        {
            // Example with MaxReconnectCount 2: the first failure leaves 1 and retries, the second
            // leaves 0 and retries, and the third stops at 0. Each retry first blocks the callback
            // thread for ServerPingTimeout, 60 s by default.
            Disconnect();
            if ( ReconnectAttempts <= 0 )
            {
                ReconnectAttempts = 0;
                return;
            }
            ReconnectAttempts--;
            var timeToWait = UserSettings.SafeGetValue("ServerPingTimeout", TimeSpan.FromSeconds(60));
            Thread.Sleep(timeToWait);
            var profile = UserProfile;
            var userGuid = (profile == null) ? Guid.Empty : profile.Id;
            Connect(userGuid);
        }

        private void OnDisconnected(Exception err)
        {
        }

        private void OnCallStatusQueued(CallStatus callStatus)
        {
            // Statuses arrive on the client's thread; QueueStatus moves the work onto the UI
            // dispatcher.
            CallQueueViewModel
                .QueueStatus(callStatus);
        }

        public void Stop()
        {
            // Stop only acts while connected.
            if ( voipClient == null ) return;
            Disconnect();
        }
    }
}
