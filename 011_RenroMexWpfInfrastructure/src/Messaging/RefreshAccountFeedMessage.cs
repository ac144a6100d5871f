using GalaSoft.MvvmLight.Messaging;
using System;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    /// <summary>
    /// This message is used to refresh an account feed.
    /// </summary>
    public class RefreshAccountFeedMessage : MessageBase
    {
        /// <summary>
        /// Targets a single account's feed. Guid.Empty is not rejected.
        /// </summary>
        public RefreshAccountFeedMessage(Guid accountGuid)
        {
            AccountGuid = accountGuid;
        }

        public Guid AccountGuid { get; private set; }
    }
}
