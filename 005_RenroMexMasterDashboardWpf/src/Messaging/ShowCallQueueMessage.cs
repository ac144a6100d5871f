/*
 * Empty messenger signal; ModuleState positions and opens the call-queue popup.
 */
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.MasterDashboard.Wpf.Messaging
{
    public class ShowCallQueueMessage : MessageBase
    {
    }
}
