/*
 * Hide message passing its module state and window strings to its base.
 */
namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class HideWindowMessage : ModuleStateWindowMessage
    {
        public HideWindowMessage(string moduleState, string window)
            : base(moduleState, window)
        { }
    }
}
