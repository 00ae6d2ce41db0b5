/*
 * Serves as the abstract base for radio configuration operations, passing most work to the shared
 * feature-operations object from RMCBLLFactory and adding local checks around it. An archive is a
 * combined blob of two parts, a package object and a device info, which is decoded and imported
 * into a radio entity; export writes the same two parts back in the same order. Before a radio is
 * written, region and app license rules are enforced by loading its configuration from the server
 * and walking the node tree for offending fields. Parsed feature tables are cached per XML text in
 * a concurrent dictionary shared by all calls on the instance, and codeplug version lists are
 * filtered against the radio's current version. Subclasses supply PACType, the registry path
 * parameters, the family rejection hooks and the package lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using BL.Compile.Interface;
using BL.Constructor.Interface;
using BL.Core.Interface;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CombineTools;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using LegacyCommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
using PackageType = Pritatro.CommonCPS.Server.CommonDBConstants.PackageType;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

using CommonUIModels = Pritatro.CommonCPS.RadioManagement.UIModels;
using ConfigurationDataModelUtils = Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels.ConfigurationDataModelUtils;
using RMCBLLFactory = RMCBLL.RMCBLLFactory;
using RadioFeature = Pritatro.CommonCPS.Server.EntityModel.RadioFeature;
using RadioFeatureRequest = Pritatro.CommonCPS.Server.EntityModel.RadioFeatureRequest;
using RMCExceptionHelper = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.CommonExceptionHelper;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using PCR.SpecialFeatures;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External;
using LoggerName = Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName;
using TransportPreference = Pritatro.CommonCPS.Server.CommonDBConstants.TransportPreference;
using PCRSpecialFeatures = PCR.SpecialFeatures.PCRSpecialFeatures;
using GenericModel=Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Resource = Pritatro.CommonCPS.ResourceRepository.Resources;
using Newtonsoft.Json;
using RegistryAndSetting = Pritatro.CommonCPS.RadioManagement.Global.RegistryAndSetting;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using EntityModel = Pritatro.CommonCPS.Server.EntityModel;
    /// <summary>
    /// access configurationEditor functionality in RadioManagement
    /// </summary>
    public abstract class ConfigOperation : IConfigOperation, IRadioFeatureOperation
    {
        /// <summary>
        /// Holds the radio passed to the most recent ExportDeviceConfiguration call. It is set
        /// before the export runs, so subclass code reached during the export can read it, and it
        /// is never cleared here.
        /// </summary>
        protected EntityModel.Radio exportSelectedRadio;

        /// <summary>
        /// Standard version string that gets special handling when R versions are filtered in
        /// RemoveRVersionsIfCurrentVersionIsNotRVersion.
        /// </summary>
        private const string Version20 = "20.0.0";
        /// <summary>
        /// Release character that marks an R version; it is compared against BLVersion.ReleaseChar.
        /// </summary>
        private const char ReleasePrefix = 'R';
        /// <summary>
        /// Passed as the conversion flags in ParsePBA instead of 1 when RuntimeInfo.RadioCentral is
        /// set.
        /// </summary>
        private const int RadioCentralFlag = 4096;
        /// <summary>
        /// Child feature IDs that ParsePcrCFSXmlString hides for the three families it tests. ID 6
        /// is always hidden there, and ID 7 only when the model number is not in series "06".
        /// </summary>
        private const int Single4ChConvFeatureId = 6;
        private const int Single16ChConvFeatureId = 7;

        /// <summary>
        /// Caches parsed feature tables keyed by the raw XML text. A concurrent dictionary lets
        /// parallel callers read and add, TryAdd keeps whichever result was stored first, and
        /// entries are never removed, so the cache grows with each distinct XML for the life of the
        /// instance.
        /// </summary>
        private readonly ConcurrentDictionary<string, ParsePcrCfsEventArgs> pcrRadioFeatureListCache = new ConcurrentDictionary<string, ParsePcrCfsEventArgs>();

        public BL.Compile.Interface.SpellCheckResult SpellCheck(IBLDocument doc,
                                                                KeyValuePair<EntityModel.Radio, Codeplug> EMRadioOnServer)
        {
            // Delegates the check to the shared feature-operations instance and passes
            // PrepackHandler as the callback it may run on the document.
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                .SpellCheck(doc, EMRadioOnServer, this.PrepackHandler);
        }

        public BL.Compile.Interface.SpellCheckResult SpellCheck(EntityModel.Configuration config,
                                                                KeyValuePair<EntityModel.Radio, Codeplug> EMRadioOnServer)
        {
            // This overload first gathers the app license names registered for the radio's region
            // and forwards them with the configuration; the document overload sends none.
            IList<string> radioAppLicenses = ServiceContainer.Instance.AppLicenseService
                                                         .GetAppLicenseNames(EMRadioOnServer.Key.RegionName);
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                .SpellCheck(config, EMRadioOnServer, this.PrepackHandler, radioAppLicenses);
        }

        /// <summary>
        /// Subclasses supply the package lists for a codeplug; no shown member of this class calls
        /// these three itself.
        /// </summary>
        public abstract List<Package> GetVAPackages(Codeplug codeplug);

        public abstract List<Package> GetCACertificatePackages(Codeplug codeplug);

        public abstract List<Package> GetTTSPackages(Codeplug codeplug);

        public bool IsSupportedCPVersion(ProductFamily productFamily, string cpV)
        {
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance().IsSupportedCPVersion(productFamily, cpV);
        }

        public IBLDocument CloneBLDocument(IBLDocument srcDoc)
        {
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance().CloneDocument(srcDoc);
        }

        /// <summary>
        /// The default returns null; only subclasses that override it can build a radio from an
        /// archive for conversion.
        /// </summary>
        public virtual EntityModel.Radio ParseArchiveForRadioConversion(ParseArchiveParameters parameter) { return null; }

        /// <summary>
        /// Retrieve all available <see cref="EntityModel.ProductFamily"/>.
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<ProductFamily> GetAvailableProductFamilies()
        {
            return PACType.GetProductFamilies();
        }

        /// <summary>
        /// Retrieve available version list according to user selected <see cref="EntityModel.ProductFamily"/>.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public IList<string> GetAvailableVersions(ProductFamily productFamily)
        {
            // Each BLVersion is converted to its string form. A null result from the feature
            // operations gives an empty list, and null entries are skipped rather than added.
            List<string> versionList = new List<string>();
            IList<BLVersion> supportedVersions = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                                              .GetSupportedVersions(productFamily);
            if (supportedVersions != null)
            {
                foreach (var item in supportedVersions)
                {
                    if (item != null) versionList.Add(item.ToString());
                }
            }

            return versionList;
        }

        /// <summary>
        /// Retrieve available product identifier list according to user selected <see cref="EntityModel.ProductFamily"/>
        /// and version.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="version"></param>
        /// <param name="region"></param>
        /// <returns>An empty string list will be returned when caller passed a null or empty string value as version 
        /// argument value</returns>
        public IList<string> GetAvailableProductIdentifiers(ProductFamily productFamily, string version,
                                                            RegionName region)
        {
            // A null or empty version returns an empty list without calling the feature
            // operations, so no BLVersion is ever built from an empty string.
            if (!string.IsNullOrEmpty(version))
                return RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                    .GetProductIdentifierList(productFamily, new BLVersion(version), region);

            return new List<string>();
        }

        /// <summary>
        /// retrieve available model number list according to user selected <see cref="EntityModel.ProductFamily"/>,
        /// version, and product identifier.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="version"></param>
        /// <param name="productIdentifier"></param>
        /// <param name="region"></param>
        /// <returns>An empty list will be returned when caller passed a null or empty string value as version or 
        /// productIdentifier argument values</returns>
        public IList<string> GetAvailableModelNumbers(ProductFamily productFamily, string version,
                                                      string productIdentifier, RegionName region)
        {
            // Both version and product identifier must be non-empty; otherwise an empty list comes
            // back and nothing is queried.
            if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(productIdentifier))
                return RMCBLLFactory.Get_FeatureOperations_SingleInstance().GetModelNumberList(productFamily,
                                                                                               new BLVersion(version),
                                                                                               productIdentifier,region);

            return new List<string>();
        }

        /// <summary>
        /// retrieve available option value collection according to user selected <see cref="EntityModel.ProductFamily"/>,
        /// version and model number.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="version"></param>
        /// <param name="modelNumber"></param>
        /// <param name="region"></param>
        /// <returns>An empty collection will be returned when caller passed a null or empty string value as version or
        /// modelNumber argument values</returns>
        public OptionsCollection GetAvailableOptions(ProductFamily productFamily, string version, string modelNumber, RegionName region)
        {
            // Both version and model number must be non-empty, or an empty OptionsCollection is
            // returned without calling the feature operations.
            if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(modelNumber))
                return RMCBLLFactory.Get_FeatureOperations_SingleInstance().GetAvailableOptionsCollection(
                    productFamily,
                    new BLVersion(version),
                    modelNumber,
                    region,null);
            return new OptionsCollection();
        }

        public virtual KeyValuePair<EntityModel.Radio, Codeplug> GenerateDefaultEMRadioByMVO(SelectMVOArguments mvoArg,
                                                                           ProductFamily productFamily)
        {
            // The base class does not build a radio from MVO arguments; only a subclass that
            // overrides this can.
            throw new NotSupportedException();
        }

        public KeyValuePair<EntityModel.Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(
            KeyValuePair<EntityModel.Radio, Codeplug> radioCpPair)
        {
            // The clone comes from the feature operations. Its RadioFeatures list is then rebuilt
            // from the CFS XML of the cloned codeplug, so the returned radio's features are those
            // described by the new codeplug.
            KeyValuePair<EntityModel.Radio, Codeplug> radioPair = RMCBLLFactory.Get_FeatureOperations_SingleInstance().
                                               GenerateNewEMRadioByAnotherRadio(radioCpPair);
            // ProductFamily must have a value here, because it is passed in when the options are
            // mapped to radio features.
            ProductFamily productFamily = (ProductFamily)radioPair.Key.ProductFamily.Value;
            OptionsCollection optionColl = OptionsCollection.DeserializeFromXML(radioPair.Value.CFS);
            radioPair.Key.RadioFeatures = optionColl.GetRadioFeatures(productFamily);
            return radioPair;
        }

        public IList<string> GetApplicationFeatures()
        {
            return null;
        }

        public bool IsFirmwareUpgradeIncludeEqual(KeyValuePair<EntityModel.Radio, Codeplug> emRadio)
        {
            return PCRSpecialFeatures.Instance.IsFirmwareUpgradeIncludeEqual(emRadio);
        }

        public virtual List<HOption> GetRadioOptionWithPCI(KeyValuePair<EntityModel.Radio, Codeplug> EMRadio)
        {
            return null;
        }

        public virtual EntityModel.Radio ParseAchiveFile(string filePath, bool IgnorePassword, string password, out Dictionary<int, int> optionCount)
        {
            // The whole archive is read and then parsed with ParsePBA. Every failure is rethrown
            // as an exception whose code tells the caller which stage failed.
            EntityModel.Radio emr = null;
            try
            {
                byte[] filebuf;
                // A read failure is logged and reported as NotEnoughAccessRight, whatever its
                // actual cause.
                try
                {
                    filebuf = File.ReadAllBytes(filePath);
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName.RMCLoggerName)
                        .Error(ex, CommonErrorCode.NotEnoughAccessRight.ToString());
                    throw new LegacyCommonException(CommonErrorCode.NotEnoughAccessRight);
                }

                LogManager.GetLogger(Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName.RMCLoggerName).EventInfo("ParsePBA begin");
                // ParsePBA overwrites filePath with null and reports whether the package can be
                // packed; only the radio and the option counts reach the caller.
                emr = this.ParsePBA(filebuf, out optionCount, out filePath, out bool canBePack, IgnorePassword, password);
                LogManager.GetLogger(Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName.RMCLoggerName).EventInfo("ParsePBA end");
            } catch (Pritatro.Common.CustomException.CommonException e)
            {
                // A CommonException is logged and rethrown unchanged, so its original error code
                // reaches the caller.
                LogManager.GetLogger(Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName.RMCLoggerName)
                    .Error(e, "ParsePBA exception");
                throw;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                // Deserialization failures are reported as
                // IncorrectSelectedDirectoryOrArchiveFile, with the original kept as the inner
                // exception.
                LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.IncorrectSelectedDirectoryOrArchiveFile, e);
                LogManager.GetLogger(Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName.RMCLoggerName)
                    .Error(ex, "ParsePBA serialization exception");
                throw ex;
            }
            catch (Exception e)
            {
                // Any other failure becomes ParsePbaFileError, which also wraps the original.
                LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.ParsePbaFileError, e);
                LogManager.GetLogger(Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName.RMCLoggerName)
                    .Error(ex, "ParsePBA exception");
                throw ex;
            }
            return emr;
        }

        public virtual CommonUIModels.ValidateRadioWarning_SelectConfiguration_Result
            ValidateRadioWarning_SelectConfiguration_CheckMVO(CommonUIModels.SelectConfigurationContext selConCon)
        {
            CommonUIModels.ValidateRadioWarning_SelectConfiguration_Result result =
                new CommonUIModels.ValidateRadioWarning_SelectConfiguration_Result();
            // The default accepts every radio by placing all of them in RadiosWithNoWarning;
            // subclasses can override this.
            result.RadiosWithNoWarning.AddRange(selConCon.Radios);
            return result;
        }

        public Pritatro.CommonCPS.Server.EntityModel.Radio ParsePBA(byte[] pbaData, out Dictionary<int, int> optionCount,
                                                 out string ArchiveFilePath,out bool canBePack, bool IgnorePassword, string password)
        {
            // The archive path out value is always null on this path.
            ArchiveFilePath = null;
            // Decode splits the combined archive into parts. Index 0 holds the serialized package
            // object and index 1 the device info, the same order ExportDeviceConfiguration writes
            // with Encode, so an archive with fewer than two parts fails on the index access.
            List<byte[]> pbaDataGroup = CombineTool.Decode(pbaData);

            var deviceInfo = (DeviceInfo)CombineTool.ByteArrayToObject(pbaDataGroup[1]);
            PbaObject pba = PbaObject.DeserializeFromBytes(pbaDataGroup[0], false);
            // The conversion flags are RadioCentralFlag when RuntimeInfo.RadioCentral is set and 1
            // otherwise; the same value goes to the family conversion and to ImportPBA.
            int flags = RuntimeInfo.RadioCentral ? RadioCentralFlag : 1;
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, flags);

            // Archives from these three families are rejected before any import work.
            if (productFamily == ProductFamily.XPR7000 || productFamily == ProductFamily.XPR5000
                || productFamily == ProductFamily.XPR3000)
                throw new LegacyCommonException(CommonErrorCode.NotSupportedPBAFile);

            // Reports whether the feature operations say that this family and codeplug version do
            // not support modifying the package directly.
            canBePack = RMCBLLFactory.Get_FeatureOperations_SingleInstance().DoesntSupportDirectlyModifyPba(
                productFamily, deviceInfo.CodeplugVersion);

            bool isNotSupportPhoenix = false;
            // Both hook checks run before either one throws, and the wrong-file error wins when
            // both are true. The base hooks return false, so only subclasses can reject an archive
            // here.
            bool isWrongPACFile = IsWrongPACFile(deviceInfo.Family);
            isNotSupportPhoenix = IsNotSupportPhoenix(deviceInfo.Family);
            if (isWrongPACFile)
                throw new LegacyCommonException(CommonErrorCode.WrongPACFile);
            if (isNotSupportPhoenix)
                throw new LegacyCommonException(CommonErrorCode.UnableToConvertRadioThatUsesPhoenixOS);
            // The import is asked to require a password unless IgnorePassword is set.
            var parameter = new ImportParameter()
                            {
                                IsPasswordRequired = !IgnorePassword,
                                Password = password
                            };
            ResultOfImportPBA result = RMCBLLFactory.Get_FeatureOperations_SingleInstance().
                ImportPBA(pba, deviceInfo, parameter, flags, true);
            // The imported codeplug becomes the radio's working codeplug, and the configuration
            // column built during the import is attached to it, so the returned radio carries its
            // configuration.
            EntityModel.Radio radioOnServer = result.EMRadio.Key;
            radioOnServer.WorkingCodeplug = result.EMRadio.Value;
            radioOnServer.WorkingCodeplug.Configuration = result.ConfigColumn;
            optionCount = result.OptionCount;
            // Only the radio is returned, so the unpacked document is disposed here and callers of
            // ParsePBA never see it.
            if (result.UnpackedDoc != null)
                result.UnpackedDoc.Dispose();
            return radioOnServer;
        }

        private ResultOfImportPBA GetResultOfImportPBA(byte[] pbaData, out Dictionary<int, int> optionCount,
                                                 out string ArchiveFilePath, out bool restoreJob_PbaCanNotBeDirectlyModified, bool IgnorePassword, string password)
        {
            // This mirrors the decoding and checks in ParsePBA, with three differences: the family
            // is always converted with flags 1, ImportPBAWithDocument is called instead of
            // ImportPBA, and the whole import result is returned without disposing any document,
            // so the caller owns it.
            ArchiveFilePath = null;
            List<byte[]> pbaDataGroup = CombineTool.Decode(pbaData);
            DeviceInfo deviceInfo = null;
            deviceInfo = (Pritatro.Common.Communication.CommonUtil.DeviceInfo)CombineTool.ByteArrayToObject(pbaDataGroup[1]);

            PbaObject pba = PbaObject.DeserializeFromBytes(pbaDataGroup[0], false);
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, 1);

            if (productFamily == ProductFamily.XPR7000 || productFamily == ProductFamily.XPR5000
                                                        || productFamily == ProductFamily.XPR3000)
                throw new LegacyCommonException(CommonErrorCode.NotSupportedPBAFile);

            restoreJob_PbaCanNotBeDirectlyModified = RMCBLLFactory.Get_FeatureOperations_SingleInstance().DoesntSupportDirectlyModifyPba(
                productFamily, deviceInfo.CodeplugVersion);

            bool isNotSupportPhoenix = false;
            bool isWrongPACFile = IsWrongPACFile(deviceInfo.Family);
            isNotSupportPhoenix = IsNotSupportPhoenix(deviceInfo.Family);
            if (isWrongPACFile)
                throw new LegacyCommonException(CommonErrorCode.WrongPACFile);
            if (isNotSupportPhoenix)
                throw new LegacyCommonException(CommonErrorCode.UnableToConvertRadioThatUsesPhoenixOS);
            var parameter = new ImportParameter()
                            {
                                IsPasswordRequired = !IgnorePassword,
                                Password = password
                            };

            ResultOfImportPBA result = RMCBLLFactory.Get_FeatureOperations_SingleInstance().
                ImportPBAWithDocument(pba, deviceInfo, parameter);
            optionCount = result.OptionCount;
            return result;
        }


        /// <summary>
        /// generate a EntityModel.Radio object
        /// </summary>
        public EntityModel.Radio GetRadioFromPBA(byte[] pbaData)
        {
            // Password checking is skipped on this path, so the import does not require a
            // password.
            bool IgnorePassword = true;
            string password = string.Empty;
            Dictionary<int, int> optionCount;
            string archiveFilePath;
            bool restoreJob_PbaCanNotBeDirectlyModified;
            var result_ImportPBA = this.GetResultOfImportPBA(pbaData, out optionCount, out archiveFilePath, out restoreJob_PbaCanNotBeDirectlyModified, IgnorePassword, password);
            var configColumn = result_ImportPBA.ConfigColumn;
            var radioOnServer = result_ImportPBA.EMRadio.Key;
            // The current and working codeplug are set to the same codeplug object, and both share
            // the one configuration column, so a change made through either reference shows in
            // both.
            radioOnServer.CurrentCodeplug = radioOnServer.WorkingCodeplug = result_ImportPBA.EMRadio.Value;
            radioOnServer.CurrentCodeplug.Configuration = radioOnServer.WorkingCodeplug.Configuration = configColumn;
            return radioOnServer;
        }

        public Configuration CreateConfigurationColumn(IBLDocument UnpackedDoc,
            DocChangedLog changedLog,
            ProductFamily productFamily,
            KeyValuePair<EntityModel.Radio, Codeplug> EMRadio = default(KeyValuePair<EntityModel.Radio, Codeplug>))
        {
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance().CreateConfigurationColumn(UnpackedDoc,
                changedLog, productFamily, EMRadio);
        }

        public OverrideResult GetResultForImportWithNeverOverride(ImportOption option)
        {
            // Radio identifiers are never overridden. Every other import option is also never
            // overridden, but asks for a configuration to be created.
            if (option == ImportOption.RadioIdentifiers) return OverrideResult.NeverOverride;

            return OverrideResult.NeverOverrideAndCreateConfig;
        }


        /// <summary>
        /// export configuration as PBA
        /// </summary>
        public void ExportDevice(EntityModel.Radio radio, string filePathName, string fieldError)
        {
            // If the current codeplug already has a stored file, that file is downloaded from the
            // server and its bytes are written as they are. A package is built from the working
            // codeplug's configuration only when no stored file exists.
            if (radio.CurrentCodeplug.FileUuid != null)
            {
                var serverAccessor = ServerAccessor.GetInstance(true);
                var content = serverAccessor.GetFileContent(radio.CurrentCodeplug.FileUuid.Value);
                File.WriteAllBytes(filePathName, content);
            }
            else if (radio.WorkingCodeplug.ConfigurationUuid != null)
            {
                ExportDeviceConfiguration(radio, filePathName, fieldError);
            }
            else
                throw new LegacyCommonException(CommonErrorCode.NoFileInCodeplug);
        }

        private void ExportDeviceConfiguration(EntityModel.Radio radio, string filePathName, string fieldError)
        {
            // The waveform bytes stay null unless a VHF matrix radio has a provisioning table file
            // on the server.
            byte[] WaveformBin = null;
            // Field errors collected by the caller stop the export before any server call or file
            // write; the error text is carried in the exception.
            if (!string.IsNullOrEmpty(fieldError))
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidFieldValues, fieldError);
            }

            this.exportSelectedRadio = radio;
            DeviceInfo deviceInfo = null;
            // Only matrix radios get device info, built as a PCRDeviceInfo with the region byte.
            // Any other radio type leaves it null and is rejected just below.
            if (radio is EntityModel.MatrixRadio)
            {
                deviceInfo = new PCRDeviceInfo();
                (deviceInfo as PCRDeviceInfo).Region = (byte)((radio as EntityModel.MatrixRadio).RegionName.Value);
                if (radio.ProductFamily != null)
                {
                    if (radio.ProductFamily.Value == (int)ProductFamily.VHF)
                    {
                        // For VHF, PrepareProvisioningTable returns a server file whose content is
                        // fetched and handed to ExportPBA; a null file leaves the waveform out.
                        EntityModel.RMFile rmFile =
                            ServerAccessor.GetInstance(true).PrepareProvisioningTable(radio.Uuid);
                        if (rmFile != null)
                        {
                            WaveformBin = ServerAccessor.GetInstance(true).GetFileContent(rmFile.Uuid);
                        }
                    }
                }
            }
            if (deviceInfo == null)
                throw new LegacyCommonException(CommonErrorCode.InvalidArgument, "deviceInfo");
            // The device info is filled from the radio and its working codeplug, and it is
            // serialized into the archive next to the package so ParsePBA can read it back.
            deviceInfo.SerialNumber = radio.SerialNumber;
            deviceInfo.ModelNumber = radio.ModelNumber;
            if (!radio.ProductFamily.HasValue)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidArgument, "ProductFamily");
            }

            // ProductFamily was checked for a value just above, because it is converted here to
            // the device family.
            deviceInfo.Family = ServiceUtility.ConvertProductFamily((ProductFamily)radio.ProductFamily.Value);
            deviceInfo.CodeplugVersion = radio.WorkingCodeplug.CodeplugVersion;
            deviceInfo.SoftwareVersion = radio.WorkingCodeplug.FirmwareVersion;
            // The configuration is loaded fresh from the server by the working codeplug's
            // configuration id.
            EntityModel.Configuration codeplugCfg =
                ServerAccessor.GetInstance(true).LoadConfiguration(radio.WorkingCodeplug.ConfigurationUuid.ToString());
            if (radio is EntityModel.MatrixRadio)
            {
                // For matrix radios the key data is marked as default values, filled in by the
                // server, and written back into the loaded configuration before ExportPBA sees it.
                var keyData = CommonUtility.PcrKeyCommonUtil.LoadData(codeplugCfg);
                keyData.AreDefaultKeyValues = true;
                CommonUtility.PcrKeyCommonUtil.Update(ServerAccessor.GetInstance(true).FillPcrKeyData(keyData), codeplugCfg);
            }
            // PrepackHandlerWithVAContent is handed to ExportPBA as its prepack callback, and the
            // radio is paired with its working codeplug.
            var result = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                      .ExportPBA(codeplugCfg, deviceInfo,
                                                 new KeyValuePair<EntityModel.Radio, Codeplug>(radio, radio.WorkingCodeplug),
                                                 this.PrepackHandlerWithVAContent, WaveformBin);
            // A null result and a result with invalid fields both stop the export before any file
            // is written, each with its own resource message.
            if (result == null)
            {
                throw new LegacyCommonException(Resource.RMC_ExportRadio_ConvertConfig_Error);
            }

            if (result.HasInvalidFields)
            {
                throw new LegacyCommonException(Resource.RMC_ExportRadio_InvalidFields);
            }

            // Encode takes the package bytes first and the device info second, which is the order
            // Decode returns in ParsePBA.
            byte[] infoBytes = CombineTool.SerializeObject(deviceInfo);
            byte[] pbaData = CombineTool.Encode(result.PbaObject.SerializeToBytes(), infoBytes);
            // The whole archive is written in one call, and any existing file at the path is
            // replaced.
            File.WriteAllBytes(filePathName, pbaData);
        }

        public virtual void ExportDeviceToMNISXML(EntityModel.Radio rd, string filePathName, string fieldError)
        {

        }

        public void PrepackHandlerWithVAContent(IBLDocument doc,
            KeyValuePair<EntityModel.Radio, Codeplug> EMRadioOnServer)
        {
            // Both prepack handlers start the prepack run with an empty VAContent dictionary and
            // the radio pair, and pass the subclass's PACType along.
            PrepackData data = new PrepackData()
            {
                VAContent = new Dictionary<Package, byte[]>()
            };
            data.EMRadioOnServer = EMRadioOnServer;
            RMCBLLFactory.Get_FeatureOperations_SingleInstance().RunPrePackHandler(doc, data, PACType);
        }

        public void PrepackHandler(IBLDocument doc, KeyValuePair<EntityModel.Radio, Codeplug> EMRadioOnServer)
        {
            // Used as the spell-check callback; it builds the same prepack data as
            // PrepackHandlerWithVAContent.
            PrepackData data = new PrepackData()
            {
                VAContent = new Dictionary<Package, byte[]>()
            };
            data.EMRadioOnServer = EMRadioOnServer;
            RMCBLLFactory.Get_FeatureOperations_SingleInstance().RunPrePackHandler(doc, data, PACType);
        }

        private void ValidateKoreaChannels(EntityModel.MatrixRadio radio)
        {
            // The channel scan runs only when no KoreaSupport app license is registered; with such
            // a license, any personality type is allowed.
            if (ServiceContainer.Instance.AppLicenseService.GetRegisteredAppLicenses()
                                .FirstOrDefault(l => l.FeatureType == AppLicenseType.KoreaSupport) == null)
            {
                var codeplugConfig =
                    ServerAccessor.GetInstance(true)
                        .LoadConfiguration(radio.WorkingCodeplug.ConfigurationUuid.ToString());
                // The whole configuration tree is scanned, starting from its root node.
                CheckKoreaChannel(codeplugConfig.DBNode);
            }
        }

        private void CheckKoreaChannel(EntityModel.DBNode dbNode)
        {
            // Only nodes named CP_PERSTYPE are checked, and each is cast to Field to read its
            // value. The ANLGCONV and SELECT5 personality keys throw UsingKoreaChannel.
            if (dbNode.Name == "CP_PERSTYPE")
            {
                var value = (dbNode as EntityModel.Field).Value;
                if (value.Equals(CP_PERSTYPE_Lov.ANLGCONV.Key) || value.Equals(CP_PERSTYPE_Lov.SELECT5.Key))
                    throw new LegacyCommonException(CommonErrorCode.UsingKoreaChannel);
            }
            // The scan recurses depth first into every child, so the first offending field
            // anywhere in the tree stops it.
            dbNode.ChildNodesList.ToList().ForEach(r => CheckKoreaChannel(r));
        }

        private void ValidateSpainBandFreq(EntityModel.MatrixRadio radio)
        {
            // Unlike the Korea check, this scan runs only when a SpainSupport license is
            // registered, and only for families where IsParadiseFamilyDerivative is true.
            if (((ProductFamily)radio.ProductFamily.Value).IsParadiseFamilyDerivative())
            {
                if (ServiceContainer.Instance.AppLicenseService.GetRegisteredAppLicenses()
                                    .FirstOrDefault(l => l.FeatureType == AppLicenseType.SpainSupport) != null)
                {
                    var codeplugConfig =
                        ServerAccessor.GetInstance(true)
                            .LoadConfiguration(radio.WorkingCodeplug.ConfigurationUuid.ToString());
                    CheckSpainFreqency(codeplugConfig.DBNode);
                }
            }
        }

        private void CheckSpainFreqency(EntityModel.DBNode dbNode)
        {
            // Channel frequency fields are parsed as decimals with the invariant culture, so a
            // value such as "146.5" reads the same on any locale. A frequency that fails
            // IsSpainBandFreq throws UsingBandFreqExcludeSpain.
            if (dbNode.Name == "CP_TXFREQ" || dbNode.Name == "CP_RXFREQ" || dbNode.Name == "DMR3CHAN_RXFREQ" ||
                dbNode.Name == "DMR3CHAN_TXFREQ")
            {
                if (!(Convert.ToDecimal((dbNode as EntityModel.Field)?.Value,NumberFormatInfo.InvariantInfo).IsSpainBandFreq()))
                    throw new LegacyCommonException(CommonErrorCode.UsingBandFreqExcludeSpain);
            }
            // A child is skipped when it contains a CP_CBCHANNEL field set to the CBCHANNEL key,
            // so the frequencies of those channels are never checked; all other children are
            // scanned recursively.
            dbNode.ChildNodesList.Where(channel => !channel.ChildNodesList.Any(field => field.Name == "CP_CBCHANNEL" && (field as EntityModel.Field).Value.Equals(CP_CBCHANNEL_Lov.CBCHANNEL.Key)))
                   .ToList().ForEach(r => CheckSpainFreqency(r));
        }

        private void CheckDMR3CanadaFreqency(EntityModel.DBNode dbNode)
        {
            // Only the two DMR3 frequency fields are checked, and whether the field is the receive
            // one is passed to the forbidden-frequency test.
            bool isRXFreq = dbNode.Name == "DMR3CHAN_RXFREQ";
            var isTxFreq = dbNode.Name == "DMR3CHAN_TXFREQ";
            if (isRXFreq || isTxFreq)
            {
                if (Convert.ToDecimal((dbNode as EntityModel.Field)?.Value,NumberFormatInfo.InvariantInfo).IsDMR3NotEnabledCanadaForbdiddenFreq(isRXFreq))
                    throw new LegacyCommonException(CommonErrorCode.UsingBandFreqBelongToCanada);
            }
            // Every child is visited, so the check covers the whole tree.
            dbNode.ChildNodesList.ToList().ForEach(r => CheckDMR3CanadaFreqency(r));
        }


        public void ValidatePCRWriting(EntityModel.MatrixRadio radio)
        {
            // Models whose number starts with "H06" skip the Korea check, even in the Korea
            // region.
            if (!(radio.ModelNumber.StartsWith("H06")))
            {
                if (radio.RegionName == RegionName.Korea)
                {
                    ValidateKoreaChannels(radio);
                }
            }
            // The Spain check runs next. Only NA radios go on to the app license checks; every
            // other region returns here.
            if (radio.RegionName == RegionName.Spain)
            {
                ValidateSpainBandFreq(radio);
            }

            if(radio.RegionName !=RegionName.NA)
            {
                return;
            }

            ValidateNAappLicenses(radio);
        }

        private void ValidateNAappLicenses(EntityModel.MatrixRadio radio)
        {
            // The licenses are read once and reused for both tests.
            var appLicenses = ServiceContainer.Instance.AppLicenseService.GetRegisteredAppLicenses();
            // The Canada band check applies only when the model is neither "T3000A" nor "T8319A"
            // and no CanadaSupport license is registered.
            bool is900MHZ = radio.ModelNumber != "T3000A";
            bool isRemoteMouse = radio.ModelNumber != "T8319A";
            bool hasCanadaSupport =
                appLicenses.FirstOrDefault(l => l.FeatureType == AppLicenseType.CanadaSupport) != null;
            bool has25KHZSupport = appLicenses.FirstOrDefault(l => l.FeatureType == AppLicenseType.Business25KHZ) != null;
            var validateCanadaBandFreq = isRemoteMouse && is900MHZ && !hasCanadaSupport;
            // The 25 kHz check applies when the working codeplug, taken as a MatrixCodeplug,
            // reports IsNA25KhzModel and no Business25KHZ license is registered.
            var validateIs25KHZAppLicense = (radio.WorkingCodeplug as EntityModel.MatrixCodeplug).IsNA25KhzModel && !has25KHZSupport;
            if (validateCanadaBandFreq)
            {
                // The frequency scan throws on the first forbidden DMR3 frequency, before the
                // radio summary is fetched.
                var codeplugConfig =
                    ServerAccessor.GetInstance(true)
                        .LoadConfiguration(radio.WorkingCodeplug.ConfigurationUuid.ToString());
                CheckDMR3CanadaFreqency(codeplugConfig.DBNode);
            }

            // The radio summary is fetched even when neither check applies. The option list
            // comparison runs only when the summary has options and at least one check is on.
            var radioSummary = ServerAccessor.GetInstance(true).GetRadioSummary(radio.Uuid);
            if (radioSummary.ConfigurationOptionsList != null)
            {
                if (validateCanadaBandFreq || validateIs25KHZAppLicense)
                {
                    CheckIsNAappLicenseMismatch(radioSummary, validateCanadaBandFreq, validateIs25KHZAppLicense);
                }
            }
        }

        private void CheckIsNAappLicenseMismatch(RadioSummaryDTO radioSummary, bool validateCanadaBandFreq, bool validateIs25KHZAppLicense)
        {
            // The stored option list is unzipped and deserialized into a dictionary, and only its
            // keys, the option codes, matter here.
            List<int> optionsCodeList =
                ConfigurationDataModelUtils.DeserializeAndUnzip<Dictionary<int, int>>(radioSummary.ConfigurationOptionsList)
                    .Keys.ToList();
            bool isCannadBandFRE = false;
            bool isBusiness25K = false;
            // Option code 100 sets the Canada band flag and 101 sets the 25 kHz flag; other codes
            // are ignored. Example: keys {5, 101} with the 25 kHz check on throw
            // BS25K_APPLICENSE_MISMATCH.
            foreach (int optioncode in optionsCodeList)
            {
                if (optioncode == 100)
                {
                    isCannadBandFRE = true;
                }
                else if (optioncode == 101)
                {
                    isBusiness25K = true;
                }
            }
            // The Canada mismatch is tested first, so when both mismatches apply only
            // CB_FREQUENCY_APPLICENSE_MISMATCH is raised.
            if (isCannadBandFRE && validateCanadaBandFreq)
                throw new LegacyCommonException(CommonErrorCode.CB_FREQUENCY_APPLICENSE_MISMATCH);
            if (isBusiness25K && validateIs25KHZAppLicense)
                throw new LegacyCommonException(CommonErrorCode.BS25K_APPLICENSE_MISMATCH);
        }

        private bool CheckRASAuthDisabled(EntityModel.MatrixRadio radio)
        {
            // Only the two families named here are checked; every other family returns false
            // without loading the configuration.
            if (radio.ProductFamily.Value == (int)ProductFamily.DVRS1000||radio.ProductFamily.Value==(int)ProductFamily.DVRS500)
            {
                var codeplugConfig = ServerAccessor.GetInstance(true).LoadConfiguration(radio.WorkingCodeplug.ConfigurationUuid.ToString());
                // The path through the tree is the root's first child, then its child named
                // Security, then that node's first child, then the BR_RASMODE field.
                var user_DBNode=codeplugConfig.DBNode?.ChildNodesList?.FirstOrDefault()?.ChildNodesList?.FirstOrDefault(node => node.Name == "Security")?.ChildNodesList?.FirstOrDefault()?.ChildNodesList?.FirstOrDefault(field => field.Name == "BR_RASMODE");
                var value = (user_DBNode as EntityModel.Field).Value;
                // The result is true only when the mode equals the disabled key.
                return value == BR_RASMODE_Lov.STR_DISABLED.Key;
            }
            return false;
        }

        public bool ValidateRepeaterRasAuthenticationDisabled(EntityModel.MatrixRadio radio)
        {
            return CheckRASAuthDisabled(radio);
        }

        private bool IsPrivacyTypeNoneOrBasic(EntityModel.MatrixRadio radio)
        {
            var codeplugConfig = ServerAccessor.GetInstance(true).LoadConfiguration(radio.WorkingCodeplug.ConfigurationUuid.ToString());
            // This follows the same path as the RAS check but ends at RC_PRVCYSVCTP. A missing
            // field gives a null value, which matches neither key, so the result is false.
            var user_DBNode = codeplugConfig.DBNode?.ChildNodesList?.FirstOrDefault()?.ChildNodesList?.FirstOrDefault(node => node.Name == "Security")?.ChildNodesList?.FirstOrDefault()?.ChildNodesList?.FirstOrDefault(field => field.Name == "RC_PRVCYSVCTP");
            var value = (user_DBNode as EntityModel.Field)?.Value;
            return value == RC_PRVCYSVCTP_Lov.BASICPRVCY.Key || value == RC_PRVCYSVCTP_Lov.NONE.Key;
        }

        public bool ValidatePrivacyTypeNoneOrBasic(EntityModel.MatrixRadio radio)
        {
            return IsPrivacyTypeNoneOrBasic(radio);
        }

        public bool CheckPcrLanguagePackCompatible(LanguagePackFamily languagePackFamily, string languagePackId, string codeplugVersion)
        {
            return true;
        }

        public ParsePcrCfsEventArgs ParsePcrCFSXmlString(string xmlString, int? productFamily, string modelNumber, byte? wDate = null)
        {
            // A hit returns the stored table for this XML text. productFamily, modelNumber and
            // wDate are not part of the key, so they do not change a cached answer.
            if (pcrRadioFeatureListCache.TryGetValue(xmlString, out var result))
            {
                return result;
            }

            var results = new ParsePcrCfsEventArgs();

            // productFamily must have a value, because it is passed with the XML to build the
            // options collection.
            var feature = RMCBLLFactory
                .Get_FeatureOperations_SingleInstance()
                .GetOptionsCollection((ProductFamily)productFamily.Value, xmlString);

            results.PcrCFSTable = new List<UIModels.PcrCFSItem>();
            results.AvailableCount = 0;

            // Top-level options are those without a parent. An invisible parent is skipped
            // together with all its children.
            foreach (var parentItem in feature.OptionsList.Where(item => item.ParentOptionID == null).ToList())
            {
                if (parentItem.Visible)
                {
                    // Children are gathered by matching ParentOptionID to the parent's OptionID,
                    // and they appear right after their parent in the table.
                    List<OptionDesItem> children =
                        feature.OptionsList.Where(
                            item => item.ParentOptionID != null &&
                                    item.ParentOptionID.Equals(parentItem.OptionID)).ToList();

                    var parentFeatureItem = new UIModels.PcrCFSItem();
                    // A PCR_OptionIDDefinition supplies the notice and the register count. For
                    // other option ID types the name is looked up without a notice, and the
                    // quantity and notice stay unset.
                    var pcrOptionIDDefinition = parentItem.OptionID as PCR_OptionIDDefinition;
                    // wDate is applied to parent names only; child names are looked up without it.
                    parentFeatureItem.FeatureName = FeatureNameResourceCache.GetPcrFeatureDisplayName(parentItem.OptionID.OptionInt,
                                                                                        pcrOptionIDDefinition?.OptionNotice, wDate);
                    parentFeatureItem.FeatureStauts =
                        FeatureNameResourceCache.GetFeatureStatusDisplayString(parentItem.OptionStatus);
                    parentFeatureItem.FeatureID = parentItem.OptionID.OptionInt;
                    if (pcrOptionIDDefinition != null)
                    {
                        parentFeatureItem.LicenseQuantity = pcrOptionIDDefinition.OptionRegisterCount.ToString(CultureInfo.CurrentCulture);
                        parentFeatureItem.FeatureNotice = pcrOptionIDDefinition.OptionNotice;
                    }

                    results.PcrCFSTable.Add(parentFeatureItem);
                    // AvailableCount counts every row added, parent or child, whose status is not
                    // Bad. Example: a visible parent with a good status and two visible children,
                    // one of them Bad, gives a count of 2.
                    if (parentItem.OptionStatus != OptionStatusEnum.Bad)
                        results.AvailableCount++;
                    foreach (var child in children)
                    {
                        // For the three families listed, child ID 6 is always left out, and ID 7
                        // is left out unless the model belongs to series "06". A left-out child
                        // neither appears nor counts.
                        if ((productFamily == (int)ProductFamily.PROTOCOL_CONVENTIONAL ||
                             productFamily == (int)ProductFamily.EDACS ||
                             productFamily == (int)ProductFamily.PCR2020) &&
                            (child.OptionID.OptionInt == Single4ChConvFeatureId ||
                             (child.OptionID.OptionInt == Single16ChConvFeatureId &&
                              !CommonUtility.ModelSeriesChecker.DoesModelBelongToModelSeries(modelNumber, "06"))))
                            continue;
                        if (child.Visible)
                        {
                            var childFeatureItem = new UIModels.PcrCFSItem();
                            var childPcrOptionIDDefinition = child.OptionID as PCR_OptionIDDefinition;
                            childFeatureItem.FeatureStauts =
                                FeatureNameResourceCache.GetFeatureStatusDisplayString(child.OptionStatus);
                            // Child names start with "   - " so that they read as sub-items of the
                            // parent row above them.
                            childFeatureItem.FeatureName = "   - " + FeatureNameResourceCache.GetPcrFeatureDisplayName(child.OptionID.OptionInt,
                                                                                                           childPcrOptionIDDefinition?.OptionNotice);
                            childFeatureItem.FeatureID = child.OptionID.OptionInt;
                            if (childPcrOptionIDDefinition != null)
                            {
                                childFeatureItem.LicenseQuantity = childPcrOptionIDDefinition.OptionRegisterCount.ToString(CultureInfo.CurrentCulture);
                                childFeatureItem.FeatureNotice = childPcrOptionIDDefinition.OptionNotice;
                            }

                            results.PcrCFSTable.Add(childFeatureItem);
                            if (child.OptionStatus != OptionStatusEnum.Bad)
                                results.AvailableCount++;
                        }
                    }
                }
            }

            // TryAdd leaves in place any entry stored by a parallel call, while this call still
            // returns its own table.
            pcrRadioFeatureListCache.TryAdd(xmlString, results);

            return results;
        }

        public void DecreaseFlashKeyCount(string oldModelNumber, byte[] oldFlashCode,
                                          int decreaseCount)
        {
        }


        public bool AnslysisPCRModelNumber(string modelNumber)
        {
            return true;
        }


        public virtual IList<EntityModel.Package> AnalysisListPackageInfo(string filePath)
        {
            return new List<EntityModel.Package>();
        }


        public EntityModel.Package AnalysisPackageInfo(string filePath)
        {
            // Returns null when the file is missing or its type is none of the handled kinds.
            EntityModel.Package package = null;
            try
            {
                // FileInfo is built before the existence check, so a malformed path throws here
                // and is reported as an incorrect package file.
                FileInfo cvnFileInfo = new FileInfo(filePath);
                var pkgFileInfo = new GenericModel.PackageFileInfo() { pkgFile = cvnFileInfo };
                if (File.Exists(filePath))
                {
                    // CVN and BBF files are both analyzed as conventional firmware.
                    if (CommonUtility.BundleNameUtility.IsCVNFile(filePath)
                        || CommonUtility.BundleNameUtility.IsBBFFile(filePath))
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("AnalysisPackageInfo CVN start.");
                        package = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                .AnalysisPackageInfo(pkgFileInfo, PACType, PackageType.ConventionalFirmware);
                        LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("AnalysisPackageInfo CVN end.");
                    }
                    else if (CommonUtility.LPVAUtitity.IsSupportedVAExtension(filePath))
                    {
                        PackageType packageType;
                        // Among voice announcement extensions, a file ending in .ttspack (case
                        // ignored) is analyzed as a text-to-speech file, and the rest as voice
                        // announcement files.
                        if (filePath.EndsWith(".ttspack", StringComparison.CurrentCultureIgnoreCase))
                        {
                            packageType = PackageType.TTS_FILE;
                        }
                        else
                        {
                            packageType = PackageType.VA_FILE;
                        }
                        package = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                               .AnalysisPackageInfo(pkgFileInfo, PACType, packageType);
                    }
                    else if (CommonUtility.LPVAUtitity.IsBSExtension(filePath))
                    {
                        PackageType packageType = PackageType.BS;
                        package = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                               .AnalysisPackageInfo(pkgFileInfo, PACType, packageType);
                    }
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // Exceptions that are already CommonException pass through with their own code;
                // anything else is logged and becomes IncorrectSelectedPackageFile.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName)
                          .Error(ex, CommonErrorCode.IncorrectSelectedPackageFile.ToString());
                throw new LegacyCommonException(CommonErrorCode.IncorrectSelectedPackageFile);
            }

            return package;
        }

        private List<EntityModel.Package> PCRFWCPInfosBase(List<PackageFileInfo> packageFileInfos)
        {
            try
            {
                // The analysis returns pairs, and only the package values are kept, in the order
                // returned.
                return RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                    .AnalysisListPackageInfo(packageFileInfos, PACType, PackageType.FW)
                    .Select(item => item.Value)
                    .ToList();
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch
            {
                throw new LegacyCommonException(CommonErrorCode.IncorrectSelectedPackageFile);
            }
        }

        public List<EntityModel.Package> PCRFWCPInfos()
        {
            // The file list comes from the registry and settings store, and each entry must be a
            // PackageFileInfo for Cast to succeed.
            var packageFileInfos =
                RegistryAndSettingProxy.GetInstance()
                    .RegistryAndSetting.GetPCRFirmwareInstallInfos()
                    .Cast<PackageFileInfo>()
                    .ToList();
            return PCRFWCPInfosBase(packageFileInfos);
        }

        public List<EntityModel.Package> PCRFWCPInfos(List<PackageFileInfo> packageFileInfoList)
        {
            return PCRFWCPInfosBase(packageFileInfoList);
        }

        public KeyValuePair<PackageFileInfo, EntityModel.Package> AnalysisPcrFirmware(string filePath)
        {
            // The file info is tagged with the server version before it is analyzed as a firmware
            // directory.
            var version = ServerAccessor.GetInstance(true).GetServerVersion();
            var packageFileInfo = new PCRFirmwareFileInfo
            {
                pkgFile = new FileInfo(filePath),
                RMVersion = version
            };
            try
            {
                var packages = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                    .AnalysisListPackageInfo(packageFileInfo, PACType, PackageType.FW_DIR);
                // Only the first package is returned. An empty result makes First throw, and the
                // catch below turns that into IncorrectSelectedPackageFile.
                return new KeyValuePair<PackageFileInfo, EntityModel.Package>(packageFileInfo,
                                                                              packages.First());
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch
            {
                throw new LegacyCommonException(CommonErrorCode.IncorrectSelectedPackageFile);
            }
        }

        public List<EntityModel.Package> LanguagePackInfos()
        {
            try
            {
                // Every file in the language pack install folder for this PACType is offered for
                // analysis, whatever its extension.
                var languagePackInfos = Directory.GetFiles(
                    RegistryAndSettingProxy.GetInstance()
                        .RegistryAndSetting.GetLanguagePacksInstallPath(PACType)).Select(
                    x => new PackageFileInfo() { pkgFile = new FileInfo(x) });


                return RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                    .AnalysisListPackageInfo(languagePackInfos.ToList(), PACType, PackageType.LP)
                                    .ToList()
                                    .Select(x => x.Value)
                                    .ToList();
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // The helper may throw a converted exception. If it returns instead, an exception
                // carrying the not-found resource message is thrown, wrapping the original.
                RMCExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.InvalidFieldValues,
                                                Resource.RMC_PM_RMCDidntFindPackageToImport,
                                                ex);
            }
        }

        public EntityModel.Package AnalysisWoCConfigFileInfo(string filePath)
        {
            // A missing file returns null instead of throwing.
            if (!File.Exists(filePath))
            {
                return null;
            }

            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                PackageFileInfo pkgFileInfo = new PackageFileInfo() { pkgFile = fileInfo };
                PackageType type = PackageType.WocFile;

                var package = RMCBLLFactory.Get_FeatureOperations_SingleInstance().AnalysisPackageInfo(
                                                          pkgFileInfo, PACType, type); return package;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(Pritatro.CommonCPS.RadioManagement.CommonBase.LoggerName.RMCLoggerName).Error(ex, CommonErrorCode.IncorrectSelectedPackageFile.ToString());
                throw new LegacyCommonException(CommonErrorCode.IncorrectSelectedPackageFile);
            }
        }

        public string GetVaInstallationPath()
        {
            // Install paths come from the registry and settings store. The voice announcement path
            // depends on PACType; the text-to-speech, sensor and WoC paths below do not.
            return RegistryAndSettingProxy.GetInstance()
                                          .RegistryAndSetting.GetVoiceAnnouncementInstallPath(PACType);
        }

        public string GetTTSInstallationPath()
        {
            return RegistryAndSettingProxy.GetInstance()
                                          .RegistryAndSetting.GetTextToSpeechInstallPath();
        }

        public string GetBSInstallationPath()
        {
            return RegistryAndSettingProxy.GetInstance().RegistryAndSetting.GetBluetoothSensorFilesInstallPath();
        }

        public string GetWoCInstallationPath()
        {
            return RegistryAndSettingProxy.GetInstance()
                                          .RegistryAndSetting.GetWoCConfigFilesInstallPath();
        }


        public string UpdatePcrFwDescription(Dictionary<string, string> MapForDescription,
                                             string PcrFwDescription)
        {
            return null;
        }

        public string GetLocalizedFeatureName(int featureNameTag)
        {
            return null;
        }

        public string ParseFeatureStatus(FeatureStatus fs)
        {
            return null;
        }

        public List<RadioEntitledLicense> FilterLicenseList(List<RadioEntitledLicense> originalLicenseList)
        {
            // Returns the same list instance, unchanged.
            return originalLicenseList;
        }

        public virtual List<PcrRadioEntitledLicenseSummary> PCRFilterLicenseList(List<RadioEntitledLicense> licenseList)
        {
            return null;
        }

        public virtual ObservableCollectionFast<CpsFeatureItem> CpsPcrFilterLicenseList(List<PcrFeatureDetail> licenseList)
        {
            return new ObservableCollectionFast<CpsFeatureItem>();
        }

        public virtual RadioFeatureFilter
            GenerateLicenseFilter(IList<string> selectedlicenseGroup, IList<string> newSelectedLicenseGroup,
                                  out IList<string> toUnselectedLicenseGroup)
        {
            // The default produces no filter and no groups to unselect.
            toUnselectedLicenseGroup = null;
            return null;
        }

        public virtual List<PcrFeatureDetail> CpsGetPcrFeatureDetail(FeatureList featureNames)
        {
            return new List<PcrFeatureDetail>();
        }

        public List<RadioFeatureRequest> ApplyRadioWithFeatures(
            EntityModel.Radio radio,
            List<RadioSoftwareLicense> radioLicenses,
            out bool canUpgraded,
            out bool anyInvalid,
            out string warning)
        {
            // The warning stays empty unless no feature request results.
            warning = string.Empty;

            // The radio is used as a MatrixRadio for its model type, features and region.
            var pcrRadio = radio as EntityModel.MatrixRadio;

            anyInvalid = false;

            var candidateGroundNodes = new List<PcrFeatureDetail>();

            var result = new List<RadioFeatureRequest>();
            // The first pass turns licenses into trial requests. The second pass drops requests
            // whose precondition features are neither requested nor active on the radio.
            ApplyRadioWithFeaturesIterateLicenses(radioLicenses, ref anyInvalid, pcrRadio, candidateGroundNodes, result);

            CheckPrecondition(radio, ref anyInvalid, candidateGroundNodes, result);

            // An upgrade is allowed when nothing was invalid or at least one request survives.
            // Example: one unknown license plus one licensable feature give anyInvalid true and
            // one request, so canUpgraded is true; with no licenses at all, anyInvalid stays
            // false, canUpgraded is true, and the warning is set.
            canUpgraded = !anyInvalid || result.Any();
            if (!result.Any())
                warning = Resource.RMC_NO_Changed_Features;
            return result;
        }

        private static void ApplyRadioWithFeaturesIterateLicenses(List<RadioSoftwareLicense> radioLicenses, ref bool anyInvalid, EntityModel.MatrixRadio pcrRadio, List<PcrFeatureDetail> candidateGroundNodes, List<RadioFeatureRequest> result)
        {
            foreach (var item in radioLicenses)
            {
                // Only name-style licenses are considered; other license types are skipped without
                // marking anything invalid.
                var radioLicense1 = item as NameStyleRadioSoftwareLicense;
                if (radioLicense1 != null)
                {
                    PcrFeatureDetail matchedFeatureDetail = PCRSpecialFeatures.Instance.GetPcrFeatureDetail(radioLicense1.Name);
                    // A license is invalid when its name has no feature detail, or when the
                    // detail's supported model type mask shares no bit with the radio's
                    // CfsModelType. Example: a mask of 6 against a model type of 1 gives 0, so the
                    // license is invalid.
                    if (matchedFeatureDetail == null ||
                        ((int)matchedFeatureDetail.SupportedModelType & pcrRadio.CfsModelType) == 0)
                    {
                        anyInvalid = true;
                    }
                    else
                    {
                        // The feature on the radio must match the feature code, and also the
                        // region when the detail names one.
                        RadioFeature matchedFeatureOnRadio = pcrRadio.RadioFeatures.FirstOrDefault(
                            feature => feature.FeatureName == (int)matchedFeatureDetail.FeatureCode &&
                                       (matchedFeatureDetail.Region == null ||
                                        pcrRadio.RegionName == matchedFeatureDetail.Region));

                        // A missing feature marks the license invalid. A feature present in any
                        // status other than NotActivated is left alone and counts as neither
                        // invalid nor requested.
                        if (matchedFeatureOnRadio == null)
                        {
                            anyInvalid = true;
                        }
                        else if (matchedFeatureOnRadio.WorkingStatus == (int)FeatureStatus.NotActivated)
                        {
                            // The request asks for Trial status and carries the license name and
                            // the radio feature's notice. The detail is kept as a candidate for
                            // the precondition pass.
                            result.Add(new RadioFeatureRequest(
                                (int)matchedFeatureDetail.FeatureCode,
                                FeatureStatus.Trial,
                                radioLicense1.Name,
                                null,
                                matchedFeatureOnRadio.FeatureNotice,
                                true));
                            candidateGroundNodes.Add(matchedFeatureDetail);
                        }
                    }
                }
            }
        }

        private static void CheckPrecondition(EntityModel.Radio radio, ref bool anyInvalid, List<PcrFeatureDetail> candidateGroundNodes, List<RadioFeatureRequest> result)
        {
            // Preconditions are tested against the current request list, which shrinks as
            // candidates are removed. The order of candidates can therefore decide whether a later
            // one still finds its precondition among the requests.
            foreach (var feature in candidateGroundNodes)
            {
                foreach (var preconditionFC in feature.PreconditionFeatures)
                {
                    var matchedFCs = radio.RadioFeatures.Where(x => x.FeatureName == (int)preconditionFC);

                    // A precondition is met when it is requested in the same batch, or when the
                    // radio has it and its first match is not NotActivated. Otherwise every
                    // request for the candidate's feature code is removed.
                    if (result.All(x => x.FeatureName != (int)preconditionFC) &&
                        (!matchedFCs.Any() || matchedFCs.First().WorkingStatus == (int)FeatureStatus.NotActivated))
                    {
                        anyInvalid = true;
                        result.RemoveAll(x => x.FeatureName == (int)feature.FeatureCode);
                        continue;
                    }
                }
            }
        }

        public List<RadioFeatureRequest> PopulateRadioFeaturesFromCodeplug(
            EntityModel.Radio radio,
            Template targetTemplate,
            out int cfsModelType)
        {
            cfsModelType = 0;
            return null;
        }

        public void ParseRadioFeature(RadioFeatureSummary featureSummary, RadioLicenseBase radioLicense)
        {
            // Only the display name is set, from the summary's feature code and notice.
            radioLicense.FeatureName =
                Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.FeatureNameResourceCache.GetPcrFeatureDisplayName(featureSummary.FeatureName, featureSummary.FeatureNotice);
        }

        public bool CheckForUnlimited()
        {
            return true;
        }

        public string AddFileSuffixForExportPCRRadio(string fileName)
        {
            return AddFileSuffixForExportRadio(fileName);
        }

        public List<string> GetSupportedCodelugVersion(
            ProductFamily productFamily, string maxCodeplugVersionOfRadio)
        {
            // Returns null, not an empty list, when no supported versions remain after filtering.
            List<string> returnCodeplugVersions = null;
            IList<BLVersion> bllSupportedCodeplugVersions = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                                                         .GetSupportedVersions(productFamily);
            var availableVersions = new List<BLVersion>();
            BLVersion maxCodeplugVersionOfRadioBlVersion = new BLVersion(maxCodeplugVersionOfRadio);

            // For PCRT, R versions are filtered out first, so they never reach the comparison
            // below.
            bllSupportedCodeplugVersions = RemoveRVersionsIfCurrentVersionIsNotRVersion(productFamily, maxCodeplugVersionOfRadioBlVersion, bllSupportedCodeplugVersions);

            if (bllSupportedCodeplugVersions != null && bllSupportedCodeplugVersions.Any())
            {
                for (int i = 0; i < bllSupportedCodeplugVersions.Count; i++)
                {
                    // A version is kept when its major is above the radio's, or equal to it with a
                    // minor at least the radio's; later parts are not compared. Example: a radio
                    // on 2.3 keeps 2.3, 2.5 and 3.0 but drops 2.1 and 1.9.
                    if (bllSupportedCodeplugVersions[i].version.Major > maxCodeplugVersionOfRadioBlVersion.version.Major
                        || bllSupportedCodeplugVersions[i].version.Major == maxCodeplugVersionOfRadioBlVersion.version.Major
                        && bllSupportedCodeplugVersions[i].version.Minor >=
                        maxCodeplugVersionOfRadioBlVersion.version.Minor)
                    {
                        availableVersions.Add(bllSupportedCodeplugVersions[i]);
                    }
                }
                // The list is sorted newest first with CompareTo_Descending before it is converted
                // to strings.
                availableVersions.Sort(
                    (x, y) => x.CompareTo_Descending(y));
                returnCodeplugVersions = availableVersions.Select(item => item.ToString()).ToList();
            }

            return returnCodeplugVersions;
        }

        public List<string> GetSupportedCodelugVersion_forUpgradeCPVersion(
            ProductFamily productFamily, string maxCodeplugVersionOfRadio)
        {
            List<string> returnCodeplugVersions = null;
            IList<BLVersion> bllSupportedCodeplugVersions = RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                                                          .GetSupportedVersions(productFamily);
            BLVersion maxCodeplugVersionOfRadioBlVersion = new BLVersion(maxCodeplugVersionOfRadio);
            //if radio's codeplug version is not R version, remove R version from supported versions
            bllSupportedCodeplugVersions = RemoveRVersionsIfCurrentVersionIsNotRVersion(productFamily, maxCodeplugVersionOfRadioBlVersion, bllSupportedCodeplugVersions);
            if (bllSupportedCodeplugVersions != null && bllSupportedCodeplugVersions.Any())
            {
                // Unlike GetSupportedCodelugVersion, this keeps only versions strictly greater
                // than the radio's by BLVersion's own comparison, so the radio's current version
                // is not offered.
                var availableVersions =
                    bllSupportedCodeplugVersions.Where(x => x > maxCodeplugVersionOfRadioBlVersion).ToList();
                availableVersions.Sort(
                    (x, y) => x.CompareTo_Descending(y));
                returnCodeplugVersions =
                    availableVersions.Select(item => item.ToString()).ToList();
            }

            return returnCodeplugVersions;
        }

        private static IList<BLVersion> RemoveRVersionsIfCurrentVersionIsNotRVersion(ProductFamily productFamily, BLVersion maxCodeplugVersionOfRadioBlVersion, IList<BLVersion> bllSupportedCodeplugVersions)
        {
            // Only PCRT lists are filtered; the lists of other families come back unchanged.
            if (productFamily == ProductFamily.PCRT)
            {
                // Filtering applies when the radio's version is not an R version, or when its
                // standard form is "20.0.0".
                if (maxCodeplugVersionOfRadioBlVersion.ReleaseChar != ReleasePrefix || maxCodeplugVersionOfRadioBlVersion.ToStandVersionString() == Version20)
                {
                    // Kept are non-R versions, plus R versions at "20.0.0" whose release character
                    // differs from the radio's. Example: for a radio on a non-R version, R 20.0.0
                    // stays and R 21.0.0 goes; for a radio on R 20.0.0, every R version goes.
                    bllSupportedCodeplugVersions = bllSupportedCodeplugVersions.Where(x => x.ReleaseChar != ReleasePrefix || 
                        (x.ReleaseChar != maxCodeplugVersionOfRadioBlVersion.ReleaseChar && 
                          x.ToStandVersionString() == Version20)).ToList();
                }
            }

            return bllSupportedCodeplugVersions;
        }

        public void ValidateForeignIP(EntityModel.Radio radio, TransportPreference transport)
        {
            EntityModel.APXRadio apxRadio = radio as EntityModel.APXRadio;
            // The check applies only when RadioStatus is 0 and the transport may use TCP/IP.
            if (radio.RadioStatus == 0)
            {
                if (transport == TransportPreference.TcpIpOnly || transport == TransportPreference.TcpIpThenUsb)
                {
                    EntityModel.APXCodeplug apxCodeplug =
                        radio.WorkingCodeplug as EntityModel.APXCodeplug;
                    // An empty foreign IP is rejected only when the codeplug has no radio system
                    // table and the radio is an EntityModel.APXRadio; any other radio type passes.
                    if (apxCodeplug == null || apxCodeplug.APXRadioSystems == null ||
                        !apxCodeplug.APXRadioSystems.Any())
                    {
                        if (apxRadio != null && string.IsNullOrEmpty(apxRadio.ForeignIP))
                        {
                            throw new LegacyCommonException(CommonErrorCode.ForeignIPIncorrectForRadioSystemTable);
                        }
                    }
                }
            }
        }

        public void UpdateRestoreJobzCodeplug(Codeplug historical_Codeplug, EntityModel.Radio radio_fromPBA)
        {
            // The historical codeplug takes the configuration reference of the radio parsed from
            // the package.
            historical_Codeplug.Configuration = radio_fromPBA.WorkingCodeplug.Configuration;
        }

        public void UploadPackageFileContentToServer(Codeplug Historical_Codeplug, List<ValidatedField> validateEntitySet)
        {
            // do nothing.
        }

        public Pritatro.CommonCPS.Server.GenericModel.ResultOfUpgradeCPVersion UpgradeCPVersion(Pritatro.CommonCPS.Server.GenericModel.InputOfUpgradeCPVersion _InputOfUpgradeCPVersion)
        {
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance()
                                .UpgradeCPVersion(_InputOfUpgradeCPVersion);
        }

        /// <summary>
        /// An archive file holds the combined PBA data itself (ParseAchiveFile decodes it as is).
        /// </summary>
        public byte[] ConvertArchiveToXpbaByteArray(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }

        public bool IsFreon(ProductFamily productFamily, string modelNumber)
        {
            // Only the model number decides the answer; productFamily is not used.
            return RmcExportInterface.GetInstance().IsFreon(modelNumber);
        }

        /// <summary>
        /// Each subclass names its application type, which is passed to the feature operations and
        /// the settings calls throughout.
        /// </summary>
        protected abstract PACType PACType { get; }

        /// <summary>
        /// Subclasses set the registry folder and the value name here; the base leaves both empty.
        /// </summary>
        protected virtual void InitialPathParameters(ref string pacAppFolder, ref string valueName)
        {
            // do nothing
        }

        public virtual string GetInstallPath()
        {
            string pacAppFolder = string.Empty;
            string valueName = string.Empty;
            string rt = string.Empty;
            InitialPathParameters(ref pacAppFolder, ref valueName);
            // The key path is built under SOFTWARE, and on a 64-bit OS Wow6432Node is inserted so
            // that the 32-bit registry view is read; the vendor folder and pacAppFolder follow.
            string keyName =
                "SOFTWARE\\";
            if (Environment.Is64BitOperatingSystem)
            {
                keyName += "Wow6432Node\\";
            }
            keyName = keyName + "PRITATRO\\" + pacAppFolder;

            // A missing key gives null through the null-conditional operator, and so does a
            // missing value; the key is disposed after reading.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                rt = (string)key?.GetValue(valueName);
            }
            return rt;
        }

        protected virtual bool IsWrongPACFile(Pritatro.Common.Communication.CommonUtil.ProductFamily family)
        {
            return false;
        }

        protected virtual bool IsNotSupportPhoenix(Pritatro.Common.Communication.CommonUtil.ProductFamily family)
        {
            return false;
        }

        private string AddFileSuffixForExportRadio(string filePath)
        {
            // A path that already ends in .xpba (case ignored) is returned unchanged; otherwise a
            // dot is added only if one is missing. Example: "radio" and "radio." both become
            // "radio.xpba".
            if (!filePath.EndsWith(".xpba", StringComparison.CurrentCultureIgnoreCase))
            {
                if (!filePath.EndsWith(".", StringComparison.CurrentCulture))
                    filePath = filePath + ".";

                filePath = filePath + "xpba";
            }

            return filePath;
        }
    }
}
