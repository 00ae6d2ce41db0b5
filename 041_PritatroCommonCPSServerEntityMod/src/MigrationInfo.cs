/*
 * Serializable records for radio and template migration. MigrationInfo holds one migration's
 * version, status and switches. MigrationRadioTemplateInfo holds one radio's template, archive and
 * package references, and JobRequest's migration constructor reads it. MigrationTemplateInfo lists
 * a template with the RadioBaseInfo entries that reference it. IsReference makes an object reached
 * twice in one graph serialize once and be referenced after.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
        [Serializable]
        [DataContract(IsReference = true)]
        public class MigrationInfo
        {
            [Key]
            [DataMember]
            public Guid Uuid
            {
                set; get;
            }
            [DataMember]
            public string Version
            {
                set; get;
            }
            [DataMember]
            public MigrationStatus MigrationStatus
            {
                set; get;
            }
            [DataMember]
            public PacIdentifier Pac
            {
                set; get;
            }
            [DataMember]
            public bool MigrationOff
            {
                set; get;
            }
            [DataMember]
            public bool NeedMigrateHistoryJob
            {
                set; get;
            }

            /// <summary>
            /// MemberwiseClone copies field by field, so any reference-typed member is shared with
            /// the source rather than duplicated.
            /// </summary>
            public MigrationInfo Clone()
            {
                return this.MemberwiseClone() as MigrationInfo;
            }
        }

        [Serializable]
        [DataContract(IsReference = true)]
        public class MigrationRadioTemplateInfo
        {
            /// <summary>
            /// Deserialization does not run this constructor, so a received instance takes these
            /// four flags from the data.
            /// </summary>
            public MigrationRadioTemplateInfo()
            {
                this.IsTemplateExist = false;
                this.ApplyTemplateDone = false;
                this.HasScheduleJob = false;
                this.NeedResetPassword = false;
            }
            [Key]
            [DataMember]
            public Guid Uuid
            {
                set; get;
            }
            /// <summary>
            /// JobRequest's migration constructor reads RadioUuid.Value, TemplateUuid.Value and
            /// PBAFileUuid.Value, so all three must be set or InvalidOperationException is thrown.
            /// It fills both its serial number and its device ID from SerialNumber.
            /// </summary>
            [DataMember]
            public Guid? RadioUuid
            {
                set; get;
            }
            [DataMember]
            public string DeviceID
            {
                set; get;
            }
            [DataMember]
            public string SerialNumber
            {
                get; set;
            }
            /// <summary>
            /// JobRequest casts this straight to the enum, so a null value there throws
            /// InvalidOperationException.
            /// </summary>
            [DataMember]
            public ProductFamily? ProductFamily
            {
                set; get;
            }
            [DataMember]
            public bool? HasPBA
            {
                set; get;
            }
            [DataMember]
            public Guid? PBAFileUuid
            {
                set; get;
            }
            [DataMember]
            public Guid? TemplateUuid
            {
                set; get;
            }
            [DataMember]
            public string TemplateName
            {
                set; get;
            }
            [DataMember]
            public string TemplateComments
            {
                set; get;
            }
            [DataMember]
            public Guid? ArchiveFileUuid
            {
                set; get;
            }
            [DataMember]
            public string LanguagePackUuids
            {
                set; get;
            }
            [DataMember]
            public bool? HasArchive
            {
                set;
                get;
            }
            [DataMember]
            public RadioProcessCategory? RadioProcessCategory
            {
                set;
                get;
            }
            [DataMember]
            public bool IsTemplateExist
            {
                set; get;
            }
            [DataMember]
            public bool ApplyTemplateDone
            {
                set; get;
            }
            [DataMember]
            public bool HasScheduleJob
            {
                set; get;
            }
            [DataMember]
            public PacIdentifier Pac
            {
                set; get;
            }
            [DataMember]
            public bool NeedResetPassword
            {
                set; get;
            }
            /// <summary>
            /// Maps to a column named XmlData of database type XML, while the property stays a
            /// plain string that nothing here parses.
            /// </summary>
            [System.ComponentModel.DataAnnotations.Schema.Column("XmlData", TypeName = "XML")]
            [DataMember]
            public string XmlData
            {
                set; get;
            }
        }

        [Serializable]
        [DataContract(IsReference = true)]
        public class MigrationTemplateRadioTempFileInfo
        {
            [DataMember]
            public Radio RadioInfo {set;get;}

            [DataMember]
            public List<RadioInfoForApplyTemplate> ApplyTemplateInfoLst { set; get; }
        }

        [Serializable]
        [DataContract(IsReference = true)]
        public class MigrationTemplateInfo
        {
            /// <summary>
            /// Creates both lists empty so in-code callers can add to them at once.
            /// </summary>
            public MigrationTemplateInfo()
            {
                this.ReferencedRadioList = new List<RadioBaseInfo>();
                this.IsTemplateExist = false;
                this.PCRLanguageList = new List<PCRLanguagePack>();
            }
            [DataMember]
            public Guid TemplateUuid
            { set; get; }
            [DataMember]
            public string TemplateName
            { set; get; }
            /// <summary>
            /// Unlike MigrationRadioTemplateInfo, the archive and language pack ids here are
            /// non-nullable, so null cannot mark them absent.
            /// </summary>
            [DataMember]
            public Guid ArchiveFileUuid
            { set; get; }
            [DataMember]
            public Guid LanguagePackUuid
            { set; get; }
            [DataMember]
            public bool IsTemplateExist
            { set; get; }
            [DataMember]
            public List<RadioBaseInfo> ReferencedRadioList
            { set; get; }
            [DataMember]
            public List<PCRLanguagePack> PCRLanguageList
            { set; get; }
        }

        [Serializable]
        [DataContract(IsReference = true)]
        public class RadioBaseInfo
        {
            [DataMember]
            public Guid RadioUuid
            { set; get; }
            [DataMember]
            public string SerialNumber
            { set; get; }
            [DataMember]
            public string DeviceID
            { set; get; }
            /// <summary>
            /// This is a plain bool, whereas MigrationRadioTemplateInfo keeps HasPBA as bool?.
            /// Copying between them has to map null to true or false.
            /// </summary>
            [DataMember]
            public bool HasPBA
            { set; get; }
        }
}
