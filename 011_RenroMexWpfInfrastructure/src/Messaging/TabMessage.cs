/*
 * Base messenger payload for tab requests, identifying the tab by an arbitrary Tag object.
 */
namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class TabMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public TabMessage(object tag) { Tag = tag; }

        public object Tag { get; private set; }
    }
}
