/*
 * Describes a VoIP client that connects to an extension, disconnects, and raises queued
 * call-status events; outcomes arrive through exception callbacks.
 */
namespace RenroMex.MasterDashboard.Wpf.Model
{
    using Capability;
    using System;

    public interface IVoipClient
    {
        void Connect(Guid connectionGuid, string extension, Action<Exception> callback);
        void Disconnect(Action<Exception> callback);
        event Action<CallStatus> CallStatusQueued;
    }
}
