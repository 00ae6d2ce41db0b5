namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using Pritatro.CommonCPS.Server.EntityModel;
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Define TemplateBase
    /// </summary>
    public abstract class TemplateBase : EntityWrapper<TemplateSummary>
    {
        private byte[] _fileContent;
        private string _vaFiles;
        private string _languagePacksInfo;
        private string _lpFilesTotalSize;
        private string _vaFilesTotalSize;
        private string _LPError;

        /// <summary>
        /// Constructor of Template class
        /// </summary>
        /// <param name="templateSummary"></param>
        protected TemplateBase(TemplateSummary templateSummary) : base(templateSummary)
        {

        }

        #region Public properties

        /// <summary>
        /// ID change property
        /// </summary>
        public override Guid? ID
        {
            get
            {
                return TemplateID;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Required]
        public string Name
        {
            get
            {
                // Blank or whitespace-only names read as empty, and trailing spaces are dropped,
                // so the displayed name never carries them.
                if (string.IsNullOrWhiteSpace(SummaryEntity.Name))
                {
                    return string.Empty;
                }

                return SummaryEntity.Name.TrimEnd();
            }

            set
            {
                // Null or blank input is ignored and the old name kept, which keeps the required
                // name from being cleared through this setter.
                if (!string.IsNullOrWhiteSpace(value) &&
                    value != SummaryEntity.Name)
                {
                    // The raw value is compared but the trimmed value is stored, so re-entering
                    // the same name with padding still writes and notifies.
                    SummaryEntity.Name = value.Trim();
                    RaisePropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Model number
        /// </summary>
        public string ModelNumber
        {
            get
            {
                return SummaryEntity.ModelNumber;
            }

            set
            {
                if (value != SummaryEntity.ModelNumber)
                {
                    SummaryEntity.ModelNumber = value;
                    RaisePropertyChanged("ModelNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        public override string Comments
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SummaryEntity.Comment))
                {
                    return string.Empty;
                }

                return SummaryEntity.Comment.Trim();
            }

            set
            {
                // Null and empty both become empty, so the stored comment is never set to null
                // through this setter.
                if (value != SummaryEntity.Comment)
                {
                    // Allow it be set to empty but not null
                    if (string.IsNullOrEmpty(value))
                    {
                        value = string.Empty;
                    }

                    // Trimming after the comparison means padded input differing only in spaces
                    // still stores and notifies.
                    SummaryEntity.Comment = value.Trim();
                    RaisePropertyChanged("Comments");
                }
            }
        }

        /// <summary>
        /// Firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return SummaryEntity.FirmwareVersion;
            }

            set
            {
                if (value == SummaryEntity.FirmwareVersion)
                {
                    return;
                }

                SummaryEntity.FirmwareVersion = value;
                RaisePropertyChanged("FirmwareVersion");
            }
        }

        /// <summary>
        /// Gets or sets the BBF bundle version.
        /// </summary>
        /// <value>
        /// The BBF.
        /// </value>
        public string BBFBundleVersion
        {
            get
            {
                return SummaryEntity.BBFBundleVersion;
            }

            set
            {
                if (value == SummaryEntity.BBFBundleVersion)
                {
                    return;
                }

                SummaryEntity.BBFBundleVersion = value;
                RaisePropertyChanged("BBFBundleVersion");
            }
        }

        /// <summary>
        /// Gets or sets the codeplug version.
        /// </summary>
        /// <value>
        /// The codeplug.
        /// </value>
        public string CodeplugVersion
        {
            get
            {
                return SummaryEntity.CodeplugVersion;
            }

            set
            {
                if (value == SummaryEntity.CodeplugVersion)
                {
                    return;
                }

                SummaryEntity.CodeplugVersion = value;
                RaisePropertyChanged("CodeplugVersion");
            }
        }

        /// <summary>
        /// Gets or sets the number of radio refer to the template.
        /// </summary>
        /// <value>
        /// The radio referenced count.
        /// </value>
        public int RadioReferencedCount
        {
            get
            {
                return SummaryEntity.RadioReferencedCount;
            }

            set
            {
                if (value == SummaryEntity.RadioReferencedCount)
                {
                    return;
                }

                SummaryEntity.RadioReferencedCount = value;
                RaisePropertyChanged("RadioReferencedCount");
            }
        }

        /// <summary>
        /// Gets or sets the updated date.
        /// </summary>
        /// <value>
        /// The updated date.
        /// </value>
        public DateTime? ModifiedDate
        {
            get
            {
                if (!SummaryEntity.ModifiedDate.HasValue)
                {
                    return null;
                }

                // Any non-local kind, including Unspecified, is treated as UTC and converted to
                // local time for display.
                if (SummaryEntity.ModifiedDate.Value.Kind != DateTimeKind.Local)
                {
                    return TimeZoneInfo.ConvertTimeFromUtc(SummaryEntity.ModifiedDate.Value, TimeZoneInfo.Local);
                }

                return SummaryEntity.ModifiedDate;
            }

            set
            {
                // Only the stored value is compared; a local value read above compares unequal to
                // its UTC original and is written back as given.
                if (value == SummaryEntity.ModifiedDate)
                {
                    return;
                }

                SummaryEntity.ModifiedDate = value;
                RaisePropertyChanged("ModifiedDate");
            }
        }

        /// <summary>
        /// Template's UUID
        /// </summary>
        public Guid TemplateID
        {
            get
            {
                // The template's ID, and so equality, come from the stored entity UUID.
                return SummaryEntity.Uuid;
            }

            set
            {
                if (value == SummaryEntity.Uuid)
                {
                    return;
                }

                SummaryEntity.Uuid = value;
                RaisePropertyChanged("TemplateID");
            }
        }

        /// <summary>
        /// The file content
        /// </summary>
        public byte[] FileContent
        {
            get
            {
                return _fileContent;
            }

            set
            {
                // Arrays are compared by reference, so a new array with the same bytes still
                // counts as a change.
                if (value == _fileContent)
                {
                    return;
                }

                _fileContent = value;
                RaisePropertyChanged("FileContent");
            }
        }

        /// <summary>
        /// Time stamp
        /// </summary>
        public byte[] TimeStamp
        {
            get
            {
                return SummaryEntity.Timestamp;
            }

            set
            {
                // This is also a reference comparison of the byte arrays, not a comparison of
                // their contents.
                if (value == SummaryEntity.Timestamp)
                {
                    return;
                }

                SummaryEntity.Timestamp = value;
                RaisePropertyChanged("TimeStamp");
            }
        }

        /// <summary>
		/// The voice announcments for display
		/// </summary>
		public string VAFiles
        {
            get
            {
                return _vaFiles;
            }

            set
            {
                _vaFiles = value;
                // These display fields are always stored but raise notification only when not
                // loading, so a view bound during loading must refresh after it finishes.
                if (!IsLoading)
                {
                    RaisePropertyChanged("VAFiles");
                }
            }
        }

        /// <summary>
        /// Total count of voice announcments
        /// </summary>
        public int VATotalCount
        {
            get
            {
                return SummaryEntity.VATotalCount;
            }

            set
            {
                if (value == SummaryEntity.VATotalCount)
                {
                    return;
                }

                // The count is stored even while loading; only the notification is held back.
                SummaryEntity.VATotalCount = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("VATotalCount");
                }
            }
        }

        /// <summary>
        /// The language pack file entityID
        /// </summary>
        public Guid FileUuid
        {
            get
            {
                return SummaryEntity.FileUuid;
            }

            set
            {
                // Unlike the display strings, this compares first, so an unchanged value raises
                // nothing even after loading.
                if (value != SummaryEntity.FileUuid)
                {
                    SummaryEntity.FileUuid = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("FileUuid");
                    }
                }
            }
        }

        /// <summary>
        /// All the vaFiles size which will be downloaded to radio together.
        /// </summary>
        public string VaFilesTotalSize
        {
            get
            {
                return _vaFilesTotalSize;
            }
            set
            {
                _vaFilesTotalSize = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("VaFilesTotalSize");
                }
            }
        }

        /// <summary>
        /// All the language pack files size which will be downloaded to radio together.
        /// </summary>
        public string LpFilesTotalSize
        {
            get
            {
                return _lpFilesTotalSize;
            }
            set
            {
                _lpFilesTotalSize = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("LpFilesTotalSize");
                }
            }
        }

        /// <summary>
        /// Language pack files info
        /// </summary>
        public string LanguagePacksInfo
        {
            get
            {
                return _languagePacksInfo;
            }
            set
            {
                _languagePacksInfo = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("LanguagePacksInfo");
                }
            }
        }

        /// <summary>
        /// LPError
        /// </summary>
        public string LPError
        {
            get
            {
                return _LPError;
            }
            set
            {
                _LPError = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("LPError");
                }
            }
        }

        /// <summary>
        /// Gets the summary entity.
        /// </summary>
        /// <value>
        /// The summary entity.
        /// </value>
        protected TemplateSummary SummaryEntity
        {
            get
            {
                return Entity;
            }
        }

        #endregion Public properties

        /// <summary>
        /// Gets the <see cref="System.String" /> with the specified property name.
        /// </summary>
        /// <value>
        /// Property name
        /// </value>
        public override string this[string propertyName]
        {
            get
            {
                // Only the language pack info field is validated; it reports Error when the
                // language pack error text fails validation, and every other property reports no
                // error.
                if (propertyName == "LanguagePacksInfo")
                {
                    return Validate(LPError) ? string.Empty : Error;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// override Equals method, return true if the ID is equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            if (obj is TemplateBase)
            {
                // Two templates are equal when their IDs match, which come from the stored UUID.
                isEqual = (obj as TemplateBase).ID == this.ID;
            }

            return isEqual;
        }

        /// <summary>
        /// We check System only, just return hashcode from base
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash code comes from the base class, not from the ID, so templates that compare
            // equal here may still hash differently in hashed collections.
            return base.GetHashCode();
        }

        /// <summary>
        /// ToString, return the name of template
        /// </summary>
        /// <returns></returns>
        public override string ToString() { return this.Name; }
    }

    /// <summary>
    /// Define VoiceDetailInfo
    /// </summary>
    public class VoiceDetailInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// PackageName
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// PackageSize
        /// </summary>
        public string PackageSize { get; set; }
    }

    /// <summary>
    /// Define LanguageDetailInfo
    /// </summary>
    public class LanguageDetailInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// PackageName
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// PackageVersion
        /// </summary>
        public string PackageVersion { get; set; }

        /// <summary>
        /// PackageID
        /// </summary>
        public string PackageID { get; set; }

        /// <summary>
        /// PackageSize
        /// </summary>
        public string PackageSize { get; set; }
    }

    /// <summary>
    /// Define ApplyTemplateCheckResult
    /// </summary>
    public class ApplyTemplateCheckResult
    {
        /// <summary>
        /// ValidRadioInfos
        /// </summary>
        public System.Collections.Generic.IList<global::Pritatro.CommonCPS.Server.EntityModel.RadioInfoForApplyTemplate> ValidRadioInfos { get; set; }

        /// <summary>
        /// InvalidRadioInfos
        /// </summary>
        public System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<global::Pritatro.CommonCPS.Server.EntityModel.Radio, string>> InvalidRadioInfos { get; set; }

        /// <summary>
        /// ValidateSetList
        /// </summary>
        public System.Collections.Generic.IList<global::Pritatro.CommonCPS.Server.EntityModel.ValidateEntitySet> ValidateSetList { get; set; }
    }
}
