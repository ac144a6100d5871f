/*
 * Messenger payload pairing a module state string with a window string, both set once in the
 * constructor.
 */
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class ModuleStateWindowMessage : MessageBase
    {
        public string ModuleState { get; private set; }

        public string Window { get; private set; }

        public ModuleStateWindowMessage(string moduleState, string window)
        {
            this.ModuleState = moduleState;
            this.Window = window;
        }
    }
}
