/*
 * Declares the contract of the business logic the client calls. It is built around four kinds of
 * data: the IBLDocument business model, radio images held as a PbaObject with their DeviceInfo,
 * Configuration records with Radio and Codeplug pairs, and package and licence data. Import and
 * analysis methods turn images and package files into results and models. Compile and export
 * methods turn documents and configurations back into images or bytes, and the rest read or reset
 * fields, options, versions, passwords and licences. The contract itself holds no state and fixes
 * no order of calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.Operations;
using BL.Operations.Interface;
using BL.Operations.Utility;
using BL.RFHooks;
using BL.Utility;
using Pritatro.Common.CombineTools;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.RadioSyncAlgorithm;
using Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.GenericModel;
using TALVINOR.ModelTiering.Special;
using BL.Operations.PacSpecialLogic.Service;
using TALVINOR.Operations.PacSpecialLogic.CFS;
using TALVINOR.RadioFeatures.Utility;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using DeviceProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;

namespace RMCBLL.Interfaces
{
    /// <summary>
    /// The business logic operations the client calls on configurations, radios, packages and keys:
    /// RMCBLLFactory.Get_FeatureOperations_SingleInstance hands out the one FeatureOperations.
    /// </summary>
    public interface IFeatureOperations
    {
        /// <summary>
        /// A caller that leaves out the last two arguments gets rmcProductFamily 1 and
        /// checkFieldExistence true; ImportPBAWithDocument takes neither argument.
        /// </summary>
        ResultOfImportPBA ImportPBA(PbaObject pba, DeviceInfo deviceInfo, ImportParameter importPara, int rmcProductFamily = 1, bool checkFieldExistence = true);

        ResultOfImportPBA ImportPBAWithDocument(PbaObject pba, DeviceInfo deviceInfo, ImportParameter importPara);

        /// <summary>
        /// When no radio is passed, EMRadio is the default pair, whose Radio key is null.
        /// </summary>
        Configuration CreateConfigurationColumn(IBLDocument UnpackedDoc, DocChangedLog changedLog, ProductFamily productFamily, KeyValuePair<Radio, Codeplug> EMRadio = new KeyValuePair<Radio, Codeplug>());

        /// <summary>
        /// Unlike ImportPBA, export starts from a Configuration and also takes the server's radio
        /// pair, a prepack handler and the provTables bytes.
        /// </summary>
        ResultOfExportPBA ExportPBA(Configuration config, DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler handler, byte[] provTables);

        SpellCheckResult SpellCheck(IBLDocument doc, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler handler);

        /// <summary>
        /// This second overload checks a Configuration instead of a document and also takes the
        /// application option list.
        /// </summary>
        SpellCheckResult SpellCheck(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler handler, IList<String> appOptions);

        IBLDocument CloneDocument(IBLDocument srcDoc);

        void RunPrePackHandler(IBLDocument doc, PrepackData data, PACType pacType);

        ResetFieldResult ResetFieldByMVO(IField field, MVOEntry mvoEntry);

        /// <summary>
        /// Takes the same field and MVO entry as ResetFieldByMVO and returns the same result type.
        /// </summary>
        ResetFieldResult ResetField2DefaultByMVO(IField field, MVOEntry mvoEntry);

        /// <summary>
        /// The result type is written out in full, but with the BL.Compile.Interface.DataContract
        /// import it is the same ResetFieldResult the two methods above return.
        /// </summary>
        BL.Compile.Interface.DataContract.ResetFieldResult SetFieldValue(BL.Core.Interface.IField field, Object defValue);

        Boolean IsSupportedCPVersion(ProductFamily productFamily, String cpV);

        MVOEntry GetMVOEntryFromRadio(KeyValuePair<Radio, Codeplug> EMRadio);

        KeyValuePair<Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(KeyValuePair<Radio, Codeplug> selectEmRadio);

        KeyValuePair<Radio, Codeplug> GenerateDefaultEMRadioByMVO(SelectMVOArguments selectMVOArguments, ProductFamily productFamily);

        /// <summary>
        /// needAutoCorrect stays false unless the caller passes true; the radio arrives wrapped
        /// together with its mismatch options.
        /// </summary>
        IBLDocument GetBusinessModelOfConfigurationFromRadio(Configuration config, RadioWithMismatchOptions radioToLoad, bool needAutoCorrect = false);

        IBLDocument GetDocumentForOnlyRadioNode(KeyValuePair<Radio, Codeplug> radio, ProductFamily _ProductFamily, IList<String> appOptions);

        /// <summary>
        /// GetDocumentForOnlyRadioNode returns a document, whereas this method loads the radio into
        /// a document the caller already holds.
        /// </summary>
        void LoadRadioIntoDocument(IBLDocument doc, KeyValuePair<Radio, Codeplug> emRadio, IList<String> appOptions);

        List<HOption> GetRadioOptionsWithPCI(KeyValuePair<Radio, Codeplug> EMRadio);

        IList<BLVersion> GetSupportedVersions(ProductFamily productFamily);

        IList<String> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region);

        IList<String> GetModelNumberList(ProductFamily productFamily, BLVersion version, String productIdentifier, RegionName region);

        OptionsCollection GetAvailableOptionsCollection(ProductFamily productFamily, BLVersion version, String modelNumber, RegionName region, DeviceInfo devInfo);

        OptionsCollection GetOptionsCollection(ProductFamily productFamily, String serializedOptions);

        void SetApplicationLicenses(IList<String> appLicensesID);

        List<RadioFeatureSet> CaculateMismatch(OptionMismatchCheckArg arg, PACType pacType);

        List<Int32> GetConfigurationOptions(IBLDocument doc);

        List<Int32> CalculateConfigurationOptions(IBLDocument doc);

        SyncData GetSyncDataOfConfiguration(Configuration config, ProductFamily productFamily);

        List<string> RetrieveMandantorySets(PACType pacType);

        bool DoesntSupportDirectlyModifyPba(ProductFamily _productFamily, String Version);

        Package AnalysisPackageInfo(PackageFileInfo pkgFile, PACType pacType, PackageType pkgType);

        /// <summary>
        /// One package file can yield a list of packages here, where AnalysisPackageInfo gives a
        /// single Package.
        /// </summary>
        IList<Package> AnalysisListPackageInfo(PackageFileInfo pkgFile, PACType pacType, PackageType pkgType);

        /// <summary>
        /// The list overload pairs each Package with the PackageFileInfo it came from, so the
        /// caller can match results to files.
        /// </summary>
        IList<KeyValuePair<PackageFileInfo, Package>> AnalysisListPackageInfo(IList<PackageFileInfo> pkgFileLst, PACType pacType, PackageType pkgType);

        PCRKeyData LoadPCRKeysFromDocument(IBLDocument doc);

        /// <summary>
        /// Takes the same PCRKeyData type that LoadPCRKeysFromDocument returns, so keys can be
        /// read, changed and written back.
        /// </summary>
        void UpdatePCRKeysInDocument(IBLDocument doc, PCRKeyData keys);

        ResultOfUpgradeCPVersion UpgradeCPVersion(InputOfUpgradeCPVersion inputOfUpgradeVersion);

        MVOEntry GetMVOEntryFromDoc(IBLDocument doc);

        string GeneratePasswordHash(string password, PasswordStatus passwordStatus);

        /// <summary>
        /// emRadio may be left out, in which case it is null.
        /// </summary>
        string GeneratePasswordHashFromXpbaObjects(DeviceInfo deviceInfo, PbaObject pbaObj, Radio emRadio = null);

        Dictionary<string, string> ExtractFieldsFromPBA(DeviceInfo deviceInfo, PbaObject pbaObj, List<string> fields);

        bool VerifyPasswordHash(string inputPassword, string passwordHash);

        bool CheckWiFiSecurityType(DeviceInfo deviceInfo, PbaObject pbaObj);

        bool CheckAnalogChannelExistence(DeviceInfo deviceInfo, PbaObject pbaObj);

        bool CheckBluetoothSensorConfigured(DeviceInfo archiveInfoDeviceInfo, PbaObject archiveInfoPbaObject);

        bool CheckDigitalFeaturePurchased(DeviceInfo archiveInfoDeviceInfo, PbaObject archiveInfoPbaObject);

        string GetLastProgramSource(DeviceInfo deviceInfo, PbaObject pbaObj);

        bool ValidateMasterPassword(string inputPassword, DeviceInfo deviceInfo);

        /// <summary>
        /// Returns the image bytes and also hands back the PbaObject through the out parameter;
        /// runSpellCheck defaults to true.
        /// </summary>
        byte[] CompileDocAndDeviceInfoToXpba(IBLDocument doc, DeviceInfo deviceInfo, out PbaObject pbaObject, bool runSpellCheck = true);

        /// <summary>
        /// Needs only the document: no DeviceInfo is passed and no PbaObject comes back.
        /// </summary>
        byte[] CompileDocToXpbaForCps(IBLDocument sourceDoc);

        List<BLFieldValueElement> GenerateRASKeyValueElementList(IBLDocument doc);

        void FixupDocumentWithBLValue(IBLDocument doc, List<KeyValuePair<ObjectIdentifier, object>> blFieldValueList);

        DeviceInfo GenerateDeviceInfofromBLDocument(IBLDocument doc);

        void SyncBlDocPasswordToEmRadio(Radio emRadio, IBLDocument blDoc);

        void ValidatePasswordForImportRadio(Radio radio, String password);

        void ReplaceEmConfigGuid(Configuration configuration);

        void PackData(CpsCruncherData cruncherData, DeviceInfo deviceInfo);

        PbaObject CreateReferencePbaWithVoiceAnnouncement(DeviceInfo deviceInfo, List<String> vaFileList);

        List<KeyValuePair<string, byte[]>> GetVoiceannouncementFileContentKeyPairList(DeviceInfo deviceInfo, PbaObject pbaObject);

        FeaturesExchangeData GeneratePCRLicenseData(PbaObject targetPba, ProductFamily dbProductFamily, Radio radioData, DeviceInfo deviceInfo, List<CpsFeatureItem> featureNames);

        RadioUpgradeResult UpgradeRadio(KeyValuePair<DeviceInfo, PbaObject> sourceCodeplug, Package package);

        /// <summary>
        /// Takes the same source image pair and package as UpgradeRadio and returns the same result
        /// type.
        /// </summary>
        RadioUpgradeResult RecoverRadio(KeyValuePair<DeviceInfo, PbaObject> sourceCodeplug, Package package);

        void ValidateLicenseAndFwForProgramingDevice(IList<RadioFeature> deviceLicenses, IList<RadioFeature> archiveLicenses, PCRDeviceInfo device);

        /// <summary>
        /// Takes one activated feature name instead of the two licence lists that the programming
        /// check compares.
        /// </summary>
        void ValidateLicenseAndFwForActivation(string activatedFeatureName, PCRDeviceInfo device);

        IList<string> GetIgnoredLicensesForValidation();
    }
}
