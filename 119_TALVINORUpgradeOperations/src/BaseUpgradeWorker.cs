/*
 * Reads an XML update package for a radio device, works out which firmware, bootloader, codeplug
 * and other update items differ from what the device has now, checks that the package holds what
 * the device family needs, and then produces the upgraded device information and the output
 * PbaObject. The constructor copies the device's current versions and option flags into protected
 * fields. CheckUpdateInfoType then walks the XML through RetrieveUpdateInfo and the Parse helpers,
 * which fill the shared UpgradeItem fields and end with ValidateUpdateInfo. UpgradeDeviceInfo and
 * UpdateDevice read those filled items, so they belong after a successful CheckUpdateInfoType on
 * the same instance. UpdateDevice asks the derived class for the items to write, buffers each one
 * through an UpdateController, keeps old codeplug partition data through ishHandler, and hands the
 * result to the derived GenerateUpdateDeviceData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using BL.PackageProcessor.FW;
using BL.Utility;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.EntityManager;
using Pritatro.CommonCPS.Server.EntityManager.Options;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.OperationHandler;
using Pritatro.CommonCPS.Server.OperationHandler.Host;
using Pritatro.PCR.Radio.Ioi.Ish.SharedClasses;
using Pritatro.PCR.RadioFeatures.Consts;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Base for family-specific upgrade workers, where derived classes supply item lists, PBA
    /// construction and family checks through the abstract members. A derived class must assign
    /// codeplugs before a CODEPLUG element is parsed, because ParseCodeplugFiles iterates it. It
    /// must also assign ishHandler before codeplug items are written, because
    /// UpdateBufferSingleItem and PreserveCPItem dereference it.
    /// </summary>
    internal abstract class BaseUpgradeWorker : IUpgradeWorker
    {
        #region Members

        /// <summary>
        /// Set once by the constructor from the device's family; every Is... property below and the
        /// MatrixRepeater special case in UpdateBufferSingleItem compare against it.
        /// </summary>
        protected ProductFamily productFamily;

        /// <summary>
        /// Whether the script is encoded using base64
        /// </summary>
        protected bool scriptCompressed;

        /// <summary>
        /// The list of script file contents
        /// </summary>
        protected List<string> ScriptContents;

        /// <summary>
        /// The fru files is for PA fw only. (the PA fw need to be used through fru)
        /// </summary>
        protected List<string> FruFiles;

        /// <summary>
        /// Ish handle to parse codeplug partitions
        /// </summary>
        protected IshHandler ishHandler;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Runs only the field initializers, so ScriptContents, FruFiles and every version field
        /// stay null, and the flags keep their initializer defaults unless a derived class sets
        /// them. Parsing BOOTSCRIPT or extra Bahama files adds to those two lists, so they must
        /// exist by then.
        /// </summary>
        public BaseUpgradeWorker()
        {
        }

        /// <summary>
        /// Records the current device state that parsing compares against. sourceDeviceInfo must be
        /// non-null, PsdtVersion must have at least 7 characters and CodeplugVersion at least 6;
        /// otherwise Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public BaseUpgradeWorker(PCRDeviceInfo sourceDeviceInfo, OptionsCollection options)
        {
            this.scriptCompressed = false;
            this.ScriptContents = new List<string>();
            this.FruFiles = new List<string>();
            this.deviceUUID = sourceDeviceInfo.UUID;
            this.productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(sourceDeviceInfo.Family);
            this.modelNo = sourceDeviceInfo.ModelNumber;
            this.serialNo = sourceDeviceInfo.SerialNumber;
            this.isDspCapability = sourceDeviceInfo.IsDSPEnabled;
            this.IsDTPEnabled = sourceDeviceInfo.IsDTPEnabled;
            // Option flags change only when a collection with at least one entry is passed.
            // Otherwise they keep their field defaults, which are true for isDigitalCfsEnable and
            // false for the two DTP flags, because initializers run before this body.
            if (options != null && Pritatro.CommonCPS.Common.CommonUtility.Utility.IsAny(options.OptionsList))
            {
                // An option counts as enabled for any status except UNKNOWN. If no option with
                // integer ID 0 exists, isDigitalCfsEnable stays at its default true, so such a
                // device is treated as digital when firmware files are matched by MODE.
                var digitalOption = options.OptionsList.FirstOrDefault(x => x.OptionID.OptionInt == 0);
                if (digitalOption != null)
                {
                    this.isDigitalCfsEnable = digitalOption.OptionStatus != OptionStatusEnum.UNKNOWN;
                }
                // Unlike the digital flag, a missing option with ID 8 or ID 41 leaves
                // IsDTPCFSEnabled or IsDTACFSEnalbed false. That keeps the third Bahama firmware
                // file out of dtpFw and stops UpgradeDeviceInfo from forcing DTP on.
                var dtpCfsOption = options.OptionsList.FirstOrDefault(x => x.OptionID.OptionInt == 8);
                if (dtpCfsOption != null)
                {
                    this.IsDTPCFSEnabled = dtpCfsOption.OptionStatus != OptionStatusEnum.UNKNOWN;
                }
                var dtacfsOption = options.OptionsList.FirstOrDefault(x => x.OptionID.OptionInt == 41);
                if (dtacfsOption != null)
                {
                    this.IsDTACFSEnalbed = dtacfsOption.OptionStatus != OptionStatusEnum.UNKNOWN;
                }
            }
            this.currFWVer = sourceDeviceInfo.SoftwareVersion;
            this.currConfigVersion = sourceDeviceInfo.ConfigurationVersion;
            // Inserts dots so currPSDTVer has the dotted shape of package VERSION attributes. An
            // 11-character value such as "00102030004" becomes "001.02.03.0004". Any other length
            // keeps only the first seven characters, so "0010203" becomes "001.02.03".
            // AreSameVersions strips the dots again when comparing.
            if (sourceDeviceInfo.PsdtVersion.Length == 11)
            {
                this.currPSDTVer = sourceDeviceInfo.PsdtVersion.Substring(0, 3) + "." +
                            sourceDeviceInfo.PsdtVersion.Substring(3, 2) + "." +
                            sourceDeviceInfo.PsdtVersion.Substring(5, 2) + "." +
                            sourceDeviceInfo.PsdtVersion.Substring(7, 4);
            }
            else
            {
                this.currPSDTVer = sourceDeviceInfo.PsdtVersion.Substring(0, 3) + "." +
                            sourceDeviceInfo.PsdtVersion.Substring(3, 2) + "." +
                            sourceDeviceInfo.PsdtVersion.Substring(5, 2);
            }
            this.currKernelVersion = sourceDeviceInfo.KernelVersion;
            this.currBLVer = sourceDeviceInfo.BootloaderVersion;
            this.currL3BootloaderVersion = sourceDeviceInfo.L3BootloaderVersion;
            // Turns a six-character codeplug version such as "010203" into "01.02.03" and drops
            // any characters past the sixth. ParseCodeplugFiles and ParseCodeplugStructure compare
            // this dotted text with VERSION attributes by exact string equality, so the package
            // must use the same two-digit, dot-separated form to match.
            this.currCPVer = sourceDeviceInfo.CodeplugVersion.Substring(0, 2) + "." +
                             sourceDeviceInfo.CodeplugVersion.Substring(2, 2) + "." +
                             sourceDeviceInfo.CodeplugVersion.Substring(4, 2);
        }
        #endregion Constructors

        #region Overridable methods
        /// <summary>
        /// In this method, we can validate and update any members. For example if the member control what's being updated,
        /// we may disable it in this method according to version comparison. Also we shall change the compress
        /// and encode schema in this method
        /// </summary>
        /// <param name="pbaObject">The source pba object</param>
        protected virtual void BeforeCheckUpdateInfoType(PbaObject pbaObject) { }

        /// <summary>
        /// Returns the items UpdateDevice passes to UpdateDevicePBA, which writes them in list
        /// order and only when an item's NeedUpdate flag is set; the derived class decides which
        /// parsed fields take part.
        /// </summary>
        protected abstract List<UpgradeItem> ConvertDeviceInfo2UpdateItem();

        /// <summary>
        /// Gets the items to be checked for preupgrade
        /// </summary>
        protected abstract List<UpgradeItem> ConvertDeviceInfo2PreUpdateItem();

        /// <summary>
        /// Called once per UpdateDevice, after every item has been buffered and the codeplug
        /// partitions rebuilt; maxIshTypeItemNumber is the dictionary that AppendImageFile2Pba
        /// filled during ConvertDataImage2PBAobject.
        /// </summary>
        protected abstract void GenerateUpdateDeviceData(PbaObject pba,
            Dictionary<ushort, uint> maxIshTypeItemNumber);

        /// <summary>
        /// Validate the family special update information such as FSU
        /// </summary>
        protected abstract void ValidateFamilySpecialUpdateInfo();

        /// <summary>
        /// Nothing in this base class calls it; the derived class alone defines how partitions
        /// listed in partitionsToSync are carried into the update image.
        /// </summary>
        public abstract void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync,
            UpdateStructureFile structureFile);
        #endregion

        protected bool IsParadise
        {
            get
            {
                return productFamily == ProductFamily.Paradise;
            }
        }

        protected bool IsParadiseLight
        {
            get
            {
                return productFamily == ProductFamily.ParadiseLight;
            }
        }

        protected bool IsBahama
        {
            get
            {
                return productFamily == ProductFamily.Bahama;
            }
        }

        /// <summary>
        /// Groups the three families that get relaxed firmware rules in ValidateUpdateInfo (no
        /// RAMDLOADER or L2 bootloader file required) but must have a CFS codeplug partition.
        /// </summary>
        protected bool IsGemstonePlatform
        {
            get
            {
                return IsParadise || IsParadiseLight || IsBahama;
            }
        }

        protected bool IsPhonix { get { return productFamily == ProductFamily.Phonix; } }

        protected bool IsMatrix { get { return productFamily == ProductFamily.Matrix; } }

        protected bool IsMatrixRepeater { get { return productFamily == ProductFamily.MatrixRepeater; } }

        #region Device information

        /// <summary>
        /// Copied from the device by the constructor. modelNo is matched against the package MODEL
        /// element and drives control head and PA firmware selection; deviceUUID selects the
        /// special case in GetPAFirmwareType.
        /// </summary>
        protected string serialNo = null;
        protected string deviceUUID = null;
        protected string modelNo = null;
        /// <summary>DSP capability field.</summary>
        protected bool isDspCapability = true;
        /// <summary>
        /// Starts true and is only lowered by an option with ID 0 whose status is UNKNOWN. It
        /// chooses which MODE of firmware file is taken and, for ParadiseLight, whether DSP is
        /// forced on.
        /// </summary>
        protected bool isDigitalCfsEnable = true;
        /// <summary>Current codeplug version</summary>
        protected string currCPVer = null;
        /// <summary>Current firmware version</summary>
        protected string currFWVer = null;
        /// <summary>Current bootloader version</summary>
        protected string currBLVer = null;
        /// <summary>Current PSDT version</summary>
        protected string currPSDTVer = null;
        /// <summary>Current configuration version</summary>
        protected string currConfigVersion = null;
        protected string currL3BootloaderVersion = null;
        protected string currKernelVersion = null;
        /// <summary>Codeplug dual property flag </summary>
        protected bool isDual = false;
        /// <summary>
        /// Filled from the text of a top-level ISH_COMP element and remapped in PreserveCPItem
        /// before it reaches PreservePartition; stays 0 when the package has no such element.
        /// </summary>
        protected int ishComp = 0;
        /// <summary>Ish component for ishdata parser</summary>
        protected int sourceIshComp = 0;
        /// <summary>The content of Tanapa.txt</summary>
        protected string tanapa = null;
        /// <summary>Whether need to correct bootloader items from codeplug set</summary>
        protected bool autoCorrect = true;
        /// <summary>Target codeplug version</summary>
        protected string targetCPVersion = null;
        /// <summary>Flag for DTP enabling</summary>
        protected bool IsDTPEnabled = false;
        /// <summary>Flag for DTP CFS Option enabling</summary>
        protected bool IsDTPCFSEnabled = false;
        /// <summary>Flag for DTA CFS Option enabling</summary>
        protected bool IsDTACFSEnalbed = false;
        #endregion

        #region Upgrade items

        /// <summary>Codeplug objects</summary>
        protected UpgradeItem[] codeplugs = null;
        /// <summary>
        /// One item per codeplug partition. ParseCodeplugFiles writes their UpdateData by PARTITION
        /// attribute, but sets their Compressed, NeedUpdate and TargetVersion only through the
        /// codeplugs array, so a derived class must put them in that array for those values to
        /// apply.
        /// </summary>
        protected UpgradeItem codeplug_app = new UpgradeItem(RadioImage.UpdateFileType.APP);
        protected UpgradeItem codeplug_sec = new UpgradeItem(RadioImage.UpdateFileType.SECURITY);
        protected UpgradeItem codeplug_tuning = new UpgradeItem(RadioImage.UpdateFileType.TUNINGDATA);
        protected UpgradeItem codeplug_ucl = new UpgradeItem(RadioImage.UpdateFileType.UCL);
        // digital CFS in paradise light
        protected UpgradeItem codeplug_cfs = new UpgradeItem(RadioImage.UpdateFileType.CFS);
        protected UpgradeItem codeplug_udp = new UpgradeItem(RadioImage.UpdateFileType.UDP);

        /// <summary>
        /// Has no file type. FIELDMOVE_FILE fills its data, every PreservePartition call receives
        /// it, and ValidateUpdateInfo requires data in it for codeplug packages.
        /// </summary>
        protected UpgradeItem fieldMove = new UpgradeItem();

        /// <summary>Code plug structure file</summary>
        protected UpdateStructureFile structFile = new UpdateStructureFile();

        /// <summary>For checking if the firmware was packaged for url upgrade (D block for 12M is included)</summary>
        protected UpgradeItem firmware = new UpgradeItem(RadioImage.UpdateFileType.FIRMWARE);
        /// <summary>
        /// Starts typed as FIRMWARE, and ParsePreUpgrade switches it to CONFIGURATION when a
        /// configuration pre-upgrade is needed. The CONFIGURATION case in RetrieveUpdateInfo tests
        /// for exactly that combination, so PREUPGRADE must come before CONFIGURATION in the
        /// package to affect it.
        /// </summary>
        protected UpgradeItem preUpgrade = new UpgradeItem(RadioImage.UpdateFileType.FIRMWARE);
        protected UpgradeItem l2Bootloader = new UpgradeItem(RadioImage.UpdateFileType.BOOTLOADER);
        protected UpgradeItem PSDT = new UpgradeItem(RadioImage.UpdateFileType.PSDT);
        protected UpgradeItem configuration = new UpgradeItem(RadioImage.UpdateFileType.CONFIGURATION);
        protected UpgradeItem l3Bootloader = new UpgradeItem(RadioImage.UpdateFileType.L3BOOTLOADER);
        protected UpgradeItem kernel = new UpgradeItem(RadioImage.UpdateFileType.KERNEL);
        protected UpgradeItem partitionTable = new UpgradeItem(RadioImage.UpdateFileType.PARTITION_TABLE);
        protected UpgradeItem rfs = new UpgradeItem(RadioImage.UpdateFileType.ROOT_FILE_SYSTEM);
        /// <summary>
        /// Created without a type; the RAMDLOADER element marks it for update and supplies its
        /// file.
        /// </summary>
        protected UpgradeItem rdl = new UpgradeItem();
        protected UpgradeItem app_utilities = new UpgradeItem(RadioImage.UpdateFileType.APP_UTILITIES);
        protected UpgradeItem data_image = new UpgradeItem(RadioImage.UpdateFileType.DATA_IMAGE);
        /// <summary>
        /// Computed by GetControlHeadType at the start of CheckUpdateInfoType. An empty value means
        /// no control head: the CONTROL_HEAD element is then skipped and ParseDataImage looks for
        /// "Plain" files.
        /// </summary>
        protected string ControlHeadType = null;
        protected UpgradeItem control_head = new UpgradeItem(RadioImage.UpdateFileType.CONTROL_HEAD);

        /// <summary>
        /// The target PSDT file path.
        /// </summary>
        protected string PSDTFilePath = string.Empty;

        /// <summary>
        /// The script encoding string.
        /// </summary>
        protected string ScriptEncoding = string.Empty;

        /// <summary>
        /// Flag for DTP Device Image UpdateFile Enabling
        /// </summary>
        protected UpgradeItem dtpFw = new UpgradeItem();

        /// <summary>
        /// free frequency type of androssfp product, valid value is:T_NEW_H_FREQ_GEN2_BAND/UHF(old type)
        /// </summary>
        protected string freqTypeOfAndros = string.Empty;

        #endregion
        #region private fields

        /// <summary>
        /// Records each written item's compression by file type. UpdateBufferSingleItem uses
        /// Dictionary.Add, so writing the same file type twice on one instance throws
        /// ArgumentException; items skipped for lack of data or file leave no entry.
        /// </summary>
        protected Dictionary<RadioImage.UpdateFileType, bool> CodeplugCompressedCache = new Dictionary<RadioImage.UpdateFileType, bool>();

        #endregion

        /// <summary>
        /// Read info (codeplugs, firmware and other update files) for UrlDownloader from package file specified
        /// </summary>
        /// <param name="package">Package file name or the contents to be parsed</param>
        /// <param name="type">The package type to be parsed</param>
        /// <param name="isFromFile">If package is a file or already contents</param>
        /// <param name="sourcePba">The original device PBA, for CheckProductionFileLibHelper module input</param>
        public void CheckUpdateInfoType(string package, PackageType type, bool isFromFile, PbaObject sourcePba)
        {
            // A PakInfo package is neither parsed nor validated, so every item keeps its defaults.
            if (type == PackageType.PakInfo)
            {
                return;
            }

            if (sourcePba != null)
            {
                // The hook runs before the XML is read, so any member it changes, such as a flag
                // or the compression or encoding setting, is what the parse steps then compare
                // against.
                BeforeCheckUpdateInfoType(sourcePba);
            }

            // Runs before the package is opened, so an unsupported model fails here even when the
            // package file does not exist.
            this.ControlHeadType = this.GetControlHeadType();

            string xml = null;
            if (isFromFile)
            {
                // When isFromFile is true, package is a path that must exist, and the XML text
                // comes from CSecure.RetrieveUpdateInfo; otherwise package is taken as the XML
                // text itself.
                if (!File.Exists(package))
                {
                    throw new CommonException(CommonErrorCode.UpdateFileNotExist);
                }
                xml = CSecure.RetrieveUpdateInfo(package);
            }
            else
            {
                xml = package;
            }

            using (StringReader sr = new StringReader(xml))
            {
                using (XmlTextReader reader = new XmlTextReader(sr))
                {
                    // With no resolver, external DTDs and entities referenced by the package are
                    // not fetched.
                    reader.XmlResolver = null;
                    // Parsing and validation both happen inside this call, so any CommonException
                    // they raise reaches the caller from here.
                    this.RetrieveUpdateInfo(reader, type);
                }
            }
        }

        /// <summary>
        /// Upgrade the input device information according to the item collection need to be upgraded
        /// The derived types should not override it.
        /// </summary>
        /// <param name="sourceDeviceInfo">The source device information</param>
        /// <returns>The upgraded device information</returns>
        public PCRDeviceInfo UpgradeDeviceInfo(PCRDeviceInfo sourceDeviceInfo)
        {
            // The assignments below go to the object returned by BinaryCloneInstance, not to
            // sourceDeviceInfo.
            PCRDeviceInfo upgradedDeviceInfo = ObjectSeralizeUtility.BinaryCloneInstance<PCRDeviceInfo>(sourceDeviceInfo);
            // Each version comes from the parsed item whatever its NeedUpdate flag is, so an item
            // that already matched the device still reports the package's version.
            upgradedDeviceInfo.SoftwareVersion = this.firmware.TargetVersion;
            upgradedDeviceInfo.ConfigurationVersion = this.configuration.TargetVersion;
            // Removes dots to get back the device's undotted form, so "001.02.03" becomes
            // "0010203". Replace is called directly on PSDT.TargetVersion and targetCPVersion, so
            // parsing must have set both.
            upgradedDeviceInfo.PsdtVersion = this.PSDT.TargetVersion.Replace(".", string.Empty);
            upgradedDeviceInfo.KernelVersion = this.kernel.TargetVersion;
            // Only the L2 bootloader falls back to the source value when the package supplied no
            // version.
            upgradedDeviceInfo.BootloaderVersion = string.IsNullOrEmpty(this.l2Bootloader.TargetVersion) ?
                                                    sourceDeviceInfo.BootloaderVersion : this.l2Bootloader.TargetVersion;
            upgradedDeviceInfo.L3BootloaderVersion = this.l3Bootloader.TargetVersion;
            upgradedDeviceInfo.CodeplugVersion = this.targetCPVersion.Replace(".", string.Empty);

            // For ParadiseLight the DSP flag keeps the device's current value, unless the firmware
            // is being replaced and the digital CFS option is on, in which case it becomes true.
            // This code never turns it from true to false.
            if (this.IsParadiseLight)
            {
                upgradedDeviceInfo.IsDSPEnabled = this.isDspCapability;

                if (this.firmware.NeedUpdate)
                {
                    // use the digital cfs enable flag to get the flag of DSP
                    if (this.isDigitalCfsEnable)
                    {
                        upgradedDeviceInfo.IsDSPEnabled = true;
                    }
                }
            }
            
            // Same rule for Bahama and DTP: either the DTA or the DTP CFS option, together with a
            // firmware update, forces DTP on; otherwise the current flag is kept.
            if (this.IsBahama)
            {
                upgradedDeviceInfo.IsDTPEnabled = this.IsDTPEnabled;

                if (this.firmware.NeedUpdate)
                {
                    // use the DTP CFS enable flag to check the flag of DTP
                    // DTA CFS should support only in 7.22, so the flag of DTP should align with DTP CFS by default
                    if (this.IsDTACFSEnalbed || this.IsDTPCFSEnabled)
                    {
                        upgradedDeviceInfo.IsDTPEnabled = true;
                    }
                }
            }

            return upgradedDeviceInfo;
        }

        /// <summary>
        /// According to upgraded device infromation, parsed update information as well
        /// as the device original codeplug and other needed information to produce the
        /// new codeplug and other items for new new radio device
        /// </summary>
        /// <param name="sourcePba">The original codeplug, firmware and source device information</param>
        /// <param name="upgradedDeviceInfo">The upgraded device information</param>
        /// <returns>Produced new codeplug and information sequence</returns>
        public PbaObject UpdateDevice(PbaObject sourcePba, PCRDeviceInfo upgradedDeviceInfo)
        {
            // Available upgrade items should be empty... Otherwise, check the parse method whether fill UpgradeItem fields.
            List<UpgradeItem> updateItems = ConvertDeviceInfo2UpdateItem();

            // The derived class builds updateItems from the fields parsing filled. After the PBA
            // is built, pre-update images are added only as file paths, and the codeplug version
            // is set to the undotted form from UpgradeDeviceInfo, such as "010203".
            PbaObject ret = UpdateDevicePBA(sourcePba, upgradedDeviceInfo, this.fieldMove, updateItems);

            //If preupgrade needs to update
            if (this.preUpgrade.NeedUpdate)
            {
                // A null list from the derived class adds no pre-update images, even when
                // preUpgrade needs an update.
                var preUpdateItems = ConvertDeviceInfo2PreUpdateItem();
                if (preUpdateItems != null)
                {
                    foreach (var item in preUpdateItems)
                    {
                        PcrFileSystemMemoryImage image = new PcrFileSystemMemoryImage();
                        image.FilePath = item.UpdateFile;
                        ret.PreUpdateData.MemoryImages.Add(image);
                    }
                }
            }

            //update update file
            ret.CodeplugData.CPVersion = upgradedDeviceInfo.CodeplugVersion;

            return ret;
        }

        /// <summary>
        /// If the update contains codeplug, this method can give the structure file if asked
        /// </summary>
        /// <returns>The structure file is the Codeplug update exist; else null</returns>
        public UpdateStructureFile GetStructFile()
        {
            return this.structFile;
        }

        #region private methods


        /// <summary>
        /// Decodes embedded element text into bytes. Only the exact, case-sensitive encoding
        /// "Base64" is decoded as base64, so "AQI=" gives {0x01, 0x02}, and invalid base64 throws
        /// FormatException. Any other value, including null or "base64", is written out as code
        /// page 1252 bytes, one byte per character.
        /// </summary>
        private static byte[] ConvertTextToBinary(string text, string encoding)
        {
            if (encoding == "Base64")
            {
                return Convert.FromBase64String(text);
            }
            using (MemoryStream stream = new MemoryStream())
            {
                using (TextWriter writer = new StreamWriter(stream, Encoding.GetEncoding(1252)))
                {
                    writer.Write(text);
                }
                // ToArray still returns the written bytes after disposing the writer has closed
                // the stream.
                stream.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Compares versions ignoring dots and letter case, so "1.2.3" matches "123" and "R01.02"
        /// matches "r0102". A null or empty side returns false, which callers treat as a difference
        /// and turn into an update. Removing dots also makes "1.23" equal to "12.3".
        /// </summary>
        private static bool AreSameVersions(string version1, string version2)
        {
            if (string.IsNullOrEmpty(version1) || string.IsNullOrEmpty(version2))
            {
                return false;
            }

            version1 = version1.Replace(".", string.Empty);
            version2 = version2.Replace(".", string.Empty);

            return version1.Equals(version2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A file with no MODE, or a MODE other than Digital or Analog, matches every device.
        /// Digital files match only when the digital CFS option is on, and Analog files only when
        /// it is off; the comparison ignores case.
        /// </summary>
        private static bool IsFirmwareFileMatchedDevice(string fileMode, bool isDigitalCfsEnable)
        {
            bool isFileMatched = true;
            if (!string.IsNullOrEmpty(fileMode))
            {
                if (fileMode.Equals("Digital", StringComparison.OrdinalIgnoreCase))
                {
                    isFileMatched = isDigitalCfsEnable;
                }
                else if (fileMode.Equals("Analog", StringComparison.OrdinalIgnoreCase))
                {
                    isFileMatched = !isDigitalCfsEnable;
                }
            }
            return isFileMatched;
        }

        /// <summary>
        /// Only Paradise and ParadiseLight have a control head type, and every other family gets an
        /// empty string. The model's display type is looked up: an unknown model throws
        /// CMN_LT_MODEL_NOT_SUPPORT, and "Plain" maps to an empty string so plain displays are
        /// handled like no control head.
        /// </summary>
        private string GetControlHeadType()
        {
            string controlHeadtype = string.Empty;

            if (this.IsParadise || this.IsParadiseLight)
            {
                string displayType = ModelDisplayType.GetDisplayType(this.modelNo);
                if (string.IsNullOrEmpty(displayType))
                {
                    throw new CommonException(CommonErrorCode.CMN_LT_MODEL_NOT_SUPPORT);
                }
                else if (displayType != "Plain")
                {
                    controlHeadtype = displayType;
                }
            }

            return controlHeadtype;
        }

        /// <summary>
        /// Expects the reader on the CODEPLUG start tag and leaves it on the matching end tag, so
        /// RetrieveUpdateInfo can carry on after it. The package's codeplug version, compression
        /// and update decision go to every item in codeplugs. Then each child's text is decoded
        /// into the partition item named by its PARTITION attribute.
        /// </summary>
        private void ParseCodeplugFiles(XmlTextReader reader)
        {
            this.targetCPVersion = reader.GetAttribute("VERSION");
            bool needUpdate = false;
            // Plain string comparison against the dotted current version. With current "01.02.03",
            // a VERSION of "01.02.03" leaves needUpdate false, while "01.02.04" or "010203" sets
            // it true, as does an empty current version.
            if (string.IsNullOrEmpty(this.currCPVer)
                || this.targetCPVersion != this.currCPVer)
            {
                //If in global, it is possible that the currCPVer is null
                needUpdate = true;
            }

            string compressed = reader.GetAttribute("COMPRESS");
            bool isCompressed = false;
            if (compressed == "Y")
            {
                isCompressed = true;
            }

            foreach (var cp in this.codeplugs)
            {
                cp.Compressed = isCompressed;
                cp.NeedUpdate = needUpdate;
                cp.TargetVersion = this.targetCPVersion;
            }

            // One ENCODING attribute applies to every partition of the codeplug.
            string encoding = reader.GetAttribute("ENCODING");
            // Loops until the reader reaches a node named CODEPLUG, which is the closing tag;
            // children whose PARTITION is not one of the values below are passed over.
            reader.Read();
            while (!reader.Name.Equals("CODEPLUG"))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string partition = reader.GetAttribute("PARTITION");
                    switch (partition)
                    {
                        case "APP":
                            // Read moves from the child's start tag to its text node, so Value
                            // holds the encoded partition; a later child with the same PARTITION
                            // overwrites the earlier data.
                            reader.Read();
                            this.codeplug_app.UpdateData = ConvertTextToBinary(reader.Value, encoding);
                            break;
                        case "SECURITY":
                            reader.Read();
                            this.codeplug_sec.UpdateData = ConvertTextToBinary(reader.Value, encoding);
                            break;
                        case "TUNING":
                            reader.Read();
                            this.codeplug_tuning.UpdateData = ConvertTextToBinary(reader.Value, encoding);
                            break;
                        case "UCL":
                            reader.Read();
                            this.codeplug_ucl.UpdateData = ConvertTextToBinary(reader.Value, encoding);
                            break;
                        case "CFS":
                            reader.Read();
                            this.codeplug_cfs.UpdateData = ConvertTextToBinary(reader.Value, encoding);
                            break;
                        case "UDP":
                            reader.Read();
                            this.codeplug_udp.UpdateData = ConvertTextToBinary(reader.Value, encoding);
                            break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Picks the structure files for the current and target codeplug versions from the children
        /// of STRUCTURE_FILE and returns (source found, target found). It relies on targetCPVersion
        /// having been set by an earlier CODEPLUG element, and it leaves the reader on the
        /// STRUCTURE_FILE end tag.
        /// </summary>
        private KeyValuePair<bool, bool> ParseCodeplugStructure(XmlTextReader reader)
        {
            bool sourceStructFileFound = false;
            bool targetStructFileFound = false;
            string compressed = reader.GetAttribute("COMPRESS");
            if (compressed == "Y")
            {
                this.structFile.Compressed = true;
            }
            string encoding = reader.GetAttribute("ENCODING");
            reader.Read();
            // Only children with attributes are examined. Each is matched first to the current
            // version and then to the target version, by exact string equality.
            while (!reader.Name.Equals("STRUCTURE_FILE"))
            {
                if (reader.HasAttributes)
                {
                    string version = reader.GetAttribute("VERSION");
                    if (version == this.currCPVer)
                    {
                        // AUTOCORRECT "N" turns autoCorrect off, any other non-empty value turns
                        // it on, and a missing attribute leaves the previous value.
                        string correct = reader.GetAttribute("AUTOCORRECT");
                        if (!string.IsNullOrEmpty(correct))
                        {
                            if (correct.Equals("N"))
                            {
                                this.autoCorrect = false;
                            }
                            else
                            {
                                this.autoCorrect = true;
                            }
                        }

                        string ishComponent = reader.GetAttribute("ISH_COMP");
                        if (!string.IsNullOrEmpty(ishComponent))
                        {
                            // When present, ISH_COMP must be an integer in invariant form;
                            // non-numeric text throws FormatException. When absent, sourceIshComp
                            // is reset to 0.
                            this.sourceIshComp = Convert.ToInt32(ishComponent, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            this.sourceIshComp = 0;
                        }

                        reader.Read();
                        // An empty child clears the found flag, and later matching children
                        // overwrite earlier ones, so the last matching child decides.
                        if (string.IsNullOrEmpty(reader.Value))
                        {
                            sourceStructFileFound = false;
                        }
                        else
                        {
                            this.structFile.SourceStructureFile = ConvertTextToBinary(reader.Value, encoding);
                            sourceStructFileFound = true;
                            // When the device has no current version or is already on the target
                            // version, one structure file serves as both source and target, so a
                            // single child sets both flags. With current "01.02.03" and target
                            // "01.03.00", two children are needed, one per version.
                            if (string.IsNullOrEmpty(this.currCPVer) || this.currCPVer == this.targetCPVersion)
                            {
                                this.structFile.TargetStructureFile = structFile.SourceStructureFile;
                                targetStructFileFound = true;
                            }
                        }

                        // Steps past the text node so that the loop's own Read moves beyond this
                        // child.
                        reader.Read();
                    }
                    else if (version == this.targetCPVersion)
                    {
                        // Reached only when the child's version is not the current one, so when
                        // current and target versions are equal the first branch always handles
                        // the child.
                        reader.Read();
                        if (string.IsNullOrEmpty(reader.Value))
                        {
                            targetStructFileFound = false;
                        }
                        else
                        {
                            this.structFile.TargetStructureFile = ConvertTextToBinary(reader.Value, encoding);
                            targetStructFileFound = true;
                            if (string.IsNullOrEmpty(this.currCPVer) || this.currCPVer == this.targetCPVersion)
                            {
                                this.structFile.SourceStructureFile = structFile.TargetStructureFile;
                                sourceStructFileFound = true;
                            }
                        }

                        reader.Read();
                    }
                }

                reader.Read();
            }

            return new KeyValuePair<bool, bool>(sourceStructFileFound, targetStructFileFound);
        }

        /// <summary>
        /// Expects the reader on the FIRMWARE start tag, records the target version and the FILE
        /// children, and leaves the reader on the end tag. Files are placed by family: Bahama fills
        /// slots in order and sends extra files to FruFiles, while other families take the first
        /// two FILE elements, filtered by MODE.
        /// </summary>
        private void ParseFirmwareFiles(XmlTextReader reader)
        {
            string firmwareNode = reader.Name;
            string productName = reader.GetAttribute("FWPRODUCTIONNAME");
            this.firmware.TargetVersion = reader.GetAttribute("VERSION");
            // Firmware at the same version is still updated when the device's DSP capability
            // disagrees with the digital CFS option, for example DSP false with the option on.
            // NeedUpdate is only ever raised here, never cleared.
            if (this.currFWVer != this.firmware.TargetVersion)
            {
                this.firmware.NeedUpdate = true;
            }
            else
            {
                if (this.isDspCapability != this.isDigitalCfsEnable)
                {
                    this.firmware.NeedUpdate = true;
                }
            }

            string compressed = reader.GetAttribute("COMPRESS");
            if (compressed == "Y")
            {
                this.firmware.Compressed = true;
            }
            string encoding = reader.GetAttribute("ENCODING");
            int isFirmwareFilled = 0;

            bool isDtpFileAdded = false;
            reader.Read();

            while (!reader.Name.Equals("FIRMWARE"))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "FILE":
                            // For Bahama, the first FILE's text goes to UpdateFile, the second to
                            // UpdateFile2, the third is the DTP image, and every later one goes to
                            // FruFiles.
                            if (IsBahama)
                            {
                                string fwType = reader.GetAttribute("TYPE");
                                string band = reader.GetAttribute("BAND");
                                reader.Read();
                                if (string.IsNullOrEmpty(this.firmware.UpdateFile))
                                {
                                    this.firmware.UpdateFile = reader.Value;
                                }
                                else if (string.IsNullOrEmpty(this.firmware.UpdateFile2))
                                {
                                    this.firmware.UpdateFile2 = reader.Value;
                                }
                                else if (string.IsNullOrEmpty(this.firmware.UpdateFile3) && !isDtpFileAdded)
                                {
                                     // The third binary firmware file is DTP file for Bahama product
                                    isDtpFileAdded = true;

                                    // UpdateFile3 is not assigned in this method, so
                                    // isDtpFileAdded alone limits the DTP slot to one file. The
                                    // third file goes into dtpFw only when the DTP or DTA CFS
                                    // option is on; otherwise it is read and dropped, and the
                                    // fourth file still goes to FruFiles.
                                    if (this.IsDTPCFSEnabled || this.IsDTACFSEnalbed)
                                    {
                                        this.dtpFw.UpdateFile = reader.Value;
                                        this.dtpFw.Type = Pritatro.Common.Communication.Pba.RadioImage.UpdateFileType.DTP_FIRMWARE;
                                        this.dtpFw.Compressed = firmware.Compressed;
                                        this.dtpFw.NeedUpdate = firmware.NeedUpdate;
                                        // dtpFw ends up marked for update whenever it receives a
                                        // file, whatever firmware.NeedUpdate was on the line
                                        // before.
                                        this.dtpFw.NeedUpdate = true;
                                    }
                                }
                                else
                                {
                                    // Files typed pa_firmware are kept only when their BAND
                                    // equals, ignoring case, the PA type that GetPAFirmwareType
                                    // gives for this device; an empty PA type drops them. All
                                    // other extra files are kept.
                                    if (!string.IsNullOrEmpty(fwType) && fwType.Equals("pa_firmware", StringComparison.Ordinal))
                                    {
                                        string paFwType = this.GetPAFirmwareType(this.modelNo, this.deviceUUID);
                                        if (!string.IsNullOrEmpty(paFwType))
                                        {
                                            if (band.Equals(paFwType, StringComparison.OrdinalIgnoreCase))
                                            {
                                                this.FruFiles.Add(reader.Value);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        this.FruFiles.Add(reader.Value);
                                    }
                                }
                            }
                            else
                            {
                                // Other families fill UpdateFile and UpdateFile2 from the first
                                // two FILE elements by position. The counter advances even when
                                // MODE rejects a file, so a rejected file leaves its slot empty,
                                // and any third FILE is ignored.
                                string mode = reader.GetAttribute("MODE");
                                reader.Read();
                                if (isFirmwareFilled == 0)
                                {
                                    if (IsFirmwareFileMatchedDevice(mode, this.isDigitalCfsEnable))
                                    {
                                        this.firmware.UpdateFile = reader.Value;
                                    }
                                    isFirmwareFilled++;
                                }
                                else if (isFirmwareFilled == 1)
                                {
                                    if (IsFirmwareFileMatchedDevice(mode, this.isDigitalCfsEnable))
                                    {
                                        this.firmware.UpdateFile2 = reader.Value;
                                    }
                                    isFirmwareFilled++;
                                }
                            }
                            break;
                    }
                }
                reader.Read();
            }

            //If it is Paradise Light, set file path value
            if (this.IsParadiseLight)
            {
                // ParadiseLight needs one file, so an empty first slot is filled from the second.
                // Take files Digital then Analog: with the digital option off, UpdateFile is empty
                // and UpdateFile2 holds the analog path, which moves into UpdateFile here. With
                // the option on, UpdateFile already holds the digital path.
                this.firmware.UpdateFile = string.IsNullOrEmpty(this.firmware.UpdateFile) ? 
                                                            this.firmware.UpdateFile2 : this.firmware.UpdateFile;
            }
        }

        /// <summary>
        /// Expects the reader on the DATA_IMAGE start tag and stops on its end tag. The data image
        /// is always marked for update when the element is present. Its file is the text of a FILE
        /// whose TYPE equals the control head type ("Plain" when there is none) and whose FORMAT is
        /// exactly FileSystem; the last such FILE wins.
        /// </summary>
        private void ParseDataImage(XmlTextReader reader)
        {
            string dataImageNode = reader.Name;
            string chType = string.Empty;
            if (string.IsNullOrEmpty(this.ControlHeadType))
            {
                chType = "Plain";
            }
            else
            {
                chType = this.ControlHeadType;
            }
            this.data_image.NeedUpdate = true;
            string compressed = reader.GetAttribute("COMPRESS");
            if (compressed == "Y")
            {
                this.data_image.Compressed = true;
            }
            string encoding = reader.GetAttribute("ENCODING");
            reader.Read();
            while (!reader.Name.Equals("DATA_IMAGE"))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "FILE":
                            if (reader.HasAttributes)
                            {
                                string type = reader.GetAttribute("TYPE");
                                string format = reader.GetAttribute("FORMAT");
                                // Non-matching FILE elements are not read into here; the loop's
                                // own Read walks over their text.
                                if (!string.IsNullOrEmpty(type) &&
                                            !string.IsNullOrEmpty(format)
                                            && type.Equals(chType))
                                {
                                    if (format.Equals(@"FileSystem"))
                                    {
                                        reader.Read();
                                        this.data_image.UpdateFile = reader.Value;
                                    }
                                }
                            }
                            break;
                    }
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Expects the reader on the PREUPGRADE start tag and stops on its end tag. It raises
        /// preUpgrade to a CONFIGURATION update when a CONFIGURATION file targets the device's
        /// current codeplug line and carries a configuration version different from the device's.
        /// </summary>
        private void ParsePreUpgrade(XmlTextReader reader, double packVersion)
        {
            string preUpgradeNode = reader.Name;

            // but in 11 or above package, preupgrade need to cover 'CONFIGURATION' too, so support only version>=11 package
            if (packVersion < 11)
            {
                // packVersion comes from an earlier FLASH_PACK element. If that element is missing
                // or comes after PREUPGRADE, the value is still 0 and this throws, as it does for
                // a template version such as 10.5.
                throw new CommonException(CommonErrorCode.TemplateFileIrregular);
            }

            string encoding = reader.GetAttribute("ENCODING");
            string compressed = reader.GetAttribute("COMPRESS");
            if (compressed == "Y")
            {
                this.preUpgrade.Compressed = true;
            }
            reader.Read();
            while (!reader.Name.Equals("PREUPGRADE"))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "FILE":
                            {
                                if (!reader.HasAttributes)
                                {
                                    break;
                                }

                                string partitionType = reader.GetAttribute("PARTITION");
                                string version = reader.GetAttribute("VERSION");
                                string cpVersion = reader.GetAttribute("CPVERSION");

                                if (string.Equals(partitionType, "CONFIGURATION", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Takes the first four digits of the undotted current codeplug
                                    // version: "01.02.03" becomes "010203" and then "0102", which
                                    // must equal CPVERSION exactly. currCPVer must be set and have
                                    // at least four characters after the dots are removed.
                                    string snippit = this.currCPVer.Replace(".", string.Empty).Substring(0, 4);

                                    if (snippit.Equals(cpVersion, StringComparison.Ordinal))
                                    {
                                        if (AreSameVersions(this.currConfigVersion, version))
                                        {
                                            // This break leaves only the switch, so the loop goes
                                            // on and the file's text is not stored; a
                                            // configuration already at that version leaves
                                            // preUpgrade untouched.
                                            break;
                                        }

                                        this.preUpgrade.Type = RadioImage.UpdateFileType.CONFIGURATION;
                                        this.preUpgrade.NeedUpdate = true;
                                    }
                                }

                                // Any other FILE with attributes, including other partitions or a
                                // CPVERSION mismatch, still overwrites UpdateFile here without
                                // raising NeedUpdate, so the last such file is the one kept.
                                reader.Read();
                                this.preUpgrade.UpdateFile = reader.Value;
                            }
                            break;
                        default:
                            break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Drives the whole parse. Each top-level element is dispatched by name and handled only
        /// when its category bit (Codeplug or Firmware) is set in type, so a package can be read
        /// for either part or both. Helpers that consume children return on the element's end tag,
        /// so the outer Read continues after it. Document order matters: FLASH_PACK before
        /// PREUPGRADE, PREUPGRADE before CONFIGURATION, and CODEPLUG before STRUCTURE_FILE.
        /// </summary>
        private void RetrieveUpdateInfo(XmlTextReader reader, PackageType type)
        {
            string xmlNodeName = null;

            double packageVersion = 0;
            // Stays (false, false) when no STRUCTURE_FILE is handled, which ValidateUpdateInfo
            // rejects for codeplug packages.
            KeyValuePair<bool, bool> structFileFound = new KeyValuePair<bool, bool>(false, false);
            while (reader.Read())
            {
                // Skips text, whitespace and other unnamed nodes; the cases below read element
                // text themselves.
                if (string.IsNullOrEmpty(reader.Name))
                {
                    continue;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        //FLASH_PACK template version
                        case "FLASH_PACK":
                            {
                                string templateVer = reader.GetAttribute("TEMPLATEVERSION");
                                // Parsed with the invariant culture, so "11.0" is 11 in any
                                // locale; a missing attribute or non-numeric value throws.
                                packageVersion = Double.Parse(templateVer, CultureInfo.InvariantCulture);
                            }
                            break;
                        case "TANAPA":
                            {
                                if ((type & PackageType.Codeplug) == PackageType.Codeplug)
                                {
                                    string agencyDual = reader.GetAttribute("DUAL");
                                    // isDual is only ever set, so "Y" on any TANAPA element keeps
                                    // it true for the rest of this instance.
                                    if (agencyDual == "Y")
                                    {
                                        this.isDual = true;
                                    }

                                    reader.Read();
                                    this.tanapa = reader.Value.Trim();
                                }
                            }
                            break;
                        case "MODEL":
                            if ((type & PackageType.Codeplug) == PackageType.Codeplug)
                            {
                                reader.Read();
                                string modelFromLcsFile = reader.Value;

                                // The MODEL text must equal the device's model number, ignoring
                                // case, or the package is rejected as irregular.
                                if (!string.Equals(this.modelNo, modelFromLcsFile, StringComparison.OrdinalIgnoreCase))
                                {
                                    throw new CommonException(CommonErrorCode.TemplateFileIrregular);
                                }
                            }
                            break;
                        case "CODEPLUG":
                            if ((type & PackageType.Codeplug) == PackageType.Codeplug)
                            {
                                this.ParseCodeplugFiles(reader);
                            }
                            break;
                        case "STRUCTURE_FILE":
                            if ((type & PackageType.Codeplug) == PackageType.Codeplug)
                            {
                                structFileFound = this.ParseCodeplugStructure(reader);
                            }
                            break;
                        case "FIELDMOVE_FILE":
                            if ((type & PackageType.Codeplug) == PackageType.Codeplug)
                            {
                                // The element's presence alone marks fieldMove for update; its
                                // text is decoded with the element's own ENCODING.
                                this.fieldMove.NeedUpdate = true;
                                string fieldmoveCompress = reader.GetAttribute("COMPRESS");
                                if (fieldmoveCompress == "Y")
                                {
                                    this.fieldMove.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.fieldMove.UpdateData = ConvertTextToBinary(reader.Value, encoding);
                            }
                            break;
                        case "ISH_COMP":
                            if ((type & PackageType.Codeplug) == PackageType.Codeplug)
                            {
                                reader.Read();
                                // The whole element text must be an integer; non-numeric text
                                // throws FormatException.
                                this.ishComp = Convert.ToInt32(reader.Value, CultureInfo.InvariantCulture);
                            }
                            break;
                        case "L2_BOOTLOADER":
                        case "BOOTLOADER":
                            xmlNodeName = reader.Name;
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                // BOOTLOADER and L2_BOOTLOADER both fill l2Bootloader, and the
                                // later one overwrites. The version check is exact string
                                // inequality, unlike PSDT and kernel, so "1.0" against "10" counts
                                // as a change.
                                this.l2Bootloader.TargetVersion = reader.GetAttribute("VERSION");
                                if (this.currBLVer != this.l2Bootloader.TargetVersion)
                                {
                                    this.l2Bootloader.NeedUpdate = true;
                                }
                                string compressemp = reader.GetAttribute("COMPRESS");
                                if (compressemp == "Y")
                                {
                                    this.l2Bootloader.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.l2Bootloader.UpdateFile = reader.Value;
                            }
                            break;
                        case "RAMDLOADER":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                // RAMDLOADER is always marked for update, and its file is the text
                                // of the first child element that has attributes.
                                this.rdl.NeedUpdate = true;
                                string compress = reader.GetAttribute("COMPRESS");
                                if (compress == "Y")
                                {
                                    this.rdl.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                while (!reader.Name.Equals("RAMDLOADER"))
                                {
                                    if (reader.HasAttributes)
                                    {
                                        string version = reader.GetAttribute("VERSION");
                                        reader.Read();
                                        this.rdl.UpdateFile = reader.Value;
                                        // Leaves the inner loop early with the reader on that
                                        // child's text. The outer loop then reads the remaining
                                        // children, which fall to the default case unless they
                                        // share a name with a handled element.
                                        break;
                                    }
                                    reader.Read();
                                }
                            }
                            break;
                        case "PSDT":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                this.PSDT.TargetVersion = reader.GetAttribute("VERSION");
                                // Dots and case are ignored, so package "001.02.03" matches the
                                // constructor's dotted form; a missing VERSION counts as different
                                // and forces an update.
                                if (!AreSameVersions(PSDT.TargetVersion, this.currPSDTVer))
                                {
                                    this.PSDT.NeedUpdate = true;
                                }
                                string psdtEmp = reader.GetAttribute("COMPRESS");
                                if (psdtEmp == "Y")
                                {
                                    this.PSDT.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.PSDT.UpdateFile = reader.Value;
                            }
                            break;
                        case "PSDTFILE":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                reader.Read();
                                string str = reader.Value;
                                // The element text must be base64. The decoded bytes go to a new
                                // temporary file whose path later reaches PreservePartition; a
                                // second PSDTFILE writes another file and replaces the path.
                                byte[] psdtBytes = Convert.FromBase64String(str);
                                this.PSDTFilePath = System.IO.Path.GetTempFileName();                                
                                File.WriteAllBytes(this.PSDTFilePath, psdtBytes);
                            }
                            break;
                        case "FIRMWARE":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                this.ParseFirmwareFiles(reader);
                            }
                            break;
                        case "CONFIGURATION":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                this.configuration.TargetVersion = reader.GetAttribute("VERSION");
                                bool suppressUpgrade = false;
                                // AreSmaeVersions must be the first condition
                                if (AreSameVersions(this.configuration.TargetVersion, this.currConfigVersion))
                                {
                                    // An equal configuration version normally suppresses the
                                    // update, but a pending CONFIGURATION pre-upgrade keeps it on.
                                    // Target "1.2" and current "12" compare equal, so NeedUpdate
                                    // is raised only if ParsePreUpgrade already set preUpgrade to
                                    // CONFIGURATION with NeedUpdate; a different target always
                                    // raises it.
                                    suppressUpgrade = !(this.preUpgrade.NeedUpdate && this.preUpgrade.Type == RadioImage.UpdateFileType.CONFIGURATION);
                                }
                                else
                                {
                                    suppressUpgrade = false;
                                }

                                if (!suppressUpgrade)
                                {
                                    this.configuration.NeedUpdate = true;
                                }

                                string compress = reader.GetAttribute("COMPRESS");
                                if (compress == "Y")
                                {
                                    this.configuration.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.configuration.UpdateFile = reader.Value;
                            }
                            break;
                        case "L3_BOOTLOADER":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                this.l3Bootloader.TargetVersion = reader.GetAttribute("VERSION");
                                // Same exact string comparison as for the L2 bootloader.
                                if (this.currL3BootloaderVersion != this.l3Bootloader.TargetVersion)
                                {
                                    this.l3Bootloader.NeedUpdate = true;
                                }
                                string compressemp = reader.GetAttribute("COMPRESS");
                                if (compressemp == "Y")
                                {
                                    this.l3Bootloader.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.l3Bootloader.UpdateFile = reader.Value;
                            }
                            break;
                        case "KERNEL":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                this.kernel.TargetVersion = reader.GetAttribute("VERSION");
                                // Dots and case are ignored, as for PSDT.
                                if (!AreSameVersions(kernel.TargetVersion, this.currKernelVersion))
                                {
                                    this.kernel.NeedUpdate = true;
                                }
                                string compressemp = reader.GetAttribute("COMPRESS");
                                if (compressemp == "Y")
                                {
                                    this.kernel.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.kernel.UpdateFile = reader.Value;
                            }
                            break;
                        case "PARTITION_TABLE":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                // Partition table and root file system record only file and
                                // compression; nothing here marks them for update, so the derived
                                // item list decides whether they are written.
                                string compressemp = reader.GetAttribute("COMPRESS");
                                if (compressemp == "Y")
                                {
                                    this.partitionTable.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.partitionTable.UpdateFile = reader.Value;
                            }
                            break;
                        case "ROOT_FILE_SYSTEM":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                string compressemp = reader.GetAttribute("COMPRESS");
                                if (compressemp == "Y")
                                {
                                    this.rfs.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                this.rfs.UpdateFile = reader.Value;
                            }
                            break;
                        case "DATA_IMAGE":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                this.ParseDataImage(reader);
                            }
                            break;
                        case "APP_UTILITIES":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                // The last FILE child's text becomes the utilities file;
                                // NeedUpdate is not raised here.
                                string compress = reader.GetAttribute("COMPRESS");
                                if (compress == "Y")
                                {
                                    this.app_utilities.Compressed = true;
                                }
                                string encoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                while (!reader.Name.Equals("APP_UTILITIES"))
                                {
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        switch (reader.Name)
                                        {
                                            case "FILE":
                                                reader.Read();
                                                this.app_utilities.UpdateFile = reader.Value;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    reader.Read();
                                }
                            }
                            break;
                        case "CONTROL_HEAD":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                // When the device has no control head, the element is not consumed
                                // here; its FILE children reach the outer switch and fall to the
                                // default case.
                                if (!string.IsNullOrEmpty(this.ControlHeadType))
                                {
                                    this.control_head.NeedUpdate = true;
                                    string compressCH = reader.GetAttribute("COMPRESS");
                                    if (compressCH == "Y")
                                    {
                                        this.control_head.Compressed = true;
                                    }
                                    string encoding = reader.GetAttribute("ENCODING");
                                    reader.Read();
                                    while (!reader.Name.Equals("CONTROL_HEAD"))
                                    {
                                        if (reader.NodeType == XmlNodeType.Element)
                                        {
                                            switch (reader.Name)
                                            {
                                                case "FILE":
                                                    if (!reader.HasAttributes)
                                                    {
                                                        break;
                                                    }
                                                    string type1 = reader.GetAttribute("TYPE");
                                                    // TYPE must match the control head type exactly, and
                                                    // the last matching FILE wins.
                                                    if (type1.Equals(this.ControlHeadType))
                                                    {
                                                        reader.Read();
                                                        this.control_head.UpdateFile = reader.Value;
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        reader.Read();
                                    }
                                }
                            }
                            break;
                        case "PREUPGRADE":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                this.ParsePreUpgrade(reader, packageVersion);
                            }
                            break;
                        // Every FILE except those typed RUNONCE has its text appended to
                        // ScriptContents in document order, and RUNONCE files are stepped over.
                        // ScriptContents must already exist, as the parameterized constructor
                        // ensures.
                        case "BOOTSCRIPT":
                            if ((type & PackageType.Firmware) == PackageType.Firmware)
                            {
                                xmlNodeName = reader.Name;
                                string compress = reader.GetAttribute("COMPRESS");
                                if (compress == "Y")
                                {
                                    this.scriptCompressed = true;
                                }
                                this.ScriptEncoding = reader.GetAttribute("ENCODING");
                                reader.Read();
                                while (!reader.Name.Equals("BOOTSCRIPT"))
                                {
                                    if (reader.NodeType.Equals(XmlNodeType.Element))
                                    {
                                        switch (reader.Name)
                                        {
                                            case "FILE":
                                                string type1 = reader.GetAttribute("TYPE");
                                                if (type1 != "RUNONCE")
                                                {
                                                    reader.Read();
                                                    this.ScriptContents.Add(reader.Value);
                                                }
                                                else
                                                {
                                                    reader.Read();
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    reader.Read();
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Checks only the categories set in type, after the whole document has been read.
            this.ValidateUpdateInfo(type, structFileFound);
        }

        /// <summary>
        /// Returns a PA band label only when deviceUUID equals the fixed value below; other devices
        /// get an empty string, which makes ParseFirmwareFiles drop pa_firmware files. For that
        /// device a 12-character model picks the label from its fourth character, so 'J' there
        /// gives "VHF", and an unlisted letter gives an empty string. A 6-character model uses
        /// freqTypeOfAndros, and any other length throws NotSupportedException.
        /// </summary>
        private string GetPAFirmwareType(string model, string uuid)
        {
            string paType = string.Empty;

            if (this.deviceUUID == "AF5DAB63F4FC4926BB9000A6F18AF3DC")
            {
                if (model.Length == 12)
                {
                    // 12 chars model name
                    switch (model[3])
                    {
                        case 'Q': // UHF-B1
                            paType = "UHF-B1";
                            break;
                        case 'J': // VHF
                            paType = "VHF";
                            break;
                        case 'K': //300
                            paType = "300";
                            break;
                        case 'P': // 350
                            paType = "350";
                            break;
                    }
                }
                else if (model.Length == 6)
                {
                    // 6 chars model-order-code(free freq type is T_FREE_H_FREQ_NEW)
                    paType = this.freqTypeOfAndros;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
            
            return paType;
        }

        /// <summary>
        /// Rejects a package that lacks a required part, throwing the CommonException for the first
        /// rule broken. Codeplug packages always need APP, SECURITY and TUNING data, both structure
        /// files and field move data; Phonix also needs UCL and gemstone families CFS. Firmware
        /// packages always need a PSDT file and a first firmware file. RAMDLOADER and L2 bootloader
        /// files are required except on gemstone families, and a second firmware file except on
        /// Paradise and ParadiseLight; the family hook runs last.
        /// </summary>
        private void ValidateUpdateInfo(PackageType type, 
                KeyValuePair<bool, bool> structFileFound)
        {
            // validate CP items
            if ((type & PackageType.Codeplug) == PackageType.Codeplug)
            {
                //The following 3 codeplugs are mandatory
                if (!codeplug_app.HasData || !codeplug_sec.HasData || !codeplug_tuning.HasData)
                {
                    throw new CommonException(CommonErrorCode.CodeplugFileIrregular);
                }
                //UCL is still mandatory for Phonix
                if (!this.codeplug_ucl.HasData)
                {
                    if (IsPhonix)
                    {
                        throw new CommonException(CommonErrorCode.CodeplugFileIrregular);
                    }
                }
                //CFS is still mandatory for gemstone platform
                if (!this.codeplug_cfs.HasData)
                {
                    if (IsGemstonePlatform)
                    {
                        throw new CommonException(CommonErrorCode.CodeplugFileIrregular);
                    }
                }

                // Key is the current-version structure file and Value the target one, as returned
                // by ParseCodeplugStructure; both must have been found.
                if (!structFileFound.Key || !structFileFound.Value)
                {
                    throw new CommonException(CommonErrorCode.CMN_LT_NO_STRUCTURE_FILE);
                }
                if (!this.fieldMove.HasData)
                {
                    throw new CommonException(CommonErrorCode.MissingFieldMoveInformation);
                }
            }

            // validate FW items
            if ((type & PackageType.Firmware) == PackageType.Firmware)
            {
                if (!this.rdl.HasFile)
                {
                    if (!this.IsGemstonePlatform)
                    {
                        throw new CommonException(CommonErrorCode.MissingRamdloaderFile);
                    }
                }

                if (!this.PSDT.HasFile)
                {
                    throw new CommonException(CommonErrorCode.MissingPSDTFile);
                }

                if (!this.l2Bootloader.HasFile)
                {
                    if (!IsGemstonePlatform)
                    {
                        throw new CommonException(CommonErrorCode.MissingBootLoaderFile);
                    }
                    else
                    {
                        // A gemstone package without an L2 bootloader file clears the update flag
                        // so the item is not written; UpgradeDeviceInfo then keeps the source
                        // bootloader version when the target version is empty.
                        l2Bootloader.NeedUpdate = false;
                    }
                }

                if (string.IsNullOrEmpty(this.firmware.UpdateFile))
                {
                    throw new CommonException(CommonErrorCode.MissingFirmwareFile);
                }

                if (string.IsNullOrEmpty(this.firmware.UpdateFile2) && this.NeedFirmwareFile2())
                {
                    throw new CommonException(CommonErrorCode.MissingFirmwareFile);
                }

                // Runs only after every generic firmware check above has passed.
                this.ValidateFamilySpecialUpdateInfo();
            }
        }

        /// <summary>
        /// Bahama and every family other than Paradise and ParadiseLight must supply UpdateFile2.
        /// </summary>
        private bool NeedFirmwareFile2()
        {
            return !this.IsParadise && !this.IsParadiseLight;
        }

        /// <summary>
        /// Builds the output PBA from an UpdateController over the source PBA and the upgraded
        /// info. It buffers each item whose NeedUpdate is set, rebuilds codeplug partitions from
        /// the buffered images, and then lets the derived class generate update data. A
        /// CommonException passes through unchanged; any other exception is wrapped as
        /// FailedToGenerateNecessaryUpdateData, with the original as inner exception.
        /// </summary>
        private PbaObject UpdateDevicePBA(PbaObject sourcePba, PCRDeviceInfo upgradedDevinfo, UpgradeItem fieldMove, List<UpgradeItem> updateItems)
        {
            UpdateController updateController = new UpdateController(sourcePba, upgradedDevinfo);
            PbaObject ret = updateController.PbaOutput;

            try
            {
                //Upgrade items in collection to be updated
                foreach (UpgradeItem item in updateItems)
                {
                    if (item.NeedUpdate)
                    {
                        // Items are written in the order the derived class gave them.
                        UpdateBufferSingleItem(updateController, item, fieldMove);
                    }
                }

                //After updating, read existing ushort values to generate
                //Data image version
                Dictionary<ushort, uint> maxIshTypeItemNumber = ConvertDataImage2PBAobject(ret);

                // True when the output holds no APP memory image, for example when no APP item was
                // written.
                bool rebuildCodeplug = !(ret.UpdateData.MemoryImages.Any(a => a.FileType.Equals(RadioImage.UpdateFileType.APP)));

                // Copy FileSetList for regenerate PBA to improve performance,but not affected to
                // template file
                if (!rebuildCodeplug)
                {
                    // With an APP image present, only the WelcomeBitmap file set comes from the
                    // source, and a clone of it replaces any entries of that name in the output.
                    // Find returns null when the source has none, and the output is then left as
                    // it is.
                    var fileSetCutted = sourcePba.FileSetList.Find(a => a.Name.Equals("WelcomeBitmap"));
                    if (null != fileSetCutted)
                    {
                        var fileSetDecuped = ObjectSeralizeUtility.BinaryCloneInstance(fileSetCutted);
                        ret.FileSetList.RemoveAll(a => a.Name.Equals("WelcomeBitmap"));
                        ret.FileSetList.Add(fileSetDecuped);
                    }
                }

                //Generate update PBO object
                GenerateUpdateDeviceData(ret, maxIshTypeItemNumber);

                //Copy Codeplug data and FileSetList for regenerate PBA to improve performance,but not affected to template file
                //assign CodeplugData and FileSetList from old pba to the new one, in order to avoid CPS recalculate the CRC value, which slow down the regenerate.
                if (rebuildCodeplug)
                {
                    // When there is no APP image, the codeplug data and file set list are replaced
                    // after GenerateUpdateDeviceData by clones from the source PBA, so anything
                    // the derived class put in those two members is overwritten.
                    ret.CodeplugData = ObjectSeralizeUtility.BinaryCloneInstance(sourcePba.CodeplugData);
                    ret.FileSetList = ObjectSeralizeUtility.BinaryCloneInstance(sourcePba.FileSetList);
                }
                
                return ret;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new CommonException(CommonErrorCode.FailedToGenerateNecessaryUpdateData, ex);
            }
        }

        /// <summary>
        /// Put CCC data models to multiple PBA object instance
        /// </summary>
        /// <param name="pba">PBAobject from CCC data model</param>
        protected Dictionary<ushort, uint> ConvertDataImage2PBAobject(PbaObject pba)
        {
            // Rebuilds pba's codeplug partitions from its codeplug-type update images. With no
            // such image, partitions stay as they are and an empty dictionary is returned.
            // Otherwise partitions are cleared and each non-remote image is appended through the
            // derived AppendImageFile2Pba, which also fills the returned maximum item numbers per
            // type.
            Dictionary<ushort, uint> maxIshTypeItemNumber = new Dictionary<ushort, uint>();

            List<RadioImage> updateFilesCodePlug = pba.UpdateData.MemoryImages.FindAll(a => a.FileType.IsCodplugType());
            if (updateFilesCodePlug != null)
            {
                if (updateFilesCodePlug.Count > 0)
                {
                    //Clear the partitions always, because the CCC will add partitions every time
                    pba.CodeplugData.DataPartitions.Clear();

                    foreach (RadioImage ri in updateFilesCodePlug)
                    {
                        if (ri is PcrMemoryImage)
                        {
                            var pcrmi = ri as PcrMemoryImage;

                            // PcrMemoryImage entries flagged RemoteImage are left out of the
                            // rebuilt partitions; every other codeplug image is appended.
                            if (pcrmi.RemoteImage)
                            {
                                continue;
                            }
                        }

                        AppendImageFile2Pba(ri.fileData, ri.FileType, pba, maxIshTypeItemNumber);
                    }
                }
            }

            return maxIshTypeItemNumber;
        }

        /// <summary>
        /// Called for each appended codeplug image and, for MatrixRepeater security and tuning
        /// items, on a temporary PbaObject, where it must add at least one data partition because
        /// UpdateBufferSingleItem reads index 0.
        /// </summary>
        protected abstract void AppendImageFile2Pba(byte[] fileData, RadioImage.UpdateFileType type,
            PbaObject pba, Dictionary<ushort, uint> maxIshTypeItemNumber);

        /// <summary>
        /// /Update a single item in collection as needed
        /// </summary>
        /// <param name="item">Single item in collection</param>
        protected void UpdateBufferSingleItem(UpdateController updateHandler, UpgradeItem item, UpgradeItem fieldMove)
        {
            // Writes one item into the controller's buffer. Codeplug items need data and other
            // items need a file; otherwise nothing is written or cached. For codeplug items the
            // source partition's ISH data is read and preserved into the item before the write.
            List<IshData> allIshData;
            //if this is a codeplug item, parse with ISH
            if (item.Type.IsCodplugType())
            {
                //If the CP item does not have new data available, skip
                if (!item.HasData)
                {
                    return;
                }

                //In the following update of a codeplug, whole codeplug needs to be parsed
                //through ISH file if any codeplug item NeedUpdate flag==true
                allIshData = updateHandler.ReadIshData(item.Type, ishHandler.endianType);

                //PreserveCPItem uses Target CP Version's data to update entire CP data or
                //preserve partition data from old CP data
                //for more than 1 partition, it need to call the method to preserve the data
                PreserveCPItem(updateHandler, item, fieldMove, allIshData);
            }
            else
            {
                if (!item.HasFile)
                {
                    return;
                }
            }

            // Writes with false; the MatrixRepeater pass below writes the same item again with
            // true.
            updateHandler.BuffWriteFiles(item, false);

            // WL partition may not exist in the VHF, UHF1 and UHF2 VAL radio. So do a special
            // handling for WL to read from PBA instead of ISH. It is enough because no WL
            // partition preserving support.
            if (this.productFamily == ProductFamily.MatrixRepeater &&
                (item.Type == RadioImage.UpdateFileType.SECURITY || item.Type == RadioImage.UpdateFileType.TUNINGDATA))
            {
                // For MatrixRepeater SECURITY and TUNINGDATA, the image is read back from the
                // controller, turned into ISH data through a temporary PbaObject, preserved again
                // and written a second time. If ReadImageData returns null, the second pass is
                // skipped.
                var ri = updateHandler.ReadImageData(item.Type, true, ishHandler.endianType);
                if (ri != null)
                {
                    //Always use part of base class function to modify the PBA object
                    Dictionary<ushort, uint> partitionMaxItemNumber = new Dictionary<ushort, uint>();
                    PbaObject small = new PbaObject();
                    AppendImageFile2Pba(ri.fileData, ri.FileType, small, partitionMaxItemNumber);

                    // Only the first data partition of the temporary object becomes ISH data, one
                    // IshData per data block in block order.
                    var dataPartition = small.CodeplugData.DataPartitions[0];
                    allIshData = new List<IshData>();

                    foreach (var dbt in dataPartition.DataBlocks)
                    {
                        var ishData = IshData.FromDataBlock(dbt, ishHandler.endianType);
                        allIshData.Add(ishData);
                    }

                    PreserveCPItem(updateHandler, item, fieldMove, allIshData);
                    updateHandler.BuffWriteFiles(item, true);
                }   
            }
            
            // Recorded only after the item has actually been written.
            this.CodeplugCompressedCache.Add(item.Type, item.Compressed);
        }

        /// <summary>
        /// Copies source values into the new codeplug item through ishHandler.PreservePartition,
        /// which may replace allIshData through its ref parameter. Nothing happens when the item
        /// has no SourceVersion or the source ISH data is null or empty. For SECURITY, serial
        /// numbers are read before and after, and the first old one must still be present;
        /// otherwise the failure is logged and FailToPreserveSNDuringUpgrade is thrown.
        /// </summary>
        private void PreserveCPItem(UpdateController updateHandler,
                        UpgradeItem cpItem, UpgradeItem fieldMove, List<IshData> allIshData)
        {
            if (string.IsNullOrEmpty(cpItem.SourceVersion))
            {
                //If only parse the target datas, such as in JUS module
            }
            else
            {
                if (allIshData == null || allIshData.Count < 1)
                {
                    //This is a sign of that the codeplug item is absent in the source version
                    //No need to preserve from source version
                    return;
                }

                //If preserve APP from source version, some special item need to be preserved
                List<string> gemstoneSNItems = null;
                if (cpItem.Type == RadioImage.UpdateFileType.SECURITY)
                {
                    gemstoneSNItems = ishHandler.ReadGemstoneSerialNumber(allIshData);
                }

                // Remaps the package ISH_COMP value before use: 30 becomes 3, 23 and 20 become 2,
                // and 10 becomes 1. Any other value passes through unchanged, such as 0 when the
                // package had no ISH_COMP element. The value comes from ishComp, not from
                // sourceIshComp of the structure file.
                int ishComponent = this.ishComp;
                switch (ishComponent)
                {
                    case 30:
                        ishComponent = 3;
                        break;
                    case 23:
                        ishComponent = 2;
                        break;
                    case 20:
                        ishComponent = 2;
                        break;
                    case 10:
                        ishComponent = 1;
                        break;
                }

                ishHandler.PreservePartition(cpItem, ref allIshData,
                            fieldMove, this.PSDTFilePath, ishComponent);

                List<string> newGemstoneSnItems = null;
                if (cpItem.Type == RadioImage.UpdateFileType.SECURITY)
                {
                    newGemstoneSnItems = ishHandler.ReadGemstoneSerialNumber(allIshData);
                    // Only gemstoneSNItems[0] is checked, so the list read before preserving must
                    // have at least one entry; other old entries may vanish without failing.
                    if (!newGemstoneSnItems.Contains(gemstoneSNItems[0]))
                    {
                        CommonException ex = new CommonException(CommonErrorCode.FailToPreserveSNDuringUpgrade);
                        // Lists both sets comma-separated, so old "A" and "B" against new "C"
                        // reads "SN: previously A, B; after preserving C".
                        string content = string.Format(CultureInfo.InvariantCulture, "SN: previously {0}; after preserving {1}",
                                        string.Join(", ", gemstoneSNItems), string.Join(", ", newGemstoneSnItems));
                        // The mismatch is logged through Feature_Logger before the exception is
                        // thrown, so the log keeps both serial number lists.
                        LogManager.GetLogger("Feature_Logger").Error(ex, content);
                        throw ex;
                    }
                }
            }
        }
        #endregion
    }
}
