/*
 * Tab message asking for the tab identified by Tag to be selected.
 */
namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class SelectTabMessage : TabMessage
    {
        public SelectTabMessage(object tag) : base(tag) { }
    }
}
