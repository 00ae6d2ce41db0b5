using BL.Operations.Interface;
using BL.Operations.PacSpecialLogic.Service;
using BL.Operations.Utility;
using BL.RFHooksInterfaces;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.RadioSyncAlgorithm;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Utility;
using BL.Core.Service;
using BL.Compile.Interface.DataContract;
using Pritatro.Common.CustomException;
using BL.Compile.Service;
using BL.Compile.Interface.Parameters;
using System.Globalization;
using BL.Constructor.Interface;
using BL.Constructor.Interface.Object;
using BL.RFHooks;
using BL.Operations.Interfaces;
using TALVINOR.RadioFeatures.Consts;

namespace BL.Operations
{
	/// <summary>
	/// provide service for Editor
	/// </summary>
	public class CompileIntegration : ICompileIntegration
    {
        private readonly IRadioData_Operations _radioDataHandler;
        private readonly IBLOperationInternalUtility _blOperationInternalUtility;

        #region singleton

        /// <summary>
        /// singleton instance
        /// </summary>
        public static ICompileIntegration SingleInstance { get; } = new CompileIntegration();

        /// <summary>
        /// prevent default constructor
        /// </summary>
        private CompileIntegration()
        {
            // The singleton takes its collaborators from their own shared instances. The public
            // constructor below accepts them from outside instead.
            _radioDataHandler = RadioData_Operations.SingleInstance;
            _blOperationInternalUtility = BLOperationInternalUtility.Instance();
        }

