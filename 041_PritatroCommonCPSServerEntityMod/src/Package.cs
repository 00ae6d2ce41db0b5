/*
 * Base serializable entity for stored packages: a file id, created and modified times, a comment,
 * a reserved status and the linked RMFile. Its KnownType list names derived package types across
 * the PCR, ASTRO and TELTERA families. This lets a DataContractSerializer that expects a Package
 * read and write any of them.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A derived type left out of this list fails to serialize where the declared type is Package,
    /// so a new package class needs its own entry here.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [KnownType(typeof(PCRCodeplug))]
    [KnownType(typeof(PCRFirmware))]
    [KnownType(typeof(PCRFirmwareCodeplugPair))]
    [KnownType(typeof(PCRFirmwareCodeplugPairGroup))]
    [KnownType(typeof(PCRFirmwareSub))]
    [KnownType(typeof(PCRVoiceAnnouncement))]
    [KnownType(typeof(PCRTextToSpeech))]
    [KnownType(typeof(PCRLanguagePack))]
    [KnownType(typeof(PCRBluetoothSensorFile))]
    [KnownType(typeof(WoCConfigFile))]

    [KnownType(typeof(ASTROFirmware))]
    [KnownType(typeof(ASTROLanguagePack))]
    [KnownType(typeof(ASTROVoiceAnnouncement))]
    [KnownType(typeof(ASTROTTSVoiceAnnouncement))]
    [KnownType(typeof(ASTROCACertificates))]

    [KnownType(typeof(PCRPackage))]
    [KnownType(typeof(TELTERAPackage))]
    [KnownType(typeof(TELTERAFirmware))]
    [KnownType(typeof(TELTERAJsonFile))]
    [KnownType(typeof(TELTERAProvisioning))]
    [KnownType(typeof(TELTERAHomeSet))]
    [KnownType(typeof(TELTERAApplication))]
    [KnownType(typeof(TELTERAApplicationShortcut))]
    [KnownType(typeof(TELTERAApplicationWidget))]
    [KnownType(typeof(TELTERACertificate))]
    public class Package : IEntity
    {
        [DataMember]
        public Guid? FileUuid { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// A non-nullable int, so it is 0 when not set.
        /// </summary>
        [DataMember]
        public int ReservedStatus { get; set; }

        [DataMember]
        public virtual RMFile RMFile { get; set; }
    }
}
