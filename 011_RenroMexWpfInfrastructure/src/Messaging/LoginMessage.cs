/*
 * Messenger payload announcing a login with the user's Guid, fixed at construction.
 */
using System;
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class LoginMessage : MessageBase
    {
        public LoginMessage(Guid userGuid)
        {
            UserGuid = userGuid;
        }

        public Guid UserGuid { get; private set; }
    }
}
