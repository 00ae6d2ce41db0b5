/*
 * Defines the PCR package entities exchanged through data contracts. PCRPackage names each subtype
 * as a known type, so a member typed as the base can carry any of them. A group holds its
 * firmware/codeplug pairs, and each pair points back to its group and to one firmware and one
 * codeplug. IsReference on every class lets these cyclic links serialize, with each object written
 * once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Base of the PCR packages (firmware, codeplug, language pack, sensor file, ...).
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(PCRFirmware))]
    [KnownType(typeof(PCRFirmwareSub))]
    [KnownType(typeof(PCRCodeplug))]
    [KnownType(typeof(PCRFirmwareCodeplugPair))]
    [KnownType(typeof(PCRFirmwareCodeplugPairGroup))]
    [KnownType(typeof(PCRLanguagePack))]
    [KnownType(typeof(PCRBluetoothSensorFile))]
    [KnownType(typeof(PCRVoiceAnnouncement))]
    [KnownType(typeof(PCRTextToSpeech))]
    [KnownType(typeof(WoCConfigFile))]
    public class PCRPackage : Package
    {
        /// <summary>
        /// The uuid, as text, of the group the package was imported with.
        /// </summary>
        [DataMember]
        public string PackageGroup { get; set; }
    }

    /// <summary>
    /// A firmware package with its version strings, target model, build number and the sub files it
    /// is made of.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRFirmware : PCRPackage
    {
        public PCRFirmware()
        {
            // Constructors do not run under DataContractSerializer, so after deserialization this
            // list is null unless the data carried it.
            PCRFirmwareSubs = new List<PCRFirmwareSub>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public string SecondaryPackageVersion { get; set; }

        [DataMember]
        public string BaseSoftwareVersion { get; set; }

        [DataMember]
        public string PackageDescription { get; set; }

        [DataMember]
        public string TargetModel { get; set; }

        [DataMember]
        public string BuildNumber { get; set; }

        /// <summary>
        /// This is a byte here, while the pair group keeps RDate as text, so the two need
        /// converting before they can be compared.
        /// </summary>
        [DataMember]
        public byte? RDate { get; set; }

        [DataMember]
        public int? FirmwareRegion { get; set; }

        [DataMember]
        public int? FirmwareMode { get; set; }

        /// <summary>
        /// The files the firmware is made of besides its main file.
        /// </summary>
        [DataMember]
        public virtual List<PCRFirmwareSub> PCRFirmwareSubs { get; set; }
    }

    /// <summary>
    /// One further file of a PCR firmware; the file itself is named by FileUuid.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRFirmwareSub : PCRPackage
    {
    }

    /// <summary>
    /// A codeplug package tied to a model and a TANAPA number; the TANAPA is text, as it is on
    /// MatrixTemplateSummary.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRCodeplug : PCRPackage
    {
        [DataMember]
        public string ModelNo { get; set; }

        [DataMember]
        public string TanapaNo { get; set; }

        /// <summary>
        /// The RegionName as a number.
        /// </summary>
        [DataMember]
        public int? Region { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public string PackageDescription { get; set; }
    }

    /// <summary>
    /// A firmware and the codeplug made for it, within a group.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRFirmwareCodeplugPair : PCRPackage
    {
        /// <summary>
        /// The keys and the navigation objects below are separate plain properties, and setting one
        /// does not set the other here.
        /// </summary>
        [DataMember]
        public Guid? GroupUuid { get; set; }

        [DataMember]
        public Guid? FirmwareUuid { get; set; }

        [DataMember]
        public Guid? CodeplugUuid { get; set; }

        /// <summary>
        /// This back link points to the group whose pair list holds this pair, closing the cycle
        /// that IsReference serializes.
        /// </summary>
        [DataMember]
        public virtual PCRFirmwareCodeplugPairGroup PCRFirmwareCodeplugPairGroup { get; set; }

        [DataMember]
        public virtual PCRFirmware PCRFirmware { get; set; }

        [DataMember]
        public virtual PCRCodeplug PCRCodeplug { get; set; }
    }

    /// <summary>
    /// An imported firmware package: the firmware/codeplug pairs of one firmware version.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRFirmwareCodeplugPairGroup : PCRPackage
    {
        public PCRFirmwareCodeplugPairGroup()
        {
            // The list is empty on construction only; a deserialized group may carry null here,
            // because the constructor is skipped.
            PCRFirmwareCodeplugPairs = new List<PCRFirmwareCodeplugPair>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        [DataMember]
        public string SecondaryFirmwareVersion { get; set; }

        [DataMember]
        public string CodeplugVersion { get; set; }

        /// <summary>
        /// The RegionName as a number.
        /// </summary>
        [DataMember]
        public int? Region { get; set; }

        [DataMember]
        public int? FirmwareRegion { get; set; }

        [DataMember]
        public int? FirmwareMode { get; set; }

        /// <summary>
        /// Size is text, unlike the sensor file's numeric FileSize.
        /// </summary>
        [DataMember]
        public string Size { get; set; }

        [DataMember]
        public string RDate { get; set; }

        [DataMember]
        public bool? IsUpdating { get; set; }

        /// <summary>
        /// This is nullable, so a group read without a count holds null rather than zero.
        /// </summary>
        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public virtual List<PCRFirmwareCodeplugPair> PCRFirmwareCodeplugPairs { get; set; }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRLanguagePack : PCRPackage
    {
        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public string PackageID { get; set; }

        /// <summary>
        /// It has the same nullable int type as MatrixTemplateSummary.LanguagePackFamily, so a
        /// template and a pack can be compared directly.
        /// </summary>
        [DataMember]
        public int? LanguagePackFamily { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }
    }

    /// <summary>
    /// A Bluetooth sensor file package, which adds only a name and a size to the base package.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRBluetoothSensorFile : PCRPackage
    {
        [DataMember]
        public string PackageName { get; set; }

        /// <summary>
        /// A long, so sizes past the int range fit; it is null when unset.
        /// </summary>
        [DataMember]
        public long? FileSize { get; set; }
    }
}
