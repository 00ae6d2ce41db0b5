/*
 * Defines the serializable shapes of package requests and package summaries that
 * DataContractSerializer reads and writes. PackageRequest is a flat request, while
 * PCRPackageRequest is an abstract root whose subtypes each add the fields of one package kind.
 * Summaries form a tree rooted at PackageSummary, with PCRPackageSummary and ASTROPackageSummary
 * as family bases below it. Each base repeats KnownType entries for its descendants, so a member
 * typed as that base can carry any of them. Every member is a DataMember under its own property
 * name, so renaming a property changes what is written and read.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A concrete request, not part of the PCRPackageRequest hierarchy; AssociatedPackageUuids is
    /// left null until assigned.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    public class PackageRequest
    {
        /// <summary>
        /// Non-nullable, unlike the nullable FileUuid on PackageSummary, so a request always
        /// carries some value here.
        /// </summary>
        [DataMember]
        public Guid FileUuid { get; set; }
        [DataMember]
        public PackageType PackageType { get; set; }
        [DataMember]
        public string PackageName { get; set; }
        [DataMember]
        public string PackageVersion { get; set; }
        [DataMember]
        public string PackageDesc { get; set; }
        [DataMember]
        public string CompatibleVersion { get; set; }
        [DataMember]
        public string TargetModel { get; set; }
        /// <summary>
        /// Identifiers are carried as strings, not Guids, so no format check happens when this list
        /// is read.
        /// </summary>
        [DataMember]
        public List<string> AssociatedPackageUuids { get; set; }
    }

    /// <summary>
    /// Abstract base; every concrete subtype must be listed as a KnownType or
    /// DataContractSerializer rejects it when sent as the base type.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    [KnownType(typeof(PCRFirmwareRequest))]
    [KnownType(typeof(PCRCodepluRequest))]
    [KnownType(typeof(PCRLanguagePackRequest))]
    [KnownType(typeof(PCRVoiceAnnouncementRequest))]
    [KnownType(typeof(PCRTextToSpeechRequest))]
    [KnownType(typeof(PCRFirmwareCodeplugPairGroupRequest))]
    public abstract class PCRPackageRequest
    {
        /// <summary>
        /// This is the only member every request subtype shares; each subtype declares its own name
        /// or ID member, so code holding a PCRPackageRequest must cast to reach those.
        /// </summary>
        [DataMember]
        public string PackageVersion { get; set; }
    }

    /// <summary>
    /// A derived data contract must have the same IsReference setting as its base, so every subtype
    /// here repeats IsReference = true.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    public class PCRFirmwareRequest : PCRPackageRequest
    {
        [DataMember]
        public string PackageName { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRCodepluRequest : PCRPackageRequest
    {
        [DataMember]
        public string ModelNo { get; set; }
        [DataMember]
        public string TanapaNo { get; set; }
        /// <summary>
        /// Non-nullable here, while the summaries carry Region as int?, so an unset request region
        /// arrives as zero.
        /// </summary>
        [DataMember]
        public int Region { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRVoiceAnnouncementRequest : PCRPackageRequest
    {
        [DataMember]
        public string PackageName { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRTextToSpeechRequest : PCRPackageRequest
    {
        [DataMember]
        public string PackageName { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRLanguagePackRequest : PCRPackageRequest
    {
        /// <summary>
        /// Identifies the language pack by a string ID rather than by the PackageName the other
        /// request types use.
        /// </summary>
        [DataMember]
        public string PackageID { get; set; }
        /// <summary>
        /// Non-nullable, whereas the language pack summaries hold this family as int?.
        /// </summary>
        [DataMember]
        public int LanguagePackFamily { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRFirmwareCodeplugPairGroupRequest : PCRPackageRequest
    {
        [DataMember]
        public string PackageName { get; set; }
        /// <summary>
        /// Names the firmware and codeplug versions of the pair group, next to the PackageVersion
        /// inherited from the base.
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }
        [DataMember]
        public string CodeplugVersion { get; set; }
        [DataMember]
        public int Region { get; set; }
    }

    /// <summary>
    /// Lists every subtype at any depth so a PackageSummary-typed member or list can carry any of
    /// them; a new summary type must be added here too.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    [KnownType(typeof(PCRFirmwareCodeplugPairGroupSummary))]
    [KnownType(typeof(PCRVoiceAnnouncementSummary))]
    [KnownType(typeof(PCRTextToSpeechSummary))]
    [KnownType(typeof(PCRLanguagePackSummary))]
    [KnownType(typeof(PCRBluetoothSensorFileSummary))]
    [KnownType(typeof(WoCConfigFileSummary))]

    [KnownType(typeof(ASTROFirmwareSummary))]
    [KnownType(typeof(ASTROVoiceAnnouncementSummary))]
    [KnownType(typeof(ASTROCACertificatesSummary))]
    [KnownType(typeof(ASTROLanguagePackSummary))]

    [KnownType(typeof(PCRPackageSummary))]
    [KnownType(typeof(ASTROPackageSummary))]
    [KnownType(typeof(TELTERAFirmwareSummary))]
    [KnownType(typeof(GeneralPackageSummary))]
    [KnownType(typeof(TELTERAPackageSummary))]
    public class PackageSummary : IEntity
    {
        /// <summary>
        /// Shared by every summary; the nullable members below read null for whatever the producer
        /// left unset.
        /// </summary>
        [DataMember]
        public string PackageName { get; set; }
        /// <summary>
        /// Nullable here, unlike FileUuid on PackageRequest, so a summary can leave it unset.
        /// </summary>
        [DataMember]
        public Guid? FileUuid { get; set; }
        [DataMember]
        public DateTime? CreatedDate { get; set; }
        [DataMember]
        public DateTime? ModifiedDate { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public long? FileSize { get; set; }
        [DataMember]
        public Guid? PackageUuid { get; set; }
        /// <summary>
        /// A single nullable count; several subtypes add their own template and configuration
        /// counts beside it rather than replacing it.
        /// </summary>
        [DataMember]
        public int? ReferenceCount { get; set; }
    }

    /// <summary>
    /// Derives straight from PackageSummary, outside the PCR and ASTRO bases, so it is listed only
    /// in the root's KnownType set.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    public class GeneralPackageSummary : PackageSummary
    {
        [DataMember]
        public string PackageVersion { get; set; }
        [DataMember]
        public string PackageDescription { get; set; }
        /// <summary>
        /// An int code for the target device; its values are not checked here.
        /// </summary>
        [DataMember]
        public int? TargetDevice { get; set; }
        [DataMember]
        public string ManifestRoot { get; set; }
        [DataMember]
        public string ManifestVersion { get; set; }
    }

    /// <summary>
    /// Repeats the PCR subtypes so members typed as PCRPackageSummary can carry them.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    [KnownType(typeof(PCRFirmwareCodeplugPairGroupSummary))]
    [KnownType(typeof(PCRVoiceAnnouncementSummary))]
    [KnownType(typeof(PCRTextToSpeechSummary))]
    [KnownType(typeof(PCRBluetoothSensorFileSummary))]
    [KnownType(typeof(PCRLanguagePackSummary))]
    [KnownType(typeof(WoCConfigFileSummary))]
    public class PCRPackageSummary : PackageSummary
    {
        /// <summary>
        /// Groups packages belonging to one set; null when ungrouped.
        /// </summary>
        [DataMember]
        public Guid? PackageGroup { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRFirmwareCodeplugPairGroupSummary : PCRPackageSummary
    {
        /// <summary>
        /// The firmware, secondary firmware and codeplug versions are separate strings, and none of
        /// them is parsed or compared here.
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }
        [DataMember]
        public string SecondaryFirmwareVersion { get; set; }
        [DataMember]
        public string CodeplugVersion { get; set; }
        /// <summary>
        /// Region and FirmwareRegion are separate nullable codes, so a summary can carry one
        /// without the other.
        /// </summary>
        [DataMember]
        public int? Region { get; set; }
        [DataMember]
        public int? FirmwareRegion { get; set; }
        [DataMember]
        public int? FirmwareMode { get; set; }
        /// <summary>
        /// Text size kept apart from the numeric FileSize inherited from the base.
        /// </summary>
        [DataMember]
        public string Size { get; set; }
        /// <summary>
        /// Nullable, giving three states: true, false and unset.
        /// </summary>
        [DataMember]
        public bool? IsUpdating { get; set; }
        /// <summary>
        /// Nullable here but a plain int on the voice, speech, language pack and certificate
        /// summaries, so code reading these counts across types must handle both forms.
        /// </summary>
        [DataMember]
        public int? ReferenceCountInTemplate { get; set; }
        [DataMember]
        public int? ReferenceCountInConfiguration { get; set; }
        /// <summary>
        /// RDate is held as text, not as a DateTime like the CreatedDate and ModifiedDate of the
        /// base.
        /// </summary>
        [DataMember]
        public string RDate { get; set; }
        [DataMember]
        public string BaseSoftwareVersion { get; set; }
        [DataMember]
        public string TargetModel { get; set; }
        [DataMember]
        public string PackageDescription { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRVoiceAnnouncementSummary : PCRPackageSummary
    {
        /// <summary>
        /// Nullable, so a duration that was never read stays distinct from zero.
        /// </summary>
        [DataMember]
        public int? Duration { get; set; }
        /// <summary>
        /// Non-nullable counts default to zero when not filled in, unlike the nullable
        /// ReferenceCount on the base.
        /// </summary>
        [DataMember]
        public int ReferenceCountInTemplate { get; set; }
        [DataMember]
        public int ReferenceCountInTemplateRadios { get; set; }
        [DataMember]
        public int ReferenceCountInConfigurationRadios { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRTextToSpeechSummary : PCRPackageSummary
    {
        [DataMember]
        public string LanguageID { get; set; }
        [DataMember]
        public string SpeakerName { get; set; }
        /// <summary>
        /// Single byte; the meaning of its values is set by the producer.
        /// </summary>
        [DataMember]
        public byte VoiceGender { get; set; }
        [DataMember]
        public int ReferenceCountInTemplate { get; set; }
        [DataMember]
        public int ReferenceCountInTemplateRadios { get; set; }
        [DataMember]
        public int ReferenceCountInConfigurationRadios { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRLanguagePackSummary : PCRPackageSummary
    {
        [DataMember]
        public string LpID { get; set; }
        /// <summary>
        /// PCRPackageSummary has no version member, so the language pack summary declares its own;
        /// ASTRO summaries get one from ASTROPackageSummary instead.
        /// </summary>
        [DataMember]
        public string PackageVersion { get; set; }
        /// <summary>
        /// Nullable here, while PCRLanguagePackRequest sends the family as a plain int.
        /// </summary>
        [DataMember]
        public int? LanguagePackFamily { get; set; }
        [DataMember]
        public int ReferenceCountInTemplate { get; set; }
        [DataMember]
        public int ReferenceCountInTemplateRadios { get; set; }
        [DataMember]
        public int ReferenceCountInConfigurationRadios { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class PCRBluetoothSensorFileSummary : PCRPackageSummary
    {
        /// <summary>
        /// BTPackageName is separate from the PackageName on the base, so both can be set.
        /// </summary>
        [DataMember]
        public string BTPackageName { get; set; }
        [DataMember]
        public string ModelNumber { get; set; }
        [DataMember]
        public string MfgrName { get; set; }
        /// <summary>
        /// PhyType is a non-nullable int, so it arrives as zero when not supplied.
        /// </summary>
        [DataMember]
        public int PhyType { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class WoCConfigFileSummary : PCRPackageSummary
    {
        /// <summary>
        /// A string version, unlike the int? Version on TELTERAFirmwareSummary.
        /// </summary>
        [DataMember]
        public string Version { get; set; }
    }

    /// <summary>
    /// Repeats the ASTRO subtypes so members typed as ASTROPackageSummary can carry them.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    [KnownType(typeof(ASTROFirmwareSummary))]
    [KnownType(typeof(ASTROVoiceAnnouncementSummary))]
    [KnownType(typeof(ASTROCACertificatesSummary))]
    [KnownType(typeof(ASTROLanguagePackSummary))]
    public class ASTROPackageSummary : PackageSummary
    {
        /// <summary>
        /// Declared on the ASTRO base, so every ASTRO summary carries a version and description
        /// without redeclaring them.
        /// </summary>
        [DataMember]
        public string PackageVersion { get; set; }
        [DataMember]
        public string PackageDescription { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class ASTROFirmwareSummary : ASTROPackageSummary
    {
        /// <summary>
        /// HfwsFlag is an int? rather than a bool, so it can hold values other than two.
        /// </summary>
        [DataMember]
        public int? HfwsFlag { get; set; }
        [DataMember]
        public string DspVersion { get; set; }
        [DataMember]
        public string SoftwareVersion { get; set; }
        [DataMember]
        public string MaceFlashVersion { get; set; }
        [DataMember]
        public string PsdtVersion { get; set; }
        [DataMember]
        public string OptBrdHwHostVersion { get; set; }
        [DataMember]
        public string ConBrdHwHostVersion { get; set; }
        [DataMember]
        public string TargetModel { get; set; }
        [DataMember]
        public string LTEOptBrdHwHostVersion { get; set; }
        /// <summary>
        /// These template and configuration counts are nullable, unlike the non-nullable counts on
        /// ASTROVoiceAnnouncementSummary and ASTROCACertificatesSummary.
        /// </summary>
        [DataMember]
        public int? ReferenceCountInTemplate { get; set; }
        [DataMember]
        public int? ReferenceCountInConfiguration { get; set; }
        /// <summary>
        /// Both are nullable, so each upgrade-file kind can be true, false or unset independently;
        /// nothing here stops both from being true.
        /// </summary>
        [DataMember]
        public bool? IsFreonFirmwareUpgradeFile { get; set; }
        [DataMember]
        public bool? IsOMAPFirmwareUpgradeFile { get; set; }
        [DataMember]
        public string BaseSoftwareVersion { get; set; }
        /// <summary>
        /// Nullable long; null means no timestamp was read, not zero.
        /// </summary>
        [DataMember]
        public long? BuildTimestamp { get; set; }
        /// <summary>
        /// TargetRelease is text and TargetReleaseType an int? code, carried side by side.
        /// </summary>
        [DataMember]
        public string TargetRelease { get; set; }
        [DataMember]
        public int? TargetReleaseType { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class ASTROVoiceAnnouncementSummary : ASTROPackageSummary
    {
        [DataMember]
        public int? Duration { get; set; }
        [DataMember]
        public int ReferenceCountInTemplate { get; set; }
        [DataMember]
        public int ReferenceCountInTemplateRadios { get; set; }
        [DataMember]
        public int ReferenceCountInConfigurationRadios { get; set; }
    }

    [Serializable, DataContract(IsReference = true)]
    public class ASTROCACertificatesSummary : ASTROPackageSummary
    {
        /// <summary>
        /// Holds only the three counts; the version and description come from ASTROPackageSummary.
        /// </summary>
        [DataMember]
        public int ReferenceCountInTemplate { get; set; }
        [DataMember]
        public int ReferenceCountInTemplateRadios { get; set; }
        [DataMember]
        public int ReferenceCountInConfigurationRadios { get; set; }
    }

    /// <summary>
    /// The rest of TELTERAFirmwareSummary (EntityModelContract.cs holds its attributes and
    /// ModelNumber).
    /// </summary>
    public partial class TELTERAFirmwareSummary : TELTERAPackageSummary
    {
        /// <summary>
        /// The four size members are nullable, so a size that was not read is null rather than
        /// zero; unlike FileSize on the base, they are int, not long.
        /// </summary>
        [DataMember]
        public int? TorlalioFSSize { get; set; }

        [DataMember]
        public int? MinifsSize { get; set; }

        [DataMember]
        public int? CfgfsSize { get; set; }

        [DataMember]
        public int? PermfsSize { get; set; }

        /// <summary>
        /// Version is an int? here, while the other summaries keep their versions as strings.
        /// </summary>
        [DataMember]
        public int? Version { get; set; }

        /// <summary>
        /// Non-nullable byte, so an unset bank arrives as zero.
        /// </summary>
        [DataMember]
        public byte Bank { get; set; }

        [DataMember]
        public string Locale { get; set; }

        /// <summary>
        /// Nullable, like the family on PCRLanguagePackSummary.
        /// </summary>
        [DataMember]
        public int? LanguagePackFamily { get; set; }

        [DataMember]
        public int? RadioType { get; set; }

        /// <summary>
        /// Non-nullable; zero when not supplied.
        /// </summary>
        [DataMember]
        public int RadioProtocolVersion { get; set; }

        /// <summary>
        /// Nullable counts, matching ASTROFirmwareSummary and PCRFirmwareCodeplugPairGroupSummary.
        /// </summary>
        [DataMember]
        public int? ReferenceCountInTemplate { get; set; }

        [DataMember]
        public int? ReferenceCountInConfiguration { get; set; }
    }
}
