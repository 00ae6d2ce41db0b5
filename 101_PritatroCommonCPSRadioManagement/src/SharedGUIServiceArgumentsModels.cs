namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Defines Device event arguments
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class DeviceEventArgs : EventArgs
    {
        /// <summary>
        /// The Device object used in the event.
        /// </summary>
        [DataMemberAttribute]
        private readonly Radio deviceObj;

        /// <summary>
        /// DataContractSerializer reads and writes these private readonly fields directly. Only
        /// members marked DataMember travel with the contract.
        /// </summary>
        [DataMemberAttribute]
        private readonly Template templateObj;

        [DataMemberAttribute]
        private readonly byte[] fileContent;

        [DataMemberAttribute]
        private readonly string filePathName;

        /// <summary>
        /// Only fileContent is required. Device, template and path default to null when the event
        /// carries just bytes.
        /// </summary>
        public DeviceEventArgs(
            byte[] fileContent,
            Radio device = null,
            Template template = null,
            string filePathName = null)
        {
            this.fileContent = fileContent;
            this.deviceObj = device;
            this.templateObj = template;
            this.filePathName = filePathName;
        }

        /// <summary>
        /// Gets the Device object used in the event.
        /// </summary>
        public Radio DeviceObj
        {
            get
            {
                return this.deviceObj;
            }
        }

        /// <summary>
        /// Gets Template values
        /// </summary>
        public Template TempalteObj
        {
            get
            {
                return this.templateObj;
            }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so changes a handler makes to the bytes are
        /// seen by every other reader.
        /// </summary>
        public byte[] FileContent
        {
            get
            {
                return this.fileContent;
            }
        }

        public string FilePathName
        {
            get
            {
                return this.filePathName;
            }
        }
    }

    /// <summary>
    /// Defines Device Export event arguments.
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class ExportDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// The contract carries these four fields. IsForRestore and FirmwareVersion are carried as
        /// DataMember properties.
        /// </summary>
        [DataMemberAttribute]
        private readonly byte[] fileContent;
        [DataMemberAttribute]
        private readonly string filePathName;
        [DataMemberAttribute]
        private readonly FileType fileType;
        [DataMemberAttribute]
        private readonly Radio radio;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="fileContent">The given file content.</param>
        /// <param name="fileType">The given file type.</param>
        /// <param name="filePathName">The given file name.</param>
        /// <param name="rd">The given radio.</param>
        /// <param name="IsForRestore">weather is for restore</param>
        public ExportDeviceEventArgs(byte[] fileContent, FileType fileType, string filePathName, Radio rd , bool IsForRestore)
        {
            this.fileContent = fileContent;
            this.filePathName = filePathName;
            this.fileType = fileType;
            this.radio = rd;
            // IsForRestore has a private setter, so it can only be set here.
            this.IsForRestore = IsForRestore;
        }

        /// <summary>
        /// Always sets IsForRestore to false.
        /// </summary>
        public ExportDeviceEventArgs(byte[] fileContent, FileType fileType, string filePathName, Radio radio)
            : this(fileContent, fileType, filePathName, radio, false)
        {

        }
        /// <summary>
        /// This is the only constructor that sets FirmwareVersion. With the others it stays null.
        /// </summary>
        public ExportDeviceEventArgs(byte[] fileContent, string firmwareVersion, FileType fileType, string filePathName, Radio radio)
            : this(fileContent, fileType, filePathName, radio)
        {
            // Set after the chained constructors run, so IsForRestore is false here as well.
            this.FirmwareVersion = firmwareVersion;
        }

        /// <summary>
        /// Gets file content
        /// </summary>
        public byte[] FileContent
        {
            get
            {
                return this.fileContent;
            }
        }

        /// <summary>
        /// Gets export file type
        /// </summary>
        public FileType ExportFileType
        {
            get
            {
                return this.fileType;
            }
        }

        /// <summary>
        /// Get file path
        /// </summary>
        public string FilePathName
        {
            get
            {
                return this.filePathName;
            }
        }

        /// <summary>
        /// Gets radio
        /// </summary>
        public Radio ExportRadio
        {
            get { return this.radio; }
        }

        /// <summary>
        /// Gets export for what?
        /// </summary>
        [DataMember]
        public bool IsForRestore { get; private set; }

        /// <summary>
        /// Gets firmware version
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; private set; }
    }

    /// <summary>
    /// Defines Dvrs Export event arguments
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class ExportDvrsEventArgs : EventArgs
    {
        /// <summary>
        /// Carries only the content and the path: no radio, file type or restore flag.
        /// </summary>
        [DataMemberAttribute]
        private readonly byte[] fileContent;
        [DataMemberAttribute]
        private readonly string filePathName;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="fileContent">The given file content.</param>
        /// <param name="filePathName">The given file name.</param>
        public ExportDvrsEventArgs(byte[] fileContent, string filePathName)
        {
            this.fileContent = fileContent;
            this.filePathName = filePathName;
        }

        /// <summary>
        /// Gets file content
        /// </summary>
        public byte[] FileContent
        {
            get
            {
                return this.fileContent;
            }
        }

        /// <summary>
        /// Get file path
        /// </summary>
        public string FilePathName
        {
            get
            {
                return this.filePathName;
            }
        }
    }

    /// <summary>
    /// Represents the event arguments whose data is the localized feature name in current culture.
    /// </summary>
    public class GetLocalizedFeatureNameArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the numeric value from the feature name resource file.
        /// </summary>
        public int FeatureNameTag
        {
            // The class has no DataContract or Serializable attribute. Both properties are public
            // and settable.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the localized feature name from GUI repository.
        /// </summary>
        public string LocalizedFeatureName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Represents the event arguments whose data is the radio region of the PCR user.
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class GetPcrUserRegionArgs : EventArgs
    {
        /// <summary>
        /// Region stays 0 until it is set.
        /// </summary>
        [DataMember]
        public int Region { get; set; }
    }

    /// <summary>
    /// LPInfos is null until assigned. The class has no DataContract or Serializable attribute.
    /// </summary>
    public class LanguagePackInfosEventArgs : EventArgs
    {
        public System.Collections.Generic.List<Package> LPInfos { get; set; }
    }

    /// <summary>
    /// Defines AstroDecodeLanguageIndexToLpidEventArgs
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class AstroDecodeLanguageIndexToLpidEventArgs : EventArgs
    {
        /// <summary>
        /// Template language index
        /// </summary>
        [DataMemberAttribute]
        private int languageIndex;

        /// <summary>
        /// Initializes a new instance of the AstroDecodeLanguageIndexToLpidEventArgs class
        /// </summary>
        /// <param name="templateLanguageIndex">Template language index</param>
        public AstroDecodeLanguageIndexToLpidEventArgs(int templateLanguageIndex)
        {
            // The field, not the LanguageIndex property, is the DataMember, so the index travels
            // through the field. LanguagePackageID stays null until set.
            this.languageIndex = templateLanguageIndex;
        }

        /// <summary>
        /// Gets or sets Language Package ID
        /// </summary>
        [DataMemberAttribute]
        public string LanguagePackageID { get; set; }

        /// <summary>
        /// Gets or sets template language index
        /// </summary>
        public int LanguageIndex
        {
            get
            {
                return this.languageIndex;
            }

            set
            {
                this.languageIndex = value;
            }
        }
    }

    /// <summary>
    /// Defines AstroLanguageCompatibleCheckEventArgs
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class AstroLanguageCompatibleCheckEventArgs : EventArgs
    {
        /// <summary>
        /// stat
        /// </summary>
        [DataMemberAttribute]
        private string stat;

        /// <summary>
        /// detailed
        /// </summary>
        [DataMemberAttribute]
        private bool detailed;

        /// <summary>
        /// language index
        /// </summary>
        [DataMemberAttribute]
        private int languageIndex;

        /// <summary>
        /// firmware version
        /// </summary>
        [DataMemberAttribute]
        private readonly string firmwareVersion;

        /// <summary>
        /// Initializes a new instance of the AstroLanguageCompatibleCheckEventArgs class
        /// </summary>
        /// <param name="fwVersion">firmware version</param>
        /// <param name="templateLanguageIndex">language index</param>
        public AstroLanguageCompatibleCheckEventArgs(string fwVersion, int templateLanguageIndex)
        {
            // With this constructor, detailed stays false and stat stays null.
            this.firmwareVersion = fwVersion;
            this.languageIndex = templateLanguageIndex;
        }

        /// <summary>
        /// Initializes a new instance of the AstroLanguageCompatibleCheckEventArgs class
        /// </summary>
        /// <param name="fwVersion">firmware version</param>
        /// <param name="templateLanguageIndex">language index</param>
        /// <param name="detailed">detailed</param>
        public AstroLanguageCompatibleCheckEventArgs(string fwVersion, int templateLanguageIndex, bool detailed)
        {
            this.firmwareVersion = fwVersion;
            this.languageIndex = templateLanguageIndex;
            // For Stat, Detailed and LanguageIndex, the private fields are the DataMembers, not
            // the properties. IsCompatible is carried as its own DataMember.
            this.detailed = detailed;
        }

        /// <summary>
        /// Gets or sets stat
        /// </summary>
        public string Stat
        {
            get
            {
                return this.stat;
            }

            set
            {
                this.stat = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether detailed
        /// </summary>
        public bool Detailed
        {
            get
            {
                return this.detailed;
            }

            set
            {
                this.detailed = value;
            }
        }

        /// <summary>
        /// Gets or sets language index
        /// </summary>
        public int LanguageIndex
        {
            get
            {
                return this.languageIndex;
            }

            set
            {
                this.languageIndex = value;
            }
        }

        /// <summary>
        /// Gets firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this.firmwareVersion;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the language and template is compatible
        /// </summary>
        [DataMember]
        public bool IsCompatible { get; set; }
    }

    /// <summary>
    /// Both firmware versions are fixed at construction. IsSupported is the only settable value and
    /// has no DataMember, so DataContractSerializer does not carry it.
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class AstroUpgradeWithLanugagePackIsSupportedCheckEventArgs : EventArgs
    {
        /// <summary>
        /// firmware version
        /// </summary>
        [DataMemberAttribute]
        private readonly string radioFirmwareVersion;

        /// ASTRO CVN File -> AstroUpgradeWithLPSupportCheckFolder -> CVN File -> PackageMetaData.xml -> SupportedModelVersionList
        [DataMember]
        private readonly string cvnFirmwareVersion;

        public AstroUpgradeWithLanugagePackIsSupportedCheckEventArgs(string radioFWVersion, string cvnFWVersion)
        {
            radioFirmwareVersion = radioFWVersion;
            cvnFirmwareVersion = cvnFWVersion;
        }

        /// <summary>
        /// Gets firmware version
        /// </summary>
        public string RadioFirmwareVersion
        {
            get
            {
                return this.radioFirmwareVersion;
            }
        }

        public string CVNFirmwareVersion
        {
            get
            {
                return this.cvnFirmwareVersion;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether upgrade with languagepack is supported.
        /// </summary>
        public bool IsSupported { get; set; }
    }

    /// <summary>
    /// Defines OpenFileEventArgs
    /// </summary>
    [DataContractAttribute]
    [Serializable]
    public class OpenFileEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the OpenFileEventArgs class.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="IgnorePassword">Ignore password</param>
        /// <param name="password">Password</param>
        public OpenFileEventArgs(string filePath, bool IgnorePassword, string password)
        {
            // FilePath, IgnorePassword and Password are fixed here. ImportingRadio,
            // ImportingTemplate and PBAObject stay null until set.
            this.FilePath = filePath;
            this.Password = password;
            this.IgnorePassword = IgnorePassword;
        }

        /// <summary>
        /// Gets the file path
        /// </summary>
        [DataMemberAttribute]
        public string FilePath { get; private set; }

        /// <summary>
        /// Gets or sets radio which is being imported
        /// </summary>
        [DataMemberAttribute]
        public Radio ImportingRadio { get; set; }

        /// <summary>
        /// Gets the value which denotes whether to ignore the password
        /// </summary>
        [DataMemberAttribute]
        public bool IgnorePassword { get; private set; }

        /// <summary>
        /// Gets password
        /// </summary>
        [DataMemberAttribute]
        public string Password { get; private set; }

        /// <summary>
        /// Gets or sets the PBA object
        /// </summary>
        [DataMemberAttribute]
        public object PBAObject { get; set; }

        /// <summary>
        /// Gets or sets template which is being imported
        /// </summary>
        [DataMemberAttribute]
        public Template ImportingTemplate { get; set; }
    }
}
