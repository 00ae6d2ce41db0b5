/*
 * Mirrors a SACRecord as a transferable summary in which nearly every setting is nullable, so a
 * caller can leave values unset. The copying constructor takes every property from an existing
 * record. ConvertTo builds a new SACRecord back and replaces each null with a fixed default. A
 * summary that sets only a radio ID therefore converts into a complete record with a fresh Uuid,
 * queue priority 6 and a fixed pattern of enabled and disabled call permissions.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class SACRecordSummary : CloneableObj
    {
        /// <summary>
        /// For callers and serializers that fill properties one at a time; every nullable property
        /// starts out null.
        /// </summary>
        public SACRecordSummary()
        {
        }
        /// <summary>
        /// Copies field by field from sac, which must not be null; the Timestamp array is shared
        /// with sac, not duplicated.
        /// </summary>
        public SACRecordSummary(SACRecord sac)
        {
            Uuid = sac.Uuid;
            Timestamp = sac.Timestamp;
            SystemUuid = sac.SystemUuid;
            SerialNumber = sac.SerialNumber;
            RadioID = sac.RadioID;
            PhysicalSerialNumber = sac.PhysicalSerialNumber;
            RadioUuid = sac.RadioUuid;
            EnableOnSystem = sac.EnableOnSystem;
            DeviceType = sac.DeviceType;
            SACSiteSelUuid = sac.SACSiteSelUuid;
            TelephoneGatewayUuid = sac.TelephoneGatewayUuid;
            RecordingSiteUuid = sac.RecordingSiteUuid;
            BroadcastVoiceCall = sac.BroadcastVoiceCall;
            CallAlert = sac.CallAlert;
            GroupDataCall = sac.GroupDataCall;
            GroupVoiceCall = sac.GroupVoiceCall;
            IndividualDataCall = sac.IndividualDataCall;
            IndividualVoiceCall = sac.IndividualVoiceCall;
            InitiateStunRevive = sac.InitiateStunRevive;
            MultiSiteAllCall = sac.MultiSiteAllCall;
            QueuePriority = sac.QueuePriority;
            RadioCheckTX = sac.RadioCheckTX;
            StatusCall = sac.StatusCall;
            SystemAllCallTx = sac.SystemAllCallTx;
            KillRX = sac.KillRX;
            DgnaRx = sac.DgnaRx;
            KillTx = sac.KillTx;
            Preempt = sac.Preempt;
            ReceiveIndividualVoiceCall = sac.ReceiveIndividualVoiceCall;
            ReceiveRemoteMonitor = sac.ReceiveRemoteMonitor;
            ReceiveStunRevive = sac.ReceiveStunRevive;
            ReceiveTelephoneCall = sac.ReceiveTelephoneCall;
            EmergencyCall = sac.EmergencyCall;
            RemoteMonitor = sac.RemoteMonitor;
            ShortDataCall = sac.ShortDataCall;
            SiteAllCall = sac.SiteAllCall;
            TelephoneCall = sac.TelephoneCall;
            VoiceInterruptTX = sac.VoiceInterruptTX;
            VIEA = sac.VIEA;
            UserDomainID = sac.UserDomainID;
            RadioAlias = sac.RadioAlias;
        }
        [DataMember]
        public Guid? Uuid { get; set; }
        [DataMember]
        public byte[] Timestamp { get; set; }
        [DataMember]
        public Guid? SystemUuid { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        /// <summary>
        /// Not nullable, unlike most members, so an unset summary holds 0 and ConvertTo passes that
        /// on unchanged.
        /// </summary>
        [DataMember]
        public int RadioID { get; set; }
        [DataMember]
        public string PhysicalSerialNumber { get; set; }
        [DataMember]
        public Guid? RadioUuid { get; set; }

        [DataMember]
        public bool? EnableOnSystem { get; set; }
        [DataMember]
        public SACDeviceType? DeviceType { get; set; }
        [DataMember]
        public Guid? SACSiteSelUuid { get; set; }
        [DataMember]
        public Guid? TelephoneGatewayUuid { get; set; }
        [DataMember]
        public Guid? RecordingSiteUuid { get; set; }
        [DataMember]
        public bool? BroadcastVoiceCall { get; set; }
        [DataMember]
        public bool? CallAlert { get; set; }
        [DataMember]
        public bool? GroupDataCall { get; set; }
        [DataMember]
        public bool? GroupVoiceCall { get; set; }
        [DataMember]
        public bool? IndividualDataCall { get; set; }
        [DataMember]
        public bool? IndividualVoiceCall { get; set; }
        [DataMember]
        public bool? InitiateStunRevive { get; set; }
        [DataMember]
        public bool? MultiSiteAllCall { get; set; }
        [DataMember]
        public int? QueuePriority { get; set; }
        [DataMember]
        public bool? RadioCheckTX { get; set; }
        [DataMember]
        public bool? StatusCall { get; set; }
        [DataMember]
        public bool? SystemAllCallTx { get; set; }
        [DataMember]
        public bool? KillRX { get; set; }
        [DataMember]
        public bool? KillTx { get; set; }
        [DataMember]
        public bool? DgnaRx { get; set; }
        [DataMember]
        public bool? Preempt { get; set; }
        [DataMember]
        public bool? ReceiveIndividualVoiceCall { get; set; }
        [DataMember]
        public bool? ReceiveRemoteMonitor { get; set; }
        [DataMember]
        public bool? ReceiveStunRevive { get; set; }
        [DataMember]
        public bool? ReceiveTelephoneCall { get; set; }
        [DataMember]
        public bool? EmergencyCall { get; set; }
        [DataMember]
        public bool? RemoteMonitor { get; set; }
        [DataMember]
        public bool? ShortDataCall { get; set; }
        [DataMember]
        public bool? SiteAllCall { get; set; }
        [DataMember]
        public bool? TelephoneCall { get; set; }
        [DataMember]
        public bool? VoiceInterruptTX { get; set; }
        [DataMember]
        public bool? VIEA { get; set; }
        [DataMember]
        public int? UserDomainID { get; set; }
        [DataMember]
        public string RadioAlias { get; set; }

        /// <summary>
        /// Builds a new SACRecord on each call, keeping set values as they are and replacing nulls
        /// with the defaults below; because a null Uuid gets Guid.NewGuid(), two calls on the same
        /// unsaved summary give records with different Uuids.
        /// </summary>
        public SACRecord ConvertTo()
        {
            SACRecord sac = new SACRecord();
            sac.Uuid = Uuid ?? Guid.NewGuid();
            // The same Timestamp array reference is handed on, so the new record shares it with
            // this summary.
            sac.Timestamp = Timestamp;
            sac.SystemUuid = SystemUuid;
            sac.SerialNumber = SerialNumber;
            sac.RadioID = RadioID;
            sac.PhysicalSerialNumber = PhysicalSerialNumber;
            sac.RadioUuid = RadioUuid;
            // A summary that never states EnableOnSystem gives a record that is enabled on the
            // system.
            sac.EnableOnSystem = EnableOnSystem ?? true;
            // A null device type becomes the enum's zero value, whichever member that is.
            sac.DeviceType = DeviceType ?? default(SACDeviceType);
            sac.SACSiteSelUuid = SACSiteSelUuid;
            sac.TelephoneGatewayUuid = TelephoneGatewayUuid;
            sac.RecordingSiteUuid = RecordingSiteUuid;
            // These defaults are true when null: CallAlert, GroupVoiceCall, IndividualDataCall,
            // IndividualVoiceCall, the four Receive permissions and EmergencyCall.
            sac.CallAlert = CallAlert ?? true;
            sac.GroupVoiceCall = GroupVoiceCall ?? true;
            sac.IndividualDataCall = IndividualDataCall ?? true;
            sac.IndividualVoiceCall = IndividualVoiceCall ?? true;
            // An unset queue priority becomes 6; a supplied value, 0 included, is kept.
            sac.QueuePriority = (QueuePriority) ?? 6;
            sac.ReceiveIndividualVoiceCall = ReceiveIndividualVoiceCall ?? true;
            sac.ReceiveRemoteMonitor = ReceiveRemoteMonitor ?? true;
            sac.ReceiveStunRevive = ReceiveStunRevive ?? true;
            sac.ReceiveTelephoneCall = ReceiveTelephoneCall ?? true;
            sac.EmergencyCall = EmergencyCall ?? true;
            // From here on the defaults are false, except KillRX, which defaults to true; a
            // summary with KillRX and KillTx both unset converts with KillRX true and KillTx
            // false.
            sac.InitiateStunRevive = InitiateStunRevive ?? false;
            sac.RadioCheckTX = RadioCheckTX ?? false;
            sac.StatusCall = StatusCall ?? false;
            sac.SystemAllCallTx = SystemAllCallTx ?? false;
            sac.KillRX = KillRX ?? true;
            sac.DgnaRx = DgnaRx ?? false;
            sac.KillTx = KillTx ?? false;
            sac.Preempt = Preempt ?? false;
            sac.MultiSiteAllCall = MultiSiteAllCall ?? false;
            sac.GroupDataCall = GroupDataCall ?? false;
            sac.BroadcastVoiceCall = BroadcastVoiceCall ?? false;
            sac.RemoteMonitor = RemoteMonitor ?? false;
            sac.ShortDataCall = ShortDataCall ?? false;
            sac.SiteAllCall = SiteAllCall ?? false;
            sac.TelephoneCall = TelephoneCall ?? false;
            sac.VoiceInterruptTX = VoiceInterruptTX ?? false;
            sac.VIEA = VIEA ?? false;
            // A null user domain becomes 0.
            sac.UserDomainID = UserDomainID ?? default(int);
            // RadioAlias, like the Guid references above, passes through unchanged, null included,
            // since no default applies to it.
            sac.RadioAlias = RadioAlias;
            return sac;
        }
    }
}
