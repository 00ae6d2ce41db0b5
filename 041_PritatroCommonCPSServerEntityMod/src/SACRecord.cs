/*
 * Data contract for one SAC record: system and radio ids, serial numbers, a device type, optional
 * links to a site selection, telephone gateway and recording site, and a long run of boolean call
 * and feature flags. The Guid links are nullable, so a record can exist with none of them set.
 * SACSiteSelection points at a selection whose SACRecords list can hold this record, and
 * IsReference = true lets DataContractSerializer write that cycle with references instead of
 * recursing.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

using Newtonsoft.Json;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SACRecord : IEntity
    {
        [DataMember]
        public System.Nullable<Guid> SystemUuid { get; set; }

        /// <summary>
        /// SerialNumber and PhysicalSerialNumber are separate strings, and neither is derived from
        /// the other here.
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public int RadioID { get; set; }

        [DataMember]
        public string PhysicalSerialNumber { get; set; }

        [DataMember]
        public System.Nullable<Guid> RadioUuid { get; set; }
        
        [DataMember]
        public bool EnableOnSystem { get; set; }
        
        [DataMember]
        public SACDeviceType DeviceType { get; set; }
        
        /// <summary>
        /// SACSiteSelUuid and the SACSiteSelection navigation property both name the selection, and
        /// nothing in this class keeps them in step, so change both together.
        /// </summary>
        [DataMember]
        public System.Nullable<Guid> SACSiteSelUuid { get; set; }
        
        [DataMember]
        public System.Nullable<Guid> TelephoneGatewayUuid { get; set; }
        
        [DataMember]
        public System.Nullable<Guid> RecordingSiteUuid { get; set; }
        
        /// <summary>
        /// This flag and the other call and feature bools below are false on a new instance, and
        /// also when missing from serialized data.
        /// </summary>
        [DataMember]
        public bool BroadcastVoiceCall { get; set; }
        
        [DataMember]
        public bool CallAlert { get; set; }
        
        [DataMember]
        public bool GroupDataCall { get; set; }
        
        [DataMember]
        public bool GroupVoiceCall { get; set; }
        
        [DataMember]
        public bool IndividualDataCall { get; set; }
        
        [DataMember]
        public bool IndividualVoiceCall { get; set; }
        
        [DataMember]
        public bool InitiateStunRevive { get; set; }
        
        [DataMember]
        public bool MultiSiteAllCall { get; set; }
        
        /// <summary>
        /// Nullable, so a record may have no queue priority; TGSARecord's QueuePriority is a plain
        /// int instead.
        /// </summary>
        [DataMember]
        public System.Nullable<int> QueuePriority { get; set; }
        
        [DataMember]
        public bool RadioCheckTX { get; set; }
        
        [DataMember]
        public bool StatusCall { get; set; }
        
        [DataMember]
        public bool KillTx { get; set; }
        
        [DataMember]
        public bool DgnaRx { get; set; }
        
        [DataMember]
        public bool KillRX { get; set; }
        
        [DataMember]
        public bool Preempt { get; set; }
        
        [DataMember]
        public bool SystemAllCallTx { get; set; }

        [DataMember]
        public bool ReceiveIndividualVoiceCall { get; set; }

        [DataMember]
        public bool ReceiveRemoteMonitor { get; set; }

        [DataMember]
        public bool ReceiveStunRevive { get; set; }

        [DataMember]
        public bool ReceiveTelephoneCall { get; set; }

        [DataMember]
        public bool EmergencyCall { get; set; }

        [DataMember]
        public bool RemoteMonitor { get; set; }

        [DataMember]
        public bool ShortDataCall { get; set; }
        
        [DataMember]
        public bool SiteAllCall { get; set; }
        
        [DataMember]
        public bool TelephoneCall { get; set; }
        
        [DataMember]
        public bool VoiceInterruptTX { get; set; }
        
        [DataMember]
        public bool VIEA { get; set; }
        
        /// <summary>
        /// A plain int, so an unset value reads as 0.
        /// </summary>
        [DataMember]
        public int UserDomainID { get; set; }
        
        [DataMember]
        public string RadioAlias { get; set; }
        
        [DataMember]
        public virtual SACSiteSelection SACSiteSelection { get; set; }
    }
}
