/*
 * Tab message asking for the tab identified by Tag to close.
 */
namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class CloseTabMessage : TabMessage
    {
        public CloseTabMessage(object tag) : base(tag) { }
    }
}
