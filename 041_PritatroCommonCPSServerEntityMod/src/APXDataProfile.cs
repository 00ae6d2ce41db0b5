/*
 * Describes one data profile of an APX codeplug: its IP and air interface addresses and its packet
 * data, location and registration settings. It links to its parent both through CodeplugUuid and
 * through the APXCodeplug reference. OrderId records the profile's position, so profiles can be
 * put back in order.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXDataProfile : IEntity
    {
        /// <summary>
        /// CodeplugUuid and the APXCodeplug reference are not tied together in this class, so
        /// changing one leaves the other as it was.
        /// </summary>
        [DataMember]
        public Nullable<Guid> CodeplugUuid { get; set; }

        [DataMember]
        public string AirInterfaceAddress { get; set; }

        [DataMember]
        public string AstroBluetoothDunPeerIp { get; set; }

        [DataMember]
        public string AstroBluetoothDunSubscriberIp { get; set; }

        /// <summary>
        /// APXDataProfileSummary exposes this flag under the name AutoGenerateIPs.
        /// </summary>
        [DataMember]
        public Nullable<bool> InheritFlag { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string PeerIP { get; set; }

        [DataMember]
        public string SubscriberIP { get; set; }

        [DataMember]
        public Nullable<int> SystemType { get; set; }

        [DataMember]
        public string TrunkingGroupIds { get; set; }

        [DataMember]
        public Nullable<int> PacketDataMode { get; set; }

        [DataMember]
        public Nullable<bool> NatEnable { get; set; }

        [DataMember]
        public Nullable<int> BluetoothDunPeerIpAssignmentType { get; set; }

        [DataMember]
        public Nullable<int> ArsMode { get; set; }

        [DataMember]
        public Nullable<bool> DirectLocationRegistration { get; set; }

        [DataMember]
        public string LocationServerIPAddress { get; set; }

        [DataMember]
        public string AutomaticRegistrationServerAddress { get; set; }

        /// <summary>
        /// record the order in Codeplug string array
        /// </summary>
        [DataMember]
        public Nullable<int> OrderId { get; set; }

        #region navigator

        [DataMember]
        public virtual APXCodeplug APXCodeplug { get; set; }

        /// <summary>
        /// This is kept as a string rather than a Guid, so no format check happens on assignment.
        /// </summary>
        [DataMember]
        public string RefTrueRecordUUID { get; set; }

        #endregion //navigator
    }
}
