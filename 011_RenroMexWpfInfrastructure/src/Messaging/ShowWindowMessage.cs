/*
 * Show message passing module state and window strings to its base constructor.
 */
namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class ShowWindowMessage : ModuleStateWindowMessage
    {

        public ShowWindowMessage(string moduleState, string window) : base(moduleState, window) {}
    }
}
