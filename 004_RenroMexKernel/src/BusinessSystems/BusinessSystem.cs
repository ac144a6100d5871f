/*
 * Holds the settings for one business system as an entity keyed by an integer id. Under data
 * contract serialization only the members marked DataMember are written: the machine finder URL,
 * the type and the settings map. The other URLs, user names and passwords are left out.
 */
namespace RenroMex.Kernel.BusinessSystems
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Domain;

    [Serializable]
    [DataContract]
    public class BusinessSystem : Entity<int>
    {
        public BusinessSystem(int id)
            : base(id)
        {
        }

        public string BusinessSystemBaseUrl { get; set; }

        public string BusinessSystemDomain { get; set; }

        public string BusinessSystemPassword { get; set; }

        public string BusinessSystemUser { get; set; }

        public string ConnectionPassword { get; set; }

        public string ConnectionUser { get; set; }

        public string EndPointUrl { get; set; }

        public string IntegrationServicesUrl { get; set; }
        
        [DataMember]
        public string MachineFinderUrl { get; set; }

        public string Server { get; set; }

        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// No default is assigned, so this stays null until a caller sets it.
        /// </summary>
        [DataMember]
        public IDictionary<string, string> Settings { get; set; }
    }
}
