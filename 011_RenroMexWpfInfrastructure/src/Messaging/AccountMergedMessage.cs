/*
 * Messenger payload announcing an account merge. It carries the Guid of the account to open and
 * the account object to close, both fixed in the constructor.
 */
using GalaSoft.MvvmLight.Messaging;
using System;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class AccountMergedMessage : MessageBase
    {
        public Guid AccountGuidToOpen
        {
            get; private set;
        }

        public object AccountToClose
        {
            get; private set;
        }

        public AccountMergedMessage(Guid accountGuidToOpen, object accountToClose)
        {
            this.AccountGuidToOpen = accountGuidToOpen;
            this.AccountToClose = accountToClose;
        }
    }
}
