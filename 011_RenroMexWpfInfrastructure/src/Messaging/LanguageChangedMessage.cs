/*
 * Messenger payload carrying the new language as a string, set once at construction.
 */
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class LanguageChangedMessage : MessageBase
    {
        public string NewLanguage { get; private set; }

        public LanguageChangedMessage(string newLanguage)
        {
            this.NewLanguage = newLanguage;
        }
    }
}
