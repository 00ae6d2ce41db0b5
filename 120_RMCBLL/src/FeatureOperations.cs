/*
 * Acts as a facade that mostly forwards calls to shared objects. Compile integration handles PBA
 * import and export, spell check and field reset. Radio-data operations build documents and radio
 * records. The MVO provider supplies versions, models and options. The operation factory compiles,
 * edits and analyses packages. A few methods carry their own logic: password hashing and checks
 * through a common security helper, packing a compiled document with device info and RAS key
 * values into one encoded byte array, writing those values back into a document, and checking
 * digital and DPP license states against device firmware flags. Per-family work converts the
 * product family to a PAC type before asking the RF handler factory for a logic manager. The only
 * mutable instance state is the public derived-options accessor, which is filled lazily by the
 * ignored-licenses query.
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
using BL.Operations.Interfaces;
using BL.Operations.Utility;
using BL.RFHooks;
using BL.Utility;
using CommonUtility;
using Pritatro.Common.CombineTools;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.RadioSyncAlgorithm;
using Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler;
using Pritatro.Common.RadioSyncAlgorithm.Utilities;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.GenericModel;
using RMCBLL.Interfaces;
using TALVINOR.ModelTiering.Special;
using BL.Operations.PacSpecialLogic;
using BL.Operations.PacSpecialLogic.Service;
using TALVINOR.Operations.PacSpecialLogic.CFS;
using TALVINOR.RadioFeatures.Utility;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using DeviceProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;

namespace RMCBLL
{
    /// <summary>
    /// Besides the derived-options accessor, each instance holds only references taken from static
    /// members when it is built, so it keeps no per-call state between methods.
    /// </summary>
    internal class FeatureOperations : IFeatureOperations
    {
        /// <summary>
        /// see task [XCMP]RMC Layer should not hold the publicly visible variable instance of PCR classes.
        /// Do this until new derived option design is accepted.
        /// </summary>
        public IDerivedOptionsAccessor DerivedOptionsAccessorInstance;

        #region Field Definition
        /// <summary>
        /// Read once per instance from the static member. DoesntSupportDirectlyModifyPba and
        /// GetMVOEntryFromDoc call MVOProvider.SingleInstance directly instead of using this field.
        /// </summary>
        private readonly IMVOProvider mvoProvider = MVOProvider.SingleInstance;
        /// <summary>
        /// Read once per instance. GetMVOEntryFromRadio, GetRadioOptionsWithPCI and
        /// GetSyncDataOfConfiguration call RadioData_Operations.SingleInstance directly instead of
        /// using this field.
        /// </summary>
        private readonly IRadioData_Operations radioDataHandler = RadioData_Operations.SingleInstance;
        /// <summary>
        /// Used by most compile-related forwards. The XPBA check methods and GetLastProgramSource
        /// call CompileIntegration.SingleInstance directly instead.
        /// </summary>
        private readonly ICompileIntegration compileIntegration = CompileIntegration.SingleInstance;
        /// <summary>
        /// The only field assigned in the constructor. CloneDocument and
        /// GenerateDeviceInfofromBLDocument both go through it.
        /// </summary>
        private readonly IBLOperationInternalUtility _blOperationInternalUtility;
        /// <summary>
        /// Cast at each call site to ICompileOperation, IEditor or IPackageOperation. A cast throws
        /// InvalidCastException at that call if the factory object does not implement the
        /// interface.
        /// </summary>
        private readonly IOperations BLOperation = OperationFactory.Instance;
        #endregion Field Definition

        public FeatureOperations()
        {
            _blOperationInternalUtility = BLOperationInternalUtility.Instance();
        }

        #region ICompileIntegration

        /// <summary>
        /// Passes every argument through unchanged, including the defaults of 1 for
        /// rmcProductFamily and true for checkFieldExistence when the caller omits them.
        /// </summary>
        public ResultOfImportPBA ImportPBA(PbaObject pba, DeviceInfo deviceInfo, ImportParameter importPara, int rmcProductFamily = 1, bool checkFieldExistence = true)
        {
            return compileIntegration.ImportPBA(pba, deviceInfo, importPara, rmcProductFamily, checkFieldExistence);
        }

        public ResultOfImportPBA ImportPBAWithDocument(PbaObject pba, DeviceInfo deviceInfo, ImportParameter importPara)
        {
            return compileIntegration.ImportPBAWithDocument(pba, deviceInfo, importPara);
        }

        /// <summary>
        /// When EMRadio is omitted, it is default(KeyValuePair&lt;Radio, Codeplug&gt;), and its Key
        /// and Value are the defaults of their types.
        /// </summary>
        public Configuration CreateConfigurationColumn(IBLDocument UnpackedDoc, DocChangedLog changedLog, ProductFamily productFamily, KeyValuePair<Radio, Codeplug> EMRadio = new KeyValuePair<Radio, Codeplug>())
        {
            return compileIntegration.CreateConfigurationColumn(UnpackedDoc, changedLog, productFamily, EMRadio);
        }

        public ResultOfExportPBA ExportPBA(Configuration config, DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler handler, byte[] provTables)
        {
            return compileIntegration.ExportPBA(config, deviceInfo, EMRadioOnServer, handler, provTables);
        }

        public SpellCheckResult SpellCheck(IBLDocument doc, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler handler)
        {
            return compileIntegration.SpellCheck(doc, EMRadioOnServer, handler);
        }

        /// <summary>
        /// Unlike the document overload, this one checks a Configuration and also takes the
        /// application option list.
        /// </summary>
        public SpellCheckResult SpellCheck(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler handler, IList<String> appOptions)
        {
            return compileIntegration.SpellCheck(config, EMRadioOnServer, handler, appOptions);
        }

        /// <summary>
        /// Cloning goes through the internal utility, not through compile integration.
        /// </summary>
        public IBLDocument CloneDocument(IBLDocument srcDoc)
        {
            return _blOperationInternalUtility.CloneDocument(srcDoc);
        }

        public void RunPrePackHandler(IBLDocument doc, PrepackData data, PACType pacType)
        {
            compileIntegration.RunPrePackHandler(doc, data, pacType);
        }


        public ResetFieldResult ResetFieldByMVO(IField field, MVOEntry mvoEntry)
        {
            return compileIntegration.ResetFieldByMVO(field, mvoEntry);
        }
        public ResetFieldResult ResetField2DefaultByMVO(IField field, MVOEntry mvoEntry)
        {
            return compileIntegration.ResetFieldByMVO(field, mvoEntry);
        }


        /// <summary>
        /// Takes the new value as object and returns the same result type as the reset methods, so
        /// callers can handle both outcomes alike.
        /// </summary>
        public BL.Compile.Interface.DataContract.ResetFieldResult SetFieldValue(BL.Core.Interface.IField field, Object defValue)
        {
            return compileIntegration.SetFieldValue(field, defValue);
        }


        public Boolean IsSupportedCPVersion(ProductFamily productFamily, String cpV)
        {
            return compileIntegration.IsSupportedCPVersion(productFamily, cpV);
        }
        #endregion ICompileIntegration
        #region IRadioData_Operations

        /// <summary>
        /// Keeps only the MvoEntry part of the radio lookup. GetRadioOptionsWithPCI makes the same
        /// call and returns that entry's Options, so each call repeats the lookup.
        /// </summary>
        public MVOEntry GetMVOEntryFromRadio(KeyValuePair<Radio, Codeplug> EMRadio)
        {
            return RadioData_Operations.SingleInstance.GetMVOEntryFromRadio(EMRadio).MvoEntry;
        }

        public KeyValuePair<Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(KeyValuePair<Radio, Codeplug> selectEmRadio)
        {
            return radioDataHandler.GenerateNewEMRadioByAnotherRadio(selectEmRadio);
        }

        public KeyValuePair<Radio, Codeplug> GenerateDefaultEMRadioByMVO(SelectMVOArguments selectMVOArguments, ProductFamily productFamily)
        {
            return radioDataHandler.GenerateDefaultEMRadioByMVO(selectMVOArguments, productFamily);
        }

        /// <summary>
        /// Forwards to GetFullDocument_FromDBNodeAndRadio, which builds the document from both the
        /// configuration and the radio to load. needAutoCorrect is false unless the caller asks for
        /// it.
        /// </summary>
        public IBLDocument GetBusinessModelOfConfigurationFromRadio(Configuration config, RadioWithMismatchOptions radioToLoad, bool needAutoCorrect = false)
        {
            return radioDataHandler.GetFullDocument_FromDBNodeAndRadio(config, radioToLoad, needAutoCorrect);
        }

        public IBLDocument GetDocumentForOnlyRadioNode(KeyValuePair<Radio, Codeplug> radio, ProductFamily _ProductFamily, IList<String> appOptions)
        {
            return radioDataHandler.GetDocumentForOnlyRadioNode(radio, _ProductFamily, appOptions);
        }

        public void LoadRadioIntoDocument(IBLDocument doc, KeyValuePair<Radio, Codeplug> emRadio, IList<String> appOptions)
        {
            radioDataHandler.LoadRadioIntoDocument(doc, emRadio, appOptions);
        }

        public List<HOption> GetRadioOptionsWithPCI(KeyValuePair<Radio, Codeplug> EMRadio)
        {
            return RadioData_Operations.SingleInstance.GetMVOEntryFromRadio(EMRadio).MvoEntry.Options;
        }
        #endregion IRadioData_Operations
        #region IMVOProvider
        /// <summary>
        /// The order of this list matters: DoesntSupportDirectlyModifyPba treats element 0 as the
        /// first supported version.
        /// </summary>
        public IList<BLVersion> GetSupportedVersions(ProductFamily productFamily)
        {
            return mvoProvider.GetSupportedVersions(productFamily);
        }


        public IList<String> GetProductIdentifierList(ProductFamily productFamily, BLVersion version,
            RegionName region)
        {
            return mvoProvider.GetProductIdentifierList(productFamily, version, region);
        }

        public IList<String> GetModelNumberList(ProductFamily productFamily, BLVersion version, String productIdentifier,
            RegionName region)
        {
            return mvoProvider.GetModelNumberList(productFamily, version, productIdentifier, region);
        }

        public OptionsCollection GetAvailableOptionsCollection(ProductFamily productFamily, BLVersion version,
            String modelNumber, RegionName region, DeviceInfo devInfo)
        {
            return mvoProvider.GetAvailableOptionsCollection(productFamily, version, modelNumber, region, devInfo);
        }

        public OptionsCollection GetOptionsCollection(ProductFamily productFamily, String serializedOptions)
        {
            return mvoProvider.GetOptionsCollection(productFamily, serializedOptions);
        }


        public void SetApplicationLicenses(IList<String> appLicensesID)
        {
            mvoProvider.SetApplicationLicenses(appLicensesID);
        }


        /// <summary>
        /// Returns a list of feature sets computed for the given argument and PAC type.
        /// </summary>
        public List<RadioFeatureSet> CaculateMismatch(OptionMismatchCheckArg arg, PACType pacType)
        {
            return mvoProvider.CaculateMismatch(arg, pacType);
        }

        public List<Int32> GetConfigurationOptions(IBLDocument doc)
        {
            return mvoProvider.GetConfigurationOptions(doc);
        }

        public List<Int32> CalculateConfigurationOptions(IBLDocument doc)
        {
            return mvoProvider.CalculateConfigurationOptions(doc);
        }
        #endregion IMVOProvider

        #region  IConstructorOperations
        public SyncData GetSyncDataOfConfiguration(Configuration config, ProductFamily productFamily)
        {
            return RadioData_Operations.SingleInstance.GetSyncDataOfConfiguration(config, productFamily);
        }

        /// <summary>
        /// Casts OperationFactory.Instance itself, not the BLOperation field, to
        /// IConstructorOperations.
        /// </summary>
        public List<string> RetrieveMandantorySets(PACType pacType)
        {
            return ((IConstructorOperations)OperationFactory.Instance).RetrieveMandantorySets(pacType);
        }

        /// <summary>
        /// Answers whether a version is older than the family's first supported version.
        /// </summary>
        public bool DoesntSupportDirectlyModifyPba(ProductFamily _productFamily, String Version)
        {
            // Only the CP family is compared. Every other family returns false without looking at
            // the version.
            if (_productFamily == ProductFamily.CP)
            {
                var firstSupportedVersion = MVOProvider.SingleInstance.GetSupportedVersions(_productFamily)[0];
                var currentVersion = new BLVersion(Version);
                // Equivalent to currentVersion < firstSupportedVersion. If element 0 is 2.0, a
                // Version of 1.5 returns true and 2.0 or 3.1 return false.
                return currentVersion >= firstSupportedVersion ? false : true;
            }

            return false;
        }
        #endregion IConstructorOperations
        #region IPackageOperations
        public Package AnalysisPackageInfo(PackageFileInfo pkgFile, PACType pacType, PackageType pkgType)
        {
            return ((IPackageOperation)BLOperation).AnalysisPackageInfo(pkgFile, pacType, pkgType);
        }

        /// <summary>
        /// Single-file overload that can yield several packages from one file.
        /// </summary>
        public IList<Package> AnalysisListPackageInfo(PackageFileInfo pkgFile, PACType pacType, PackageType pkgType)
        {
            return ((IPackageOperation)BLOperation).AnalysisListPackageInfo(pkgFile, pacType, pkgType);
        }

        /// <summary>
        /// Multi-file overload. Each returned pair keeps the input file next to the package
        /// analysed from it.
        /// </summary>
        public IList<KeyValuePair<PackageFileInfo, Package>> AnalysisListPackageInfo(IList<PackageFileInfo> pkgFileLst, PACType pacType, PackageType pkgType)
        {
            return ((IPackageOperation)BLOperation).AnalysisListPackageInfo(pkgFileLst, pacType, pkgType);
        }
        #endregion IPackageOperations
        #region IInternalOperation

        /// <summary>
        /// Reads key data through the static KeyUtil. UpdatePCRKeysInDocument writes such data
        /// back, so a caller can load, change and then update.
        /// </summary>
        public PCRKeyData LoadPCRKeysFromDocument(IBLDocument doc)
        {
            return KeyUtil.LoadKeysFromDocument(doc);
        }

        public void UpdatePCRKeysInDocument(IBLDocument doc, PCRKeyData keys)
        {
            KeyUtil.UpdateKeysInDocument(doc, keys);
        }

        public ResultOfUpgradeCPVersion UpgradeCPVersion(InputOfUpgradeCPVersion inputOfUpgradeVersion)
        {
            return radioDataHandler.UpgradeCPVersion(inputOfUpgradeVersion);
        }
        #endregion IInternalOperation
        #region  RFHookOperation

        public MVOEntry GetMVOEntryFromDoc(IBLDocument doc)
        {
            return MVOProvider.SingleInstance.GetMVOEntryFromBLDocument(doc);
        }

        /// <summary>
        /// Calculates the hash value of the password.
        /// </summary>
        /// <param name="password">the password to hash.</param>
        /// <param name="passwordStatus">password status that contains the salt and the algorithm used to hash the password.</param>
        /// <returns>the hash value of the password.</returns>
        public string GeneratePasswordHash(string password, PasswordStatus passwordStatus)
        {
            // Returns an empty string, never null, when nothing is hashed.
            string passwordHash = string.Empty;
            // Both a non-empty password and a status are required. If either is missing, the
            // result stays empty instead of throwing.
            if (!string.IsNullOrEmpty(password) && passwordStatus != null)
            {
                // The salt and algorithm id both come from the status, so the same password with
                // another status gives another hash.
                passwordHash = CommonSecurity.ComputeHash(password, passwordStatus.Salt, passwordStatus.AlgorithmID);
            }
            return passwordHash;
        }

        /// <summary>
        /// Calculates the hash of the password taken from the em radio or from the XPBA objects.
        /// </summary>
        /// <param name="deviceInfo">device info.</param>
        /// <param name="pbaObj">pba object.</param>
        /// <param name="emRadio">em radio object.</param>
        /// <returns>hashed password.</returns>
        public string GeneratePasswordHashFromXpbaObjects(DeviceInfo deviceInfo, PbaObject pbaObj, Radio emRadio = null)
        {
            // A given emRadio wins: its working codeplug password is used, and deviceInfo and
            // pbaObj are ignored. With no emRadio, both deviceInfo and pbaObj must be non-null to
            // extract a password.
            string password = null;
            if (emRadio != null)
                password = emRadio.WorkingCodeplug.CodeplugPassword;
            else if (deviceInfo != null && pbaObj != null)
                password = compileIntegration.ExtractPasswordFromXPBAObjects(deviceInfo, pbaObj);

            string passwordHash = string.Empty;
            // If no password was found or it is empty, the method returns an empty string.
            if (!string.IsNullOrEmpty(password))
            {
                // Unlike GeneratePasswordHash, this passes a null salt and the literal algorithm
                // id 1u instead of values from a PasswordStatus.
                passwordHash = CommonSecurity.ComputeHash(password, null, 1u);
            }
            return passwordHash;
        }

        /// <summary>
        /// Extracts the necessary fields from PBA.
        /// </summary>
        /// <param name="deviceInfo">device info.</param>
        /// <param name="pbaObj">pba object.</param>
        /// <param name="fields">necessary field list</param>
        /// <returns>the extracted field values.</returns>
        public Dictionary<string, string> ExtractFieldsFromPBA(DeviceInfo deviceInfo, PbaObject pbaObj, List<string> fields)
        {
            return compileIntegration.ExtractFieldsFromPBA(deviceInfo, pbaObj, fields);
        }

        public bool VerifyPasswordHash(string inputPassword, string passwordHash)
        {
            // Delegates the comparison of plain input against a stored hash to the common security
            // helper.
            return CommonSecurity.VerifyPasswordHash(inputPassword, passwordHash);
        }

        /// <summary>
        /// Reads the WiFi security type from the XPBA objects through compile integration.
        /// </summary>
        public bool CheckWiFiSecurityType(DeviceInfo deviceInfo, PbaObject pbaObj)
        {
            return CompileIntegration.SingleInstance.CheckWifiSecurityTypeInXPBAObjects(deviceInfo, pbaObj);
        }

        public bool CheckAnalogChannelExistence(DeviceInfo deviceInfo, PbaObject pbaObj)
        {
            return CompileIntegration.SingleInstance.CheckAnalogChannelExistenceInXPBAObjects(deviceInfo, pbaObj);
        }

        /// <summary>
        /// Checks the archive's device info and PBA, not a live device, for a configured Bluetooth
        /// sensor.
        /// </summary>
        public bool CheckBluetoothSensorConfigured(DeviceInfo archiveInfoDeviceInfo, PbaObject archiveInfoPbaObject)
        {
            return CompileIntegration.SingleInstance.CheckBluetoothSensorConfiguredInXPBAObjects(archiveInfoDeviceInfo, archiveInfoPbaObject);
        }
        public bool CheckDigitalFeaturePurchased(DeviceInfo archiveInfoDeviceInfo, PbaObject archiveInfoPbaObject)
        {
            return CompileIntegration.SingleInstance.CheckDigitalFeaturePurchasedInXPBAObjects(archiveInfoDeviceInfo, archiveInfoPbaObject);
        }

        public string GetLastProgramSource(DeviceInfo deviceInfo, PbaObject pbaObj)
        {
            return CompileIntegration.SingleInstance.GetLastProgramSource(deviceInfo, pbaObj);
        }

        public bool ValidateMasterPassword(string inputPassword, DeviceInfo deviceInfo)
        {
            bool passwordValidationResult = false;
            // Both the input and the device serial number must be non-empty, otherwise the result
            // is false. The serial number is passed to the check together with the input.
            if (!string.IsNullOrEmpty(inputPassword) && !string.IsNullOrEmpty(deviceInfo.SerialNumber))
            {
                passwordValidationResult = CommonSecurity.isHiddenPwd(inputPassword, deviceInfo.SerialNumber);
            }
            return passwordValidationResult;
        }
        #endregion RFHookOperation
        #region Operation

        private byte[] CompileDocToPba(IBLDocument doc, out PbaObject pbaObject, bool runSpellCheck = true)
        {
            // Compiles through the factory's compile operation. runSpellCheck defaults to true,
            // and the compiled object is handed back through the out parameter.
            pbaObject = ((BL.Operations.Interfaces.ICompileOperation)BLOperation).Compile(doc, runSpellCheck);
            // Only the serialized bytes are returned. The caller keeps the object through
            // pbaObject.
            return pbaObject.SerializeToBytes();
        }

        public byte[] CompileDocAndDeviceInfoToXpba(IBLDocument doc, DeviceInfo deviceInfo, out PbaObject pbaObject, bool runSpellCheck = true)
        {
            // Wraps the raw PBA bytes with the device info using CombineTool. The CPS path below
            // uses CombineToolEnh and adds extra values.
            return CombineTool.Encode(CompileDocToPba(doc, out pbaObject, runSpellCheck), deviceInfo);
        }

        public byte[] CompileDocToXpbaForCps(IBLDocument sourceDoc)
        {
            PbaObject archiveInfoPbaObject = null;
            try
            {
                // The CPS path exports through compile integration instead of the Compile call
                // used by CompileDocToPba.
                archiveInfoPbaObject = compileIntegration.ExportPBAForCPS(sourceDoc);
            }
            finally
            {
                // Runs whether or not the export throws, so the source document ends up in edit
                // mode either way. If the export throws, the exception still propagates after this
                // step.
                if (!sourceDoc.IsEditMode)
                {
                    ((IEditor)BLOperation).BeginEditDocument(sourceDoc);
                }
            }

            // Reached only after a successful export, since an exception skips everything past the
            // finally.
            byte[] pbaBytes = archiveInfoPbaObject.SerializeToBytes();
            // Device info is derived from the document first, then adjusted on the next step. The
            // order matters because the update works on this object.
            var deviceInfo = GenerateDeviceInfofromBLDocument(sourceDoc);
            //Trigger can update some fields from document to deviceInfo so fixup it.
            compileIntegration.UpdateField_FromDocToDeviceInfo(sourceDoc, deviceInfo, sourceDoc.ProductLine.Convert());
            // prepare dynamic fields
            var blValueStorage = new BLValueStorage();
            // RAS key values from the document ride along as dynamic fields so they can be
            // restored on the receiving side.
            blValueStorage.BLFieldValueElementList.AddRange(GenerateRASKeyValueElementList(sourceDoc));

            // A single entry keyed ObjectIdentifier.All. FixupDocumentWithBLValue looks for
            // exactly this key to read the storage back.
            var blFieldValues = new List<KeyValuePair<ObjectIdentifier, object>>()
            {
                new KeyValuePair<ObjectIdentifier, object>(ObjectIdentifier.All, blValueStorage)
            };
            // Packs the PBA bytes, the device info and the dynamic field values into one encoded
            // byte array.
            return CombineToolEnh.Encode(pbaBytes, deviceInfo, blFieldValues);
        }

        #region RAS4.1: Generate BLValue with key valuepair
        /// <summary>
        /// Collects RAS key field values with their full names, in record order. The result is an
        /// empty list when there is no Security record or no RASKeys record.
        /// </summary>
        public List<BLFieldValueElement> GenerateRASKeyValueElementList(IBLDocument doc)
        {
            var elementList = new List<BLFieldValueElement>();
            // Only the first top-level Security record is searched; any later ones are ignored.
            var securitySet = doc.Root.GetRecSetOfTopLevel("Security");
            if (securitySet.TotalNum > 0)
            {
                var RASKeysSet = securitySet[0].GetRecSetFromSelf("RASKeys");
                if (RASKeysSet.TotalNum > 0)
                {
                    foreach (var record in RASKeysSet)
                    {
                        // A record without the RASDATA_RASKEY field is skipped. For example, three
                        // RASKeys records where one lacks the field give two elements.
                        var field = record.GetField("RASDATA_RASKEY");
                        if (field != null)
                        {
                            elementList.Add(new BLFieldValueElement
                            {
                                FullName = field.FullName,
                                FieldValue = field.GetFieldValue()
                            });
                        }
                    }
                }
            }

            return elementList;
        }
        #endregion RAS4.1: Generate BLValue with key valuepair

        public void FixupDocumentWithBLValue(IBLDocument doc, List<KeyValuePair<ObjectIdentifier, object>> blFieldValueList)
        {
            // First throws InvalidOperationException if no pair has the All key. If the value is
            // not a BLValueStorage, the as-cast gives null and the document is left unchanged.
            var allBLRelatedValue = blFieldValueList.First(pair => pair.Key == ObjectIdentifier.All).Value as BLValueStorage;
            if (allBLRelatedValue != null)
                foreach (var blFieldValueElement in allBLRelatedValue.BLFieldValueElementList)
                {
                    // Each value is found again by its full name from the root. A name with no
                    // matching field is skipped silently, so values can be applied only in part to
                    // a document of another structure.
                    var field = doc.Root.GetField(blFieldValueElement.FullName);
                    if (field != null)
                    {
                        field.SetFieldValue(blFieldValueElement.FieldValue);
                    }
                }
        }

        public DeviceInfo GenerateDeviceInfofromBLDocument(IBLDocument doc)
        {
            return _blOperationInternalUtility.GenerateDeviceInfofromBLDocument(doc);
        }

        /// <summary>
        /// Copies the document's password into the em radio's working codeplug through the family's
        /// logic manager, with OperationType.Writing and a null last argument.
        /// </summary>
        public void SyncBlDocPasswordToEmRadio(Radio emRadio, IBLDocument blDoc)
        {
            var productFamily = blDoc.ProductLine;
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(productFamily.Convert())
                    .PopulatePassword2CodeplugColumn(blDoc, OperationType.Writing, new KeyValuePair<Radio, Codeplug>(emRadio, emRadio.WorkingCodeplug), null);
        }
        public void ValidatePasswordForImportRadio(Radio radio, String password)
        {
            // Casts the radio's stored family value to the DB ProductFamily, then converts it to a
            // PAC type to pick the logic manager.
            var productFamily = (ProductFamily)radio.ProductFamily.Value;
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(productFamily.Convert())
                .ValidatePassword(password, radio, OperationType.Writing);
        }

        #endregion Operation

        #region 3072737: [CPS][MDV2][PCP]Unexpected disabled features in CPS

        /// <summary>
        /// Assume "configuration" is a valid configuration instance.
        /// </summary>
        /// <param name="configuration">The configuration whose hashcode need to be rebuilt.</param>
        public void ReplaceEmConfigGuid(Configuration configuration)
        {
            // Replaces GUIDs in the configuration's DB node and returns a map from old to new
            // values. That map is needed by the loop that follows.
            var oldMappedNewDict = new ReplaceGuidHandler().ReplaceGuid(configuration.DBNode);

            //Now, EM DBNode has been post handled, 
            //the guid for each gnode / each node / each paragraph should be identical to each other.

            foreach (var rt in configuration.ConfigurationExt.SyncRecords.Values)
            {
                // Sync records are rewritten with the old-to-new map so they match the renamed DB
                // node. Each record gets its own new empty dictionary.
                SyncCopyUtils.ReplaceIterative(rt, oldMappedNewDict, new Dictionary<string, object>());
            }
        }

        #endregion

        #region Package Data
        public void PackData(CpsCruncherData cruncherData, DeviceInfo deviceInfo)
        {
            var packData = new PackData();
            // A new PackData is built for each call, and nothing is returned to the caller.
            packData.Execute(cruncherData, deviceInfo);
        }
        #endregion

        #region( DT3.0 VoiceAnnouncement)
        public PbaObject CreateReferencePbaWithVoiceAnnouncement(DeviceInfo deviceInfo, List<String> vaFileList)
        {
            // Converts the device's family to the DB family, then to a PAC type. The same chain is
            // used by the voice-announcement read and by the upgrade and recovery methods.
            var dbProductFamily = ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family);
            var pacType = ProductFamilyConverter.Instance.ToPacType(dbProductFamily);
            return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).CreateReferencePbaWithVoiceAnnouncement(vaFileList);
        }

        public List<KeyValuePair<string, byte[]>> GetVoiceannouncementFileContentKeyPairList(DeviceInfo deviceInfo, PbaObject pbaObject)
        {
            var dbProductFamily = ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family);
            var pacType = ProductFamilyConverter.Instance.ToPacType(dbProductFamily);
            return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).GetVoiceannouncementFileContentKeyPairList(pbaObject);
        }
        #endregion

        #region( DT3.0 subscriber features management )
        public FeaturesExchangeData GeneratePCRLicenseData(PbaObject targetPba, ProductFamily dbProductFamily, Radio radioData, DeviceInfo deviceInfo, List<CpsFeatureItem> featureNames)
        {
            // The PAC type is fixed to PCR whatever dbProductFamily holds. dbProductFamily is only
            // passed on to the logic.
            PACType pacType = PACType.PCR;
            IPacSpecialLogic logic = PacSpecialLogicFactory.GetPacSpecialLogic(pacType);
            return logic.CPSFill_CFSFeatureExchangeData(targetPba, dbProductFamily, radioData, deviceInfo, featureNames);
        }
        #endregion // DT3.0 subscriber features management

        #region( DT3.0 radio upgradation )
        public RadioUpgradeResult UpgradeRadio(KeyValuePair<DeviceInfo, PbaObject> sourceCodeplug, Package package)
        {
            var dbProductFamily = ProductFamilyConverter.FromCCCProductFamily(sourceCodeplug.Key.Family);
            var pacType = ProductFamilyConverter.Instance.ToPacType(dbProductFamily);
            // The device info and PBA come from the pair's Key and Value, and the pair's device
            // family also selects the logic manager.
            return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).UpgradeRadio(sourceCodeplug.Key, sourceCodeplug.Value, package);
        }

        public RadioUpgradeResult RecoverRadio(KeyValuePair<DeviceInfo, PbaObject> sourceCodeplug, Package package)
        {
            var dbProductFamily = ProductFamilyConverter.FromCCCProductFamily(sourceCodeplug.Key.Family);
            var pacType = ProductFamilyConverter.Instance.ToPacType(dbProductFamily);
            return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).RecoverRadio(sourceCodeplug.Key, sourceCodeplug.Value, package);
        }

        /// <summary>
        /// Checks arguments in a fixed order: device licenses, archive licenses, then device. For
        /// example, a null device together with empty device licenses reports deviceLicenses.
        /// </summary>
        public void ValidateLicenseAndFwForProgramingDevice(IList<RadioFeature> deviceLicenses,
            IList<RadioFeature> archiveLicenses, PCRDeviceInfo device)
        {
            // DT3.0 (Task 2.1.6f) validate feature license and FW
            if (deviceLicenses.IsAny() == false)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.InvalidParameterValue, "deviceLicenses");
            }
            if (archiveLicenses.IsAny() == false)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.InvalidParameterValue, "archiveLicenses");
            }
            if (device == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.InvalidParameterValue, "device");
            }

            // validate feature license and FW
            if (device.Family == DeviceProductFamily.CP
                || device.ModelNumber.IsTahitiPlus()
                || device.ModelNumber.IsAnalogNile())
            {
                ValidateDigitalLicenseAndFwForProgramingDevice(deviceLicenses, archiveLicenses, device);
            }

            if (device.Family == DeviceProductFamily.DP)
            {
                ValidateDppLicenseAndFwForProgramingDevice(deviceLicenses, archiveLicenses, device);
            }
        }

        /// <summary>
        /// Compares the digital-operation license in the device and in the archive with the
        /// device's DSP firmware flag, and throws on the first inconsistency.
        /// </summary>
        private static void ValidateDigitalLicenseAndFwForProgramingDevice(IList<RadioFeature> deviceLicenses,
            IList<RadioFeature> archiveLicenses, PCRDeviceInfo device)
        {
            // A license counts only when its status is ENABLED or FREE_TRIAL. The same feature
            // with any other status counts as absent.
            var existLicenseInDevice = deviceLicenses.Any(
                    r => (r.FeatureName == (UInt16)PCR_CFSFeatureCode.DIGITAL_OPERATION 
                    //UVF-968: Check the license status
                    && (r.CurrentStatus == (UInt16)PCR_LicenseState.ENABLED || r.CurrentStatus == (UInt16)PCR_LicenseState.FREE_TRIAL)));

            var existLicenseInArchive = archiveLicenses.Any(
                   r => (r.FeatureName == (UInt16)PCR_CFSFeatureCode.DIGITAL_OPERATION
                   //UVF-968: Check the license status
                   && (r.CurrentStatus == (UInt16)PCR_LicenseState.ENABLED || r.CurrentStatus == (UInt16)PCR_LicenseState.FREE_TRIAL)));

            var existFWInDevice = device.IsDSPEnabled;

            // If the device holds the license, it throws only when the firmware is off and the
            // archive also holds the license. The same case with no archive license passes.
            if (existLicenseInDevice)
            {
                if (!existFWInDevice && existLicenseInArchive)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "The {0} is {1}; the {2} is {3}.",
                        "digitalFwInDevice", existFWInDevice, "digitalLicenseInArchive", existLicenseInArchive);
                    throw new Cps2Exception(PcrCps2ErrorCodes.DigitalLicenseAndFWMismatch, message);
                }
            }
            else
            {
                // If the device lacks the license, firmware that is on fails first, whatever the
                // archive holds. With the firmware off, an archive license still fails.
                if (existFWInDevice)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "The {0} is {1}.",
                        "digitalFwInDevice", existFWInDevice);
                    throw new Cps2Exception(PcrCps2ErrorCodes.DigitalFWExistLicenseNotExist, message);
                }

                if (existLicenseInArchive)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "The {0} is {1}.",
                        "digitalLicenseInArchive", existLicenseInArchive);
                    throw new Cps2Exception(PcrCps2ErrorCodes.DigitalLicenseExistFWNotExist, message);
                }
            }
        }

        /// <summary>
        /// Same decision table as the digital check. Either a DTP or a SECOND_KEY license counts,
        /// and the firmware flag is IsDTPEnabled.
        /// </summary>
        private static void ValidateDppLicenseAndFwForProgramingDevice(IList<RadioFeature> deviceLicenses,
            IList<RadioFeature> archiveLicenses, PCRDeviceInfo device)
        {
            var existLicenseInDevice = deviceLicenses.Any(
                    r => (r.FeatureName == (UInt16)PCR_CFSFeatureCode.DTP 
                    || r.FeatureName == (UInt16)PCR_CFSFeatureCode.SECOND_KEY) 
                    //UVF-968: Check the license status
                    && (r.CurrentStatus == (UInt16)PCR_LicenseState.ENABLED || r.CurrentStatus == (UInt16)PCR_LicenseState.FREE_TRIAL));

            var existLicenseInArchive = archiveLicenses.Any(
                   r => (r.FeatureName == (UInt16)PCR_CFSFeatureCode.DTP
                   || r.FeatureName == (UInt16)PCR_CFSFeatureCode.SECOND_KEY)
                   //UVF-968: Check the license status
                   && (r.CurrentStatus == (UInt16)PCR_LicenseState.ENABLED || r.CurrentStatus == (UInt16)PCR_LicenseState.FREE_TRIAL));

            var existFWInDevice = device.IsDTPEnabled;

            // For example, a device DTP license with IsDTPEnabled false and a SECOND_KEY license
            // in the archive throws a mismatch.
            if (existLicenseInDevice)
            {
                if (!existFWInDevice && existLicenseInArchive)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "The {0} is {1}; the {2} is {3}.",
                        "dppFwInDevice", existFWInDevice, "dppOrDaLicenseInArchive", existLicenseInArchive);
                    throw new Cps2Exception(PcrCps2ErrorCodes.DPPLicenseAndFWMismatch, message);
                }
            }
            else
            {
                // Without a device license, IsDTPEnabled true fails before the archive is
                // examined.
                if (existFWInDevice)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "The {0} is {1}.",
                        "dppFwInDevice", existFWInDevice);
                    throw new Cps2Exception(PcrCps2ErrorCodes.DPPFWExistLicenseNotExist, message);
                }

                if (existLicenseInArchive)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "The {0} is {1}.",
                        "dppOrDaLicenseInArchive", existLicenseInArchive);
                    throw new Cps2Exception(PcrCps2ErrorCodes.DPPLicenseExistFWNotExist, message);
                }
            }
        }

        /// <summary>
        /// Only the device is null-checked here. The feature name goes to the validators as given.
        /// </summary>
        public void ValidateLicenseAndFwForActivation(string activatedFeatureName, PCRDeviceInfo device)
        {
            if (device == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.InvalidParameterValue, "device");
            }

            // validate feature license and FW
            if (device.Family == DeviceProductFamily.CP
                || device.ModelNumber.IsTahitiPlus()
                || device.ModelNumber.IsAnalogNile())
            {
                ValidateDigitalLicenseAndFwForActivation(activatedFeatureName, device);
            }

            if (device.Family == DeviceProductFamily.DP)
            {
                ValidateDppOrDigitalAudioLicenseAndFwForActivation(activatedFeatureName, device);
            }
        }

        /// <summary>
        /// Throws only when the activated name matches DIGITAL_OPERATION and DSP firmware is off.
        /// Every other combination passes.
        /// </summary>
        private static void ValidateDigitalLicenseAndFwForActivation(string activatedFeatureName, PCRDeviceInfo device)
        {
            var existLicenseInFeatureExchangeData
                = RadioLicensesUtility.IsLicenseNameMatchedWithFeatureCode(activatedFeatureName, PCR_CFSFeatureCode.DIGITAL_OPERATION);

            var existFWInDevice = device.IsDSPEnabled;

            if (existLicenseInFeatureExchangeData && !existFWInDevice)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "{0}: {1}; {2}: {3}",
                    "digitalLicenseInDevice", existLicenseInFeatureExchangeData, "digitalFwInDevice", existFWInDevice);
                throw new Cps2Exception(PcrCps2ErrorCodes.DigitalLicenseAndFWMismatchForActivation, message);
            }
        }

        /// <summary>
        /// Throws when the activated name matches DTP or SECOND_KEY while DTP firmware is off.
        /// </summary>
        private static void ValidateDppOrDigitalAudioLicenseAndFwForActivation(string activatedFeatureName, PCRDeviceInfo device)
        {
            var existDtpLicenseInFeatureExchangeData
                = RadioLicensesUtility.IsLicenseNameMatchedWithFeatureCode(activatedFeatureName, PCR_CFSFeatureCode.DTP);
            var existLicenseInFeatureExchangeData
                = RadioLicensesUtility.IsLicenseNameMatchedWithFeatureCode(activatedFeatureName, PCR_CFSFeatureCode.SECOND_KEY);

            var existFWInDevice = device.IsDTPEnabled;

            if ((existDtpLicenseInFeatureExchangeData || existLicenseInFeatureExchangeData) && !existFWInDevice)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "{0}: {1}; {2}: {3}",
                    "dppLicenseInDevice", existDtpLicenseInFeatureExchangeData, "dppFwInDevice", existFWInDevice);
                throw new Cps2Exception(PcrCps2ErrorCodes.DPPLicenseAndFWMismatchForActivation, message);
            }
        }

        /// <summary>
        /// The enum member's name, computed once per type and interned, and used as the master
        /// field name for derived options.
        /// </summary>
        private static readonly string s_cfsSmaPeriod = string.Intern(PCR_CFSFeatureCode.FAFB_SUXH_ABRS_SMA_RENEWAL_PERIOD.ToString());

        /// <summary>
        /// Returns the license names to skip during validation: the enabled derived options of the
        /// SMA renewal period field plus that field itself.
        /// </summary>
        public IList<string> GetIgnoredLicensesForValidation()
        {
            // Fills the public accessor on first use if no caller has set it. A value that is
            // already set is kept.
            if (DerivedOptionsAccessorInstance == null)
            {
                DerivedOptionsAccessorInstance = DerivedOptionsAccessor.Instance;
            }
            var retVal = new List<string>();
            var cfsSmaPeriodName = s_cfsSmaPeriod;
            var enabledDerivedOptions = DerivedOptionsAccessorInstance
                                                .GetDerivedOptionsEnabledValuesForMasterField(cfsSmaPeriodName);
            // When the accessor returns null, the result is an empty list. Otherwise the option
            // keys come first and the master name is added last: keys A and B give A, B, then the
            // period name.
            if (enabledDerivedOptions != null)
            {
                retVal = enabledDerivedOptions.Keys.ToList();
                retVal.Add(cfsSmaPeriodName);
            }
            return retVal;
        }
        #endregion( DT3.0 radio upgradation )
    }
}
