/*
 * Payload-free messenger signal announcing a logout.
 */
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class LogoutMessage : MessageBase
    {
    }
}