        #endregion
        /// <summary>
        /// Takes both collaborators from the caller. Lets the class run with other implementations
        /// of these interfaces than the shared singletons.
        /// </summary>
        public CompileIntegration(IBLOperationInternalUtility blOperationInternalUtility, IRadioData_Operations radioDataHandler)
        {
            _radioDataHandler = radioDataHandler;
            _blOperationInternalUtility = blOperationInternalUtility;
        }
        /// <summary>
        /// handle import pba
        /// </summary>
        /// <param name="pba"></param>
        /// <param name="deviceInfo"></param>
        /// <param name="importPara"></param>
        /// <returns></returns>
        public ResultOfImportPBA ImportPBA(PbaObject pba, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, ImportParameter importPara, int rmcProductFamily = (int)RMCPickableProductFamily.PMCPE, bool checkFieldExistence = true)
        {
            try
            {
                // The same rmcProductFamily goes to ParsePBA and to the family conversion below.
                // The document and the codeplug version update therefore use the same product
                // family.
                ResultOfImportPBA core_import_pba_result =
                    ParsePBA(pba, deviceInfo, null, OperationType.OP_IMPORT, importPara, rmcProductFamily, checkFieldExistence);
                // Maps the device's family plus the RMC pick, PMCPE by default, to the server-side
                // ProductFamily. That family selects the logic manager that updates the codeplug
                // version.
                ProductFamily importProductFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, rmcProductFamily);
                RFHandlerFactory.Instance().GetCMDBLLLogicManager(importProductFamily.Convert()).UpdateCodeplugVersion(
                    core_import_pba_result.EMRadio.Key, core_import_pba_result.EMRadio.Value, deviceInfo);
                // The unpacked document is disposed before the result is returned. Callers of
                // ImportPBA get a result whose UnpackedDoc is already disposed and should use only
                // EMRadio, ConfigColumn and HasInvalidFields.
                core_import_pba_result.UnpackedDoc.Dispose();
                return core_import_pba_result;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // A CommonException is rethrown unchanged so its error code survives. Any other
                // exception becomes OPERATINGS_IMPORT_PBA_FAIL below.
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.OPERATINGS_IMPORT_PBA_FAIL, ex);
            }
        }

        /// <summary>
        /// Same import path as ImportPBA, but fixed to PMCPE with field-existence checks on. The
        /// unpacked document is not disposed here, so it stays with the caller through the returned
        /// result.
        /// </summary>
        public ResultOfImportPBA ImportPBAWithDocument(PbaObject pba, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, ImportParameter importPara)
        {
            try
            {
                ResultOfImportPBA core_import_pba_result =
                    ParsePBA(pba, deviceInfo, null, OperationType.OP_IMPORT, importPara);
                // Uses PMCPE, the same default ParsePBA used above, so both steps agree on the
                // family.
                ProductFamily importProductFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);
                RFHandlerFactory.Instance().GetCMDBLLLogicManager(importProductFamily.Convert()).UpdateCodeplugVersion(
                    core_import_pba_result.EMRadio.Key, core_import_pba_result.EMRadio.Value, deviceInfo);
                return core_import_pba_result;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.OPERATINGS_IMPORT_PBA_FAIL, ex);
            }
        }
        /// <summary>
        /// handle export pba
        /// </summary>
        /// <param name="config"></param>
        /// <param name="deviceInfo"></param>
        /// <param name="EMRadioOnServer"></param>
        /// <param name="prepackHandler"></param>
        /// <param name="provTables"></param>
        /// <returns></returns>
        public ResultOfExportPBA ExportPBA(Configuration config, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, byte[] provTables)
        {
            try
            {
                // Precondition: the configuration's DB node needs at least one child, and its
                // first child's family must not be Undefined. Otherwise the export stops with an
                // ArgumentException, which is wrapped as Operation_ExportPBA_Error.
                if (config.DBNode.ChildNodesList[0].ProductFamily == (int)ProductFamily.Undefined)
                {
                    throw new ArgumentException("invalid product family");
                }
                // Set by PackPBA to whether the document had invalid nodes before compiling.
                // Reported as HasInvalidFields.
                bool invalidNode = false;
                KeyValuePair<Pritatro.Common.Communication.Pba.PbaObject, IBLDocument> pba_doc_pair = PackPBA(config, EMRadioOnServer, prepackHandler, ref invalidNode, provTables);
                IBLDocument blDoc = pba_doc_pair.Value;
                // The pack type comes from the packed document's ProductLine.
                // GenerateBLDocumentFromDBNode set that ProductLine from the radio entity, not
                // from the config.
                PACType pacType = blDoc.ProductLine.Convert();
                // Writes document values back into the caller's deviceInfo object, so the caller
                // sees the change after this returns.
                UpdateField_FromDocToDeviceInfo(blDoc, deviceInfo, pacType);
                ProcessLanguagePacksForExport(pba_doc_pair.Key, EMRadioOnServer.Value, pacType);
                ProcessBluetoothSensorFilesForExport(pba_doc_pair.Key, EMRadioOnServer.Value, pacType);
                // Unlike WriteRadio, the compiled document is not returned here. Only the image
                // and the invalid-field flag are.
                return new ResultOfExportPBA()
                {
                    PbaObject = pba_doc_pair.Key,
                    HasInvalidFields = invalidNode
                };
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_ExportPBA_Error, ex);
            }
        }

        /// <summary>
        /// Packs a document that is already built: no DB-node build, no passwords, no prepack
        /// handler. Then adds packages and the welcome bitmap straight from the document.
        /// </summary>
        public Pritatro.Common.Communication.Pba.PbaObject ExportPBAForCPS(IBLDocument sourceDoc)
        {
            try
            {
                // Begins editing sourceDoc itself and compiles it. The pair's Value is the same
                // instance as sourceDoc.
                KeyValuePair<PbaObject, IBLDocument> pba_doc_pair = PackPBAForCPS(sourceDoc);
                PbaObject pba = pba_doc_pair.Key;
                IBLDocument blDoc = pba_doc_pair.Value;
                PACType pacType = blDoc.ProductLine.Convert();
                // The language, VA and TTS packages and the welcome bitmap are added to the
                // compiled image after compiling, by the manager for the document's product line.
                CMDBLLLogicManager pacHandler = RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType);
                pacHandler.SetLanguagePackages(pba, blDoc, false, null);
                pacHandler.SetVAPackages(pba, blDoc, false, null);
                pacHandler.SetTTSPackages(pba, blDoc, false, null);
                pacHandler.SetWelcomeBitmap(pba, blDoc);
                return pba;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_ExportPBA_Error, ex);
            }
        }

        /// <summary>
        /// wrap compile service to read radio with the specified pba
        /// </summary>
        /// <param name="pba"></param>
        /// <param name="deviceInfo"></param>
        /// <param name="EMRadioOnServer"></param>
        /// <param name="importParameter"></param>
        /// <returns></returns>
        public ResultOfImportPBA ReadRadio(PbaObject pba, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug>? EMRadioOnServer, ImportParameter importParameter)
        {
            try
            {
                // Only when a server-side entity is given and its radio is an APXRadio is the
                // password taken from the entity. It overwrites any Password the caller put in
                // importParameter.
                if (EMRadioOnServer.HasValue)
                {
                    if (EMRadioOnServer.Value.Key is APXRadio)
                    {
                        // This changes the caller's importParameter object. ParsePBA later checks
                        // this password against the image when IsPasswordRequired is set.
                        importParameter.Password = (EMRadioOnServer.Value.Key as APXRadio).ReadPassword;
                    }
                }  
                // OP_READ skips the import-only DB column step in ParsePBA. The EMRadio built
                // there is matched against EMRadioOnServer.
                return ParsePBA(pba, deviceInfo, EMRadioOnServer, OperationType.OP_READ, importParameter);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_ReadRadio_Error, ex);
            }
        }
        /// <summary>
        /// wrap compile to get pba
        /// </summary>
        /// <param name="config"></param>
        /// <param name="deviceInfo"></param>
        /// <param name="EMRadioOnServer"></param>
        /// <param name="prepackHandler"></param>
        /// <param name="provTables"></param>
        /// <returns></returns>
        public ResultOfExportPBA WriteRadio(Configuration config, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, byte[] provTables)
        {
            // Reads ProductFamily.Value directly, so the radio entity must carry a family. This
            // line runs outside the try, so a failure here is not wrapped.
            ProductFamily productFamily = (ProductFamily)EMRadioOnServer.Key.ProductFamily.Value;
            // Families that need no packing may pass a null config. They get an empty PbaObject
            // and HasInvalidFields stays false.
            if (config == null && !_blOperationInternalUtility.RequirePBAPackProcess(productFamily))
            {
                return new ResultOfExportPBA()
                {
                    PbaObject = new PbaObject()
                };
            }

            // Builds the document with every app option enabled, then hands it to the document
            // overload, which does the packing and error wrapping.
            IBLDocument doc = GenerateBLDocumentFromDBNode(config, EMRadioOnServer, CommonConsts.AllAppOptions.ToList()).UpdatedDoc;

            return WriteRadio(doc, deviceInfo, EMRadioOnServer, prepackHandler, provTables);
        }

        public ResultOfExportPBA WriteRadio(IBLDocument document, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, byte[] provTables)
        {
            try
            {
                ProductFamily productFamily = (ProductFamily)EMRadioOnServer.Key.ProductFamily.Value;
                // The same short-cut as the config overload, for callers that already hold a
                // document.
                if (document == null && !_blOperationInternalUtility.RequirePBAPackProcess(productFamily))
                {
                    return new ResultOfExportPBA()
                    {
                        PbaObject = new PbaObject()
                    };
                }
                bool invalidNode = false;
                // Unlike ExportPBA, no device-info update and no language-pack or sensor-file step
                // runs here. The compiled document is returned for the caller to use.
                KeyValuePair<Pritatro.Common.Communication.Pba.PbaObject, IBLDocument> pba_doc_pair = PackPBA(document, EMRadioOnServer, prepackHandler, ref invalidNode, provTables);
                return new ResultOfExportPBA()
                {
                    PbaObject = pba_doc_pair.Key,
                    BLDocument = pba_doc_pair.Value,
                    HasInvalidFields = invalidNode
                };
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_WriteRadio_Error, ex);
            }
        }
        /// <summary>
        /// spell check
        /// </summary>
        /// <param name="config"></param>
        /// <param name="EMRadioOnServer"></param>
        /// <param name="prepackHandler"></param>
        /// <returns></returns>
        public SpellCheckResult SpellCheck(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, IList<string> appOptions)
        {
            try
            {
                // Builds the full document from the DB node with only the given app options, not
                // all of them as the write path does.
                UpdatedData updatedData = GenerateBLDocumentFromDBNode(config, EMRadioOnServer, appOptions);
                // The handler runs before checking, so any changes it makes to the document are
                // what gets spell-checked.
                if (prepackHandler != null)
                {
                    prepackHandler(updatedData.UpdatedDoc, EMRadioOnServer);
                }
                return SpellCheck(updatedData);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_SpellCheck_Error, ex);
            }
        }
        /// <summary>
        /// Fills in missing records of a document the caller already has instead of building one
        /// from a DB node. Then applies the same optional handler and check.
        /// </summary>
        public SpellCheckResult SpellCheck(IBLDocument doc, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler)
        {
            try
            {
                // Missing records are filled with ToCreateDoc. Their UUIDs come back through the
                // result's ComplementRecordUuids.
                UpdatedData updatedData = GenerateBLDocumentFromPartialDoc(doc);
                if (prepackHandler != null)
                {
                    prepackHandler(updatedData.UpdatedDoc, EMRadioOnServer);
                }
                return SpellCheck(updatedData);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_SpellCheck_Error, ex);
            }
        }

        /// <summary>
        /// Always compiles with the same true flag that PackPBA uses. It does no passwords,
        /// dependency handling or error wrapping.
        /// </summary>
        internal PbaObject Compile(IBLDocument doc)
        {
            return _blOperationInternalUtility.Compile(doc, true);
        }

        public List<KeyValuePair<int, KeyValuePair<int, int>>> GetDynamicBlockSizeList(ProductFamily productFamily, string version)
        {
            try
            {
                return _blOperationInternalUtility.GetDynamicBlockSizeList(productFamily, version);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_GetDynamicBlockSizeList_Error, ex);
            }
        }

        private ResultOfImportPBA ParsePBA(PbaObject pba, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug>? EMRadioOnServer, OperationType op, ImportParameter importParameter, int rmcProductFamily = (int)RMCPickableProductFamily.PMCPE, bool checkFieldExistence = true)
        {
            ResultOfImportPBA parseResult = new ResultOfImportPBA();
            ProductFamily importProductFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family,rmcProductFamily);
            // Families that need no unpacking are handled completely by the utility. It fills
            // parseResult from the raw image and returns early, skipping every step below.
            if (!_blOperationInternalUtility.RequirePBAUnpackProcess(importProductFamily))
            {
                _blOperationInternalUtility.ProcessNotRequireUnpackCodeplug(parseResult, pba, importProductFamily, EMRadioOnServer);
                return parseResult;
            }
            MVOEntry mvoEntry =
                (OperationFactory.Instance as Operations).GenerateMVOEntryFromPBA(pba, importProductFamily, deviceInfo);
            parseResult.UnpackedDoc = _blOperationInternalUtility.CreateStructureOfRadioAndConfiguration(importProductFamily, mvoEntry, true);

            // checkFieldExistence is passed through unchanged from ImportPBA. Read and
            // ImportPBAWithDocument always use its default.
            _blOperationInternalUtility.Decompile(parseResult.UnpackedDoc, pba, deviceInfo, checkFieldExistence);
            UpdateField_FromDeviceInfoToDoc(deviceInfo, parseResult.UnpackedDoc, importProductFamily.Convert());
            // When EMRadioOnServer is null (import), the radio pair is built from the document
            // alone. On read, the server entity is passed in too.
            parseResult.EMRadio = _radioDataHandler.BLDocumentToEMRadio(parseResult.UnpackedDoc, EMRadioOnServer);
            // Only import fills DB columns from device info. A read leaves the entity's columns as
            // BLDocumentToEMRadio set them.
            if (op == OperationType.OP_IMPORT)
            {
                PopulateDbColumnsFromDeviceInfoForImport(deviceInfo, parseResult.EMRadio, importProductFamily.Convert());
            }

            // The manager is picked by the family from the device. Later steps use the document's
            // ProductLine instead.
            CMDBLLLogicManager logicManager = RFHandlerFactory.Instance().GetCMDBLLLogicManager(importProductFamily.Convert());
            logicManager.PopulatePassword2CodeplugColumn(parseResult.UnpackedDoc, op, parseResult.EMRadio, deviceInfo);
            // Password checking happens after the password column is filled and before any
            // non-codeplug data is pulled. A failing check stops the parse with no configuration
            // built.
            if (importParameter.IsPasswordRequired)
            {
                logicManager.ValidatePassword(deviceInfo, op, importParameter.Password, parseResult.UnpackedDoc);
            }
            // Prepack/Decompile codeplug specific data that needs pba object
            DecompileNonCodeplgData(parseResult.EMRadio, parseResult.UnpackedDoc, pba);
            parseResult.ConfigColumn = CreateConfigurationColumn(parseResult.UnpackedDoc, parseResult.UnpackedDoc.GetDocChangedLog(), importProductFamily, parseResult.EMRadio);
            parseResult.HasInvalidFields = parseResult.UnpackedDoc.GetInvalidNodeList().Any();
            return parseResult;
        }

        public Configuration CreateConfigurationColumn(IBLDocument UnpackedDoc, DocChangedLog changedLog, ProductFamily productFamily, KeyValuePair<Radio, Codeplug> EMRadio = default(KeyValuePair<Radio, Codeplug>))
        {
            // Starts from the sync-data configuration. Its DBNode is replaced two lines later by
            // an export of the same document.
            Configuration config = (OperationFactory.Instance as Operations).GetConfigColumn_SyncDataUpdated(UnpackedDoc, DataUsage.DF_FromPBA);
            if (EMRadio.Key != null)
            {
                PacSpecialLogicFactory.GetPacSpecialLogic(productFamily.Convert()).FillOriginalMVOInformationIntoConfig(config, EMRadio);
            }
            config.DBNode = ExportData(UnpackedDoc);
            // Option values are taken from changedLog and written into the sync records already in
            // config. This is why the sync configuration is built first.
            OptionListCaculateUtility.FillHoptionDataIntoRecords<SyncDataSourceOfRecord>(UnpackedDoc.ProductLine.Convert(),
                config.ConfigurationExt.SyncRecords, changedLog);
            // Runs last so the data-source fill sees both the exported DB node and the option
            // data.
            RecordToConfigurationProcessForImport.FillSyncDatasourceOfConfiguration(config);
            return config;
        }

        private void UpdateField_FromDeviceInfoToDoc(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, IBLDocument iBLDocument, PACType pACType)
        {
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(pACType).UpdateField_DeviceInfoToDoc(deviceInfo, iBLDocument);
        }

        private void PopulateDbColumnsFromDeviceInfoForImport(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> eMRadio, PACType pacType)
        {
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).PopulateDbColumnsFromDeviceInfoForImport(deviceInfo, eMRadio);
        }

        public void UpdateField_FromDocToDeviceInfo(IBLDocument doc, Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, PACType pACType)
        {
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(pACType).UpdateField_DocToDeviceInfo(deviceInfo, doc);
        }
        private void ProcessLanguagePacksForExport(PbaObject pba, Codeplug workingCodeplug, PACType pacType)
        {
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).ProcessLanguagePacksForExport(pba, workingCodeplug);
        }
        private void ProcessBluetoothSensorFilesForExport(PbaObject pba, Codeplug workingCodeplug, PACType pacType)
        {
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).ProcessBluetoothSensorFilesForExport(pba, workingCodeplug);
        }
        /// <summary>
        /// Builds a document from the DB node with all app options, then packs it with the document
        /// overload.
        /// </summary>
        private KeyValuePair<PbaObject, IBLDocument> PackPBA(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, ref bool invalidNode, byte[] provTables)
        {
            IBLDocument doc = GenerateBLDocumentFromDBNode(config, EMRadioOnServer, CommonConsts.AllAppOptions.ToList()).UpdatedDoc;
            return PackPBA(doc, EMRadioOnServer, prepackHandler, ref invalidNode, provTables);
        }

        /// <summary>
        /// Prepares and compiles the document in a fixed order. Editing begins first, then the
        /// password and VA/TTS steps change the document. Invalid nodes are counted, the optional
        /// handler runs, and the document is compiled. RDU radios get one more step on the compiled
        /// image.
        /// </summary>
        private KeyValuePair<PbaObject, IBLDocument> PackPBA(IBLDocument document, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, ref bool invalidNode, byte[] provTables)
        {
            // Opens the document for editing before any step below changes it.
            DocumentFactorySingleTon.Factory.BeginEditDocument(document);
            ProductFamily rdProductFamily = document.ProductLine;
            Codeplug workingCodeplug = EMRadioOnServer.Value;
            CMDBLLLogicManager mainService = RFHandlerFactory.Instance().GetCMDBLLLogicManager(rdProductFamily.Convert());

            // Only codeplugs with a password per device get that password written into the
            // document before compiling.
            if (workingCodeplug.PasswordPerDevice)
            {
                mainService.ApplyPasswordToBLDoc(document, workingCodeplug, rdProductFamily);
            }
            mainService.HandleVATTSDependency(document, workingCodeplug);
            // Counted before prepackHandler and compile run. Nodes the handler makes invalid are
            // not reflected in the returned flag.
            invalidNode = document.GetInvalidNodeList().Any();

            if (prepackHandler != null)
            {
                prepackHandler(document, EMRadioOnServer);
            }
            // Compiles after all document changes, including the handler's, so the image contains
            // them.
            PbaObject pba = _blOperationInternalUtility.Compile(document, true);
            // Only radios whose entity family is RDU get the provisioning tables applied to the
            // compiled image. For every other family provTables is ignored.
            if (EMRadioOnServer.Key.ProductFamily.HasValue)
            {
                if ((int)ProductFamily.RDU == EMRadioOnServer.Key.ProductFamily.Value)
                {
                    mainService.SpecialHandlingAfterPacking(provTables, pba);
                }
            }
            return new KeyValuePair<PbaObject, IBLDocument>(pba, document);
        }
        /// <summary>
        /// The CPS variant: begins editing and compiles with the false flag. No password,
        /// dependency, handler or RDU step runs.
        /// </summary>
        private KeyValuePair<PbaObject, IBLDocument> PackPBAForCPS(IBLDocument document)
        {
            DocumentFactorySingleTon.Factory.BeginEditDocument(document);
            return new KeyValuePair<PbaObject, IBLDocument>(_blOperationInternalUtility.Compile(document, false), document);
        }
        /// <summary>
        /// Builds a full BL document from a stored configuration and a server radio entity. The
        /// entity's family, not the config, decides the product family.
        /// </summary>
        public UpdatedData GenerateBLDocumentFromDBNode(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer, IList<string> appOptions)
        {
            // A missing or Undefined family on the radio entity is rejected before config is
            // touched.
            if (!EMRadioOnServer.Key.ProductFamily.HasValue || EMRadioOnServer.Key.ProductFamily.Value == (int)ProductFamily.Undefined)
            {
                throw new ArgumentNullException("EMRadioOnServer", "Invalid Entity Model");
            }
            ProductFamily productFamily = (ProductFamily)EMRadioOnServer.Key.ProductFamily.Value;
            // Uses the shared RadioData_Operations instance, not the injected handler, to get the
            // MVO entry.
            MVOEntry mvo = RadioData_Operations.SingleInstance.GetMVOEntryFromRadio(EMRadioOnServer).MvoEntry;
            // Changes the caller's config: its first child node takes the entity's family. The
            // config must therefore have at least one child node.
            config.DBNode.ChildNodesList[0].ProductFamily = (int)productFamily;
            // Fills records the configuration lacks. The returned UpdatedData carries both the
            // document and the UUIDs of the records it added.
            UpdatedData updatedData = _blOperationInternalUtility.FillMissedConfigurationRecords(config, productFamily, mvo, ActionTypes.ToCreateDoc);
            _radioDataHandler.LoadRadioIntoDocForConstruct(updatedData.UpdatedDoc, EMRadioOnServer, appOptions);
            // ProductLine is set after the radio is loaded, so it ends as the entity's family
            // whatever the load set.
            updatedData.UpdatedDoc.ProductLine = productFamily;
            return updatedData;
        }
        /// <summary>
        /// Fills a partial document's missing records through the shared operation factory, cast to
        /// IConstructorOperations.
        /// </summary>
        private UpdatedData GenerateBLDocumentFromPartialDoc(IBLDocument doc)
        {
            return (OperationFactory.Instance as IConstructorOperations).FillMissedConfigurationRecords(doc, ActionTypes.ToCreateDoc);
        }
        /// <summary>
        /// Spell-checks the filled document and attaches the UUIDs of the records that filling
        /// added.
        /// </summary>
        private SpellCheckResult SpellCheck(UpdatedData updatedData)
        {
            SpellCheckResult res = (OperationFactory.Instance as ICompileOperation).SpellCheck(updatedData.UpdatedDoc, null);
            res.ComplementRecordUuids = updatedData.MissedRecordUuids;
            return res;
        }
        private DBNode ExportData(IBLDocument doc)
        {
            return (OperationFactory.Instance as IConstructorOperations).ExportDBNodeFromDocument(doc);
        }

        /// <summary>
        /// Reads the password field from an image of a PCR-line radio. Returns the first value's
        /// string, or an empty string when the field has no values or no list.
        /// </summary>
        public string ExtractPasswordFromXPBAObjects(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, Pritatro.Common.Communication.Pba.PbaObject pbaObj)
        {
            ProductFamily productFamily =
                CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);

            // The family is converted to a PACType only to test for PCR.
            PACType pacType = CommonUtility.ProductFamilyConverter.Instance.ToPacType(productFamily);

            string fieldName = null;
            // Only the PCR line is supported. Every other family throws before anything is read.
            if (pacType == PACType.PCR)
            {
                fieldName = "RC_CPPASSWORD"; // XPR/PMP
            }
            else
            {
                throw new NotImplementedException();
            }

            string password = string.Empty;
            // Goes through the public wrapper, so a failure here comes back as
            // Operations_ExtractFieldFromPBA_Error unless it already was a CommonException.
            List<ICPFieldData> fieldvalues = ExtractFieldValueFromPBA(productFamily, pbaObj, fieldName, deviceInfo);
            if (fieldvalues != null && fieldvalues.Any())
                password = fieldvalues[0].GetFieldValue<string>();

            return password;
        }

        /// <summary>
        /// Returns one entry per requested field name for PCR images. A field with exactly one
        /// value maps to that value's ToString(). A field with no values maps to null. More than
        /// one value throws.
        /// </summary>
        public Dictionary<string, string> ExtractFieldsFromPBA(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, PbaObject pbaObj, List<string> fields)
        {
            ProductFamily productFamily =
                CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);

            PACType pacType = CommonUtility.ProductFamilyConverter.Instance.ToPacType(productFamily);
            if (pacType != PACType.PCR)
            {
                throw new NotImplementedException();
            }

            Dictionary<string, string> cpFieldData = new Dictionary<string, string>();
            // Dictionary.Add throws on a repeated key. If fields names the same field twice, the
            // second occurrence raises an ArgumentException, and this method does not wrap it.
            fields.ForEach(fieldItemName =>
            {
                List<ICPFieldData> fieldValues;
                string fieldvalue = string.Empty;

                fieldValues = ExtractFieldValueFromPBA(productFamily, pbaObj, fieldItemName, deviceInfo);
                // A null or empty value list is treated as "not present" and stored as null, not
                // as an empty string.
                if (fieldValues != null && fieldValues.Any())
                {
                    //number of fields should be 1
                    if (fieldValues.Count == 1)
                    {
                        fieldvalue = fieldValues[0].GetFieldValue<object>().ToString();
                        // The value is formatted with ToString() under the current culture, so
                        // numbers may differ by locale.
                        cpFieldData.Add(fieldItemName, fieldvalue);
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.Operations_ExtractFieldFromPBA_Error);
                    }
                }
                else
                {
                    cpFieldData.Add(fieldItemName, null);
                }
            });

            return cpFieldData;
        }

        /// <summary>
        /// True when any security-type entry in a PCR image is WPA or WPA3 Enterprise. False when
        /// the field yields a null or empty list. Other families throw NotImplementedException.
        /// </summary>
        public bool CheckWifiSecurityTypeInXPBAObjects(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, Pritatro.Common.Communication.Pba.PbaObject pbaObj)
        {
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);
            PACType pacType = CommonUtility.ProductFamilyConverter.Instance.ToPacType(productFamily);

            string fieldName = string.Empty;
            if (pacType == PACType.PCR)
            {
                fieldName = "WIFILISTDLL_SECURITYTYPE"; // XPR/PMP
            }
            else
            {
                throw new NotImplementedException();
            }            

            List<ICPFieldData> fieldValues = ExtractFieldValueFromPBA(productFamily, pbaObj, fieldName, deviceInfo);
            if (fieldValues == null)
            {
                return false;
            }

            // Each entry is checked on its own, so one enterprise entry among several is enough
            // for true.
            return fieldValues.Any(securityTypeField => 
            {
                return securityTypeField.GetFieldValue<byte>() == WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Value ||
                       securityTypeField.GetFieldValue<byte>() == WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enterprise.Value;
            });
        }

        /// <summary>
        /// True when any CP_PERSTYPE entry in a PCR image equals ANLGCONV or SELECT5. A null or
        /// empty value list gives false. Other families throw NotImplementedException.
        /// </summary>
        public bool CheckAnalogChannelExistenceInXPBAObjects(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, PbaObject pbaObj)
        {
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);
            PACType pacType = CommonUtility.ProductFamilyConverter.Instance.ToPacType(productFamily);

            string fieldName = string.Empty;

            if (pacType == PACType.PCR)
            {
                fieldName = "CP_PERSTYPE"; // XPR/PMP
            }
            else
            {
                throw new NotImplementedException();
            }

            List<ICPFieldData> fieldValues = ExtractFieldValueFromPBA(productFamily, pbaObj, fieldName, deviceInfo);
            if (fieldValues == null)
            {
                return false;
            }

            return fieldValues.Any(securityTypeField => 
            {
                return securityTypeField.GetFieldValue<byte>() == CP_PERSTYPE_Lov.ANLGCONV.Value || 
                       securityTypeField.GetFieldValue<byte>() == CP_PERSTYPE_Lov.SELECT5.Value;
            });
        }

        /// <summary>
        /// Unlike the checks above, this one does not test for PCR. Any family reaches
        /// ExtractFieldValueFromPBA, and a null list gives false.
        /// </summary>
        public bool CheckBluetoothSensorConfiguredInXPBAObjects(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, PbaObject pbaObj)
        {
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);
            string fieldName = "SURC_SENSORFEATUREENABLE";

            List<ICPFieldData> fieldValues = ExtractFieldValueFromPBA(productFamily, pbaObj, fieldName, deviceInfo);
            if (fieldValues == null)
            {
                return false;
            }

            // True when at least one sensor-feature entry reads as true. An empty list gives
            // false.
            return fieldValues.Any(bluetoothSensorEnabled =>
            {
                return bluetoothSensorEnabled.GetFieldValue<bool>() == true;
            });
        }

        /// <summary>
        /// Also not limited to PCR. True when any CFS_DIGITAL entry is anything other than
        /// CFS_DISABLED, so an empty or null list gives false.
        /// </summary>
        public bool CheckDigitalFeaturePurchasedInXPBAObjects(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo, PbaObject pbaObj)
        {
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);
            string fieldName = "CFS_DIGITAL";

            List<ICPFieldData> fieldValues = ExtractFieldValueFromPBA(productFamily, pbaObj, fieldName, deviceInfo);
            if (fieldValues == null)
            {
                return false;
            }

            return fieldValues.Any(digitalFeaturePurchasedField =>
            {
                return digitalFeaturePurchasedField.GetFieldValue<byte>() != CFS_FEATURE_Lov.CFS_DISABLED.Value;
            });
        }

        //CPS only 
        public String GetLastProgramSource(Pritatro.Common.Communication.CommonUtil.DeviceInfo deviceInfo,
            PbaObject pbaObj)
        {
            // Maps the last-programming-source field of a PCR image to a text label. Other
            // families throw.
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family, (int)RMCPickableProductFamily.PMCPE);
            PACType pacType = CommonUtility.ProductFamilyConverter.Instance.ToPacType(productFamily);

            string fieldName = string.Empty;

            if (pacType == PACType.PCR)
            {
                fieldName = "RI_LPGSOURCE"; // XPR/PMP
            }
            else
            {
                throw new NotImplementedException();
            }
            List<ICPFieldData> fieldValues = ExtractFieldValueFromPBA(productFamily, pbaObj, fieldName, deviceInfo);

            string OutputValue = string.Empty;

            // The label is looked up only when exactly one value comes back. With zero or several
            // values, the result is an empty string.
            if (fieldValues.Count == 1)
            {
                Type MultiModeBinarySourceType = typeof(RI_LPGSOURCE_Lov);

                // Walks every public field of RI_LPGSOURCE_Lov by reflection. Each must hold a
                // KeyValuePair<string, int?>, otherwise the cast below throws and the error is not
                // wrapped here.
                FieldInfo[] fields = MultiModeBinarySourceType.GetFields();
                foreach (FieldInfo field in fields)
                {
                    FieldInfo myField = MultiModeBinarySourceType.GetField(field.Name);
                    // Convert.ToInt32 turns the stored value and each Lov entry's int? into plain
                    // ints for comparison.
                    int value = Convert.ToInt32(fieldValues[0].GetFieldValue<object>());
                    if (value == Convert.ToInt32(((KeyValuePair<string, int?>)myField.GetValue(null)).Value))
                    {
                        // The first matching entry wins. Its Key is returned, except that the
                        // entry whose Key equals RI_LPGSOURCE_Lov.CPS.Key is reported as
                        // "RM/CPS2". With a stored value that matches no entry, the result stays
                        // empty.
                        OutputValue = ((KeyValuePair<string, int?>)myField.GetValue(null)).Key.Equals(
                                              RI_LPGSOURCE_Lov.CPS.Key)
                                          ? "RM/CPS2"
                                          : ((KeyValuePair<string, int?>)myField.GetValue(null)).Key;
                        break;
                    }
                }
            }

            return OutputValue;
        }

        /// <summary>
        /// Public wrapper shared by the field checks above. It gives a non-CommonException failure
        /// the Operations_ExtractFieldFromPBA_Error code.
        /// </summary>
        public List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
        {
            try
            {
                return _blOperationInternalUtility.ExtractFieldValueFromPBA(productFamily, pba, fieldName, devInfo);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operations_ExtractFieldFromPBA_Error, ex);
            }
        }

        public List<ValidationFieldsItem> PopulateValidationFields(List<ValidationInformation> ValidationInfoList, ProductFamily productFamily, PbaObject Pba, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
        {
            try
            {
                // This wrapper has no CommonException pass-through. Every exception,
                // CommonException included, goes through ConvertToCommonException with
                // OPERATINGS_PopulateValidationFields_Err.
                return _blOperationInternalUtility.PopulateValidationFields(ValidationInfoList, productFamily, Pba, devInfo);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.OPERATINGS_PopulateValidationFields_Err, ex);
            }
        }

        /// <summary>
        /// Lets callers apply the family's pre-pack document update outside PackPBA. It is not
        /// wrapped in the error-conversion pattern.
        /// </summary>
        public void RunPrePackHandler(IBLDocument doc, PrepackData data, PACType pacType)
        {
            RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).UpdateDocumentBeforePacking(doc, data);
        }

        /// <summary>
        /// Compiles an ICPDocument against an existing image and its device info, unlike the
        /// IBLDocument compile used by PackPBA.
        /// </summary>
        public PbaObject Compile(ICPDocument doc, PbaObject original_Pba, Pritatro.Common.Communication.CommonUtil.DeviceInfo original_DeviceInfo)
        {
            try
            {
                return _blOperationInternalUtility.Compile(doc, original_Pba, original_DeviceInfo);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_Compile_Error, ex);
            }
        }

        public ICPDocument Decompile(ProductFamily productFamily, PbaObject pba, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
        {
            try
            {
                return _blOperationInternalUtility.Decompile(productFamily, pba, devInfo);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_Decompile_Error, ex);
            }
        }

        /// <summary>
        /// The manager for the given family makes the restore-job changes to TargetPba. Whatever
        /// image it returns is passed back.
        /// </summary>
        public PbaObject ModifyTargetPbaObject_forRestoreJob(ProductFamily productFamily, PbaObject TargetPba,
            InputParamForModifyPba_ForRestoreJob inputParameters, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
        {
            try
            {
                PACType pacType = productFamily.Convert();
                return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType)
                                       .ModifyTargetPbaObject_forRestoreJob(productFamily, TargetPba, inputParameters, devInfo);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operations_ModifyTargetPbaObject_forRestoreJob_Error, ex);
            }
        }

        /// <summary>
        /// Passes the request to the utility and wraps failures with
        /// Operations_GetDataBlockTypeList_Error.
        /// </summary>
        public List<DataBlockType> GetDataBlockTypeList(ProductFamily productFamily, BLVersion blVersion)
        {
            try
            {
                return _blOperationInternalUtility.GetDataBlockTypeList(productFamily, blVersion);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operations_GetDataBlockTypeList_Error, ex);
            }
        }

        /// <summary>
        /// Pulls content stored in the image outside the codeplug fields into the document and the
        /// codeplug. The manager is chosen by the document's ProductLine.
        /// </summary>
        private void DecompileNonCodeplgData(KeyValuePair<Radio, Codeplug> EMRadio, IBLDocument unpackedDoc, PbaObject pba)
        {
            PACType pacType = unpackedDoc.ProductLine.Convert();
            CMDBLLLogicManager mainService = RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType);

            // The welcome bitmap step uses only the image and document. Every later step also
            // receives the codeplug from EMRadio, so EMRadio must already have been built.
            mainService.GetWelcomeBitmap(pba, unpackedDoc, unpackedDoc.ProductLine);
            mainService.PopulateLanguagePackageAfterRead(EMRadio.Value, pba, unpackedDoc);
            mainService.GetVoiceAnnouncements(EMRadio.Value, pba, unpackedDoc);
            mainService.PopulateTextToSpeech(EMRadio.Value, pba, unpackedDoc);
            mainService.GetApplications(EMRadio.Value, pba, unpackedDoc);
            mainService.GetCACertificates(EMRadio.Value, pba, unpackedDoc);
            mainService.GetTTSVoiceAnnouncements(EMRadio.Value, pba, unpackedDoc);
            mainService.GetSensorFiles(EMRadio.Value, pba, unpackedDoc);
            mainService.GetWoCConfigFiles(EMRadio.Value, pba, unpackedDoc);
        }

        /// <summary>
        /// Sets a field and reports Unchanged, Changed or ChangedToDefault. For example, old 5 and
        /// new 5 give Unchanged. Old 5 and new 7 that reads back 7 give ChangedToDefault. A boxed
        /// int 5 against a boxed long 5 is not equal, so that case takes the set path.
        /// </summary>
        public ResetFieldResult SetFieldValue(IField field, object defValue)
        {
            try
            {
                // Changed is the starting value and survives only when the value was set but the
                // re-read value equals the one before.
                ResetFieldResult result = ResetFieldResult.Changed;

                // Reference fields check the new value against the current context first. defValue
                // must be a string or null here, otherwise the cast throws and the error becomes
                // Operations_SetFieldValue_Error.
                if (field is IRefField && !(field as IRefField).CanSetValueAccordingToCurContext((string)defValue))
                {
                    throw new ArgumentOutOfRangeException("field", string.Format(CultureInfo.InvariantCulture, 
                        "cannot set field {0} to {1}", field?.FullName, (string)defValue));
                }

                object oldValue = field.GetFieldValue();

                // Compares values, so a boxed number or a string equal in content but a different
                // instance is Unchanged.
                if (object.Equals(oldValue, defValue))
                {
                    result = ResetFieldResult.Unchanged;
                }
                else
                {
                    field.SetFieldValue(defValue);

                    // Also a value comparison: ChangedToDefault only when the content changed. If
                    // the values still match, the result stays Changed.
                    if (!object.Equals(oldValue, field.GetFieldValue()))
                    {
                        result = ResetFieldResult.ChangedToDefault;
                    }                    
                }

                return result;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operations_SetFieldValue_Error, ex);
            }
        }

        /// <summary>
        /// Resets a field to its MVO default by comparing culture-insensitive strings. For example,
        /// old "10" against default "10" gives Unchanged. Default "12" that sets and reads back
        /// "12" gives ChangedToDefault. A failed TrySet leaves Changed.
        /// </summary>
        public ResetFieldResult ResetFieldByMVO(IField field, MVOEntry mvoEntry)
        {
            try
            {
                ResetFieldResult result = ResetFieldResult.Changed;
                // The string form is captured before any change so it can be compared after the
                // set.
                string oldValue = field.StrValueCultureInsensitive;
                // get default value according to MVO
                MTFData conv_index = _blOperationInternalUtility.GetFieldDescByMVO(field, mvoEntry);

                // Ordinal comparison is case- and culture-sensitive, so "On" and "ON" count as
                // different and the set is attempted.
                if (string.Equals(conv_index.DefaultValue, oldValue, StringComparison.Ordinal))
                {
                    result = ResetFieldResult.Unchanged;
                }
                else
                {
                    // The field is set through the shared editor by string value. Both a
                    // successful set and a change in the re-read string are needed for
                    // ChangedToDefault.
                    if ((OperationFactory.Instance as IEditor).TrySetFieldValueByStringValue(field, conv_index.DefaultValue)
                        && !string.Equals(oldValue, field.StrValueCultureInsensitive, StringComparison.Ordinal))
                    {
                        result = ResetFieldResult.ChangedToDefault;
                    }
                }

                return result;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operations_SetFieldValue_Error, ex);
            }
        }

        /// <summary>
        /// Asks the shared compile service whether a codeplug version string is supported for the
        /// family.
        /// </summary>
        public bool IsSupportedCPVersion(ProductFamily productFamily, string cpV)
        {
            try
            {
                return CompileServiceSingleton.Instance.IsSupportedCPVersion(productFamily, cpV);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_IsSupportedCPVersion_Error, ex);
            }
        }

        /// <summary>
        /// Returns the compile service's minimal supported codeplug version for the family as its
        /// baseline.
        /// </summary>
        public string GetBaselineCPVersion(ProductFamily productFamily)
        {
            try
            {
                return CompileServiceSingleton.Instance.GetMinimalSupportedCPVersion(productFamily);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Operation_GetBaselineCPVersion_Error, ex);
            }
        }
    }
}
