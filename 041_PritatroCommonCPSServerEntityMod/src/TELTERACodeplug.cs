/*
 * A TELTERA codeplug entity that extends Codeplug and implements IPBBCodeplug. It links, by Guid
 * and by navigation property, to one firmware, one provisioning package and one home set. It also
 * holds lists of applications, certificates and shortcuts, plus flags for staging, factory reset,
 * home-set writing and certificate handling.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERACodeplug : Codeplug, IPBBCodeplug
    {
        /// <summary>
        /// Only IsForceWriteHomeSet gets a value here, false rather than null. IsStaged and
        /// IsFactoryReset start as null, and the three lists are never created, so they are null on
        /// a new instance.
        /// </summary>
        public TELTERACodeplug()
        {
            IsForceWriteHomeSet = false;
        }
        
        [DataMember]
        public Guid? TELTERAFirmwareUuid { get; set; }

        [DataMember]
        public string ProvisioningPackageName { get; set; }

        [DataMember]
        public Guid? TELTERAProvisioningUuid { get; set; }

        [DataMember]
        public Guid? TELTERAHomeSetUuid { get; set; }

        [DataMember]
        public bool? IsStaged { get; set; }

        [DataMember]
        public bool? IsFactoryReset { get; set; }

        [DataMember]
        public bool? IsForceWriteHomeSet { get; set; }

        /// <summary>
        /// AppCFS and AppCFSEncrypt are both plain DataMember properties; unlike CFS on
        /// MatrixTemplate, neither is excluded from mapping with NotMapped.
        /// </summary>
        [DataMember]
        public string AppCFS { get; set; }

        [DataMember]
        public string AppCFSEncrypt { get; set; }

        [DataMember]
        public string TELTERAFirmwareVersion { get; set; }

        /// <summary>
        /// The raw bytes are serialized in full with the entity, so large content enlarges every
        /// message that carries the codeplug.
        /// </summary>
        [DataMember]
        public byte[] UEFileContent { get; set; }

        [DataMember]
        public string RetrievedLogFileName { get; set; }

        /// <summary>
        /// These are plain bools that default to false; nothing in this class stops
        /// IsSysCertEnableAll and IsSysCertDisableAll from both being true.
        /// </summary>
        [DataMember]
        public bool IsUserCertUninstallAll { get; set; }

        [DataMember]
        public bool IsSysCertEnableAll { get; set; }

        [DataMember]
        public bool IsSysCertDisableAll { get; set; }

        [DataMember]
        public virtual TELTERAFirmware TELTERAFirmware { get; set; }

        [DataMember]
        public virtual TELTERAProvisioning TELTERAProvisioning { get; set; }

        // IPBBCodeplug names the provisioning package Provisioning: the same value as
        // TELTERAProvisioning (and ProvisioningUuid as TELTERAProvisioningUuid).
        TELTERAProvisioning IPBBCodeplug.Provisioning { get => TELTERAProvisioning; set => TELTERAProvisioning = value; }

        /// <summary>
        /// Explicit implementations carry no DataMember, so the serializer sends only the
        /// TELTERAProvisioning and TELTERAProvisioningUuid properties they forward to.
        /// </summary>
        Guid? IPBBCodeplug.ProvisioningUuid { get => TELTERAProvisioningUuid; set => TELTERAProvisioningUuid = value; }

        [DataMember]
        public virtual TELTERAHomeSet TELTERAHomeSet { get; set; }

        [DataMember]
        public virtual List<TELTERAApplication> TELTERAApplications { get; set; }

        [DataMember]
        public virtual List<TELTERACertificate> TELTERACertificates { get; set; }

        [DataMember]
        public string AppSetting { get; set; }

        [DataMember]
        public string CertificateSetting { get; set; }

        [DataMember]
        public virtual List<TELTERAApplicationShortcut> TELTERAApplicationShortcuts { get; set; }


        [DataMember]
        public string MCIFProfileName { get; set; }        

        [DataMember]
        public string MCIFVersion { get; set; }
    }
}
