/*
 * Messenger payload carrying the new host Uri, set once in the constructor.
 */
using System;
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class HostChangedMessage : MessageBase
    {
        public HostChangedMessage(Uri newHost)
        {
            NewHost = newHost;
        }

        public Uri NewHost { get; private set; }
    }
}
