/*
 * Empty messenger signal; ModuleState closes the call-queue popup when it arrives.
 */
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.MasterDashboard.Wpf.Messaging
{
    public class HideCallQueueMessage : MessageBase
    {
    }
}
