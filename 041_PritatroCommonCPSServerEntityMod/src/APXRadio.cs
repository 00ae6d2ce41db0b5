/*
 * Adds APX-specific data to the Radio base type. ReadPassword and MaceSecureHardwareType are
 * NotMapped, so the database mapping skips them, while DataMember still sends them over the wire.
 * Their stored forms are the matching Encrypt strings.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class APXRadio : Radio, IProvisioned
    {
        [NotMapped]
        [DataMember]
        public string ReadPassword { get; set; }

        [DataMember]
        public string ReadPasswordEncrypt { get; set; }

        [DataMember]
        public string ForeignIP { get; set; }

        [DataMember]
        public APXRadioType? APXRadioType { get; set; }

        //used for equipment link
        [NotMapped]
        [DataMember]
        public string MaceSecureHardwareType { get; set; }

        [DataMember]
        public string MaceSecureHardwareTypeEncrypt { get; set; }

        [DataMember]
        public string MaceSecureHardwareVersion { get; set; }

        /// <summary>
        /// Provisioned is a plain bool, so an unset radio reads as not provisioned, and
        /// UseDefaultPSK likewise reads false.
        /// </summary>
        [DataMember]
        public bool Provisioned { get; set; }

        [DataMember]
        public bool UseDefaultPSK { get; set; }

        [DataMember]
        public string ESN { get; set; }
    }

}
