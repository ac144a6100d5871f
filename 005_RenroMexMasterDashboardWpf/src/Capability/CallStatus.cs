/*
 * Data-contract record of one call's phone, extension, status text and linked accounts; VoipClient
 * receives it from the hub's "QueueCallStatus" push.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using RenroMex.Crm.Accounts.Wpf.AccountManagerReference;

namespace RenroMex.MasterDashboard.Wpf.Capability
{
    [DataContract]
    public class CallStatus
    {
        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string Extension { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public IList<Account> Accounts { get; set; }

    }
}
