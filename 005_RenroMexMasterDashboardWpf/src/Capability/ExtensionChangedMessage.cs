/*
 * Messenger message carrying an extension number, which is set in the constructor and read-only
 * after that.
 */
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.MasterDashboard.Wpf.Capability
{
    public class ExtensionChangedMessage : MessageBase
    {
        public string ExtensionNumber { get; private set; }

        public ExtensionChangedMessage(string extensionNumber)
        {
            ExtensionNumber = extensionNumber;
        }
    }

}
