/*
 * Payload-free messenger signal that content has changed.
 */
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class ContentChangedMessage : MessageBase { }
}
