/*
 * Loads and builds business-layer documents for one PAC type. It opens configurations into
 * documents, fills in records that are missing against an MVO, and creates default structures for
 * sets, radios and the virtual radio option and model sets. It also answers structure and
 * attribute queries. The PAC type given to the constructor fixes the loader utility, MVO handler
 * and attribute service that the instance methods use. Document-producing methods follow one
 * shape: build or open the document, stamp original version data, then let the MVO handler set
 * defaults, possible values or minimum options. Most public methods pass CommonException through
 * unchanged and wrap any other exception in LegacyCommonException with a method-specific error
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Constructor.Attribute;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Utility;
using BL.Constructor.ModelTiering;
using BL.Core.ConstraintsBuilder;
using BL.Constructor.Interface.Object;

namespace BL.Constructor.Service
{
    internal class BLLoader : IBLLoader
    {
        private readonly PACType _curPac;
        private readonly BLLoaderUtility _blLoadUtility;
        /// <summary>
        /// MVO handler chosen by the factory for this PAC type; every MVO step here (defaults,
        /// possible values, minimum options, record fill) goes through it.
        /// </summary>
        private readonly IMVOHanlder _mvoHandlerInstance;
        /// <summary>
        /// Supplies the mandatory sets and fields, the depend and mutex set maps and the set
        /// type-field map for this PAC type.
        /// </summary>
        private readonly BLAttrService attrService;

        /// <summary>
        /// All helpers are built here from the same PAC type and held in readonly fields, so an
        /// instance serves exactly one PAC for its lifetime.
        /// </summary>
        public BLLoader(PACType pacType)
        {
            _curPac = pacType;
            _blLoadUtility = new BLLoaderUtility(pacType);
            _mvoHandlerInstance = MVOHandlerFactory.Instance().GetMvoHanlder(pacType);
            attrService = new BLAttrService(pacType);
        }

        /// <summary>
        /// Builds the default configuration structure once for each product family the PAC reports,
        /// with no MVO and isForCompile false; the returned documents are not kept.
        /// </summary>
        public void Init()
        {
            var allFamilies = _curPac.GetProductFamilies();
            foreach (ProductFamily oneFamily in allFamilies)
                GenerateDefaultConfigurationStructure(oneFamily, null, false);
        }

        /// <summary>
        /// Opens a configuration's DBNode as a document in the given mode, then stamps original
        /// version data and per-record minimum options; a non-null mvo also drives the original
        /// version and possible-value defaults.
        /// </summary>
        public IBLDocument OpenBLDocument(Configuration config, ProductFamily productFamily, DocMode docMode, MVOEntry mvo)
        {
            try
            {
                // Read mode narrows the requested families to those the PAC supports by bitwise
                // AND, e.g. a request for A|B on a PAC supporting B|C leaves only B; Edit mode
                // keeps productFamily as passed.
                if (docMode == DocMode.Read)
                    productFamily &= _curPac.GetProductFamiliesEnum();
                DBNode node = config.DBNode;
                IBLDocument doc = _blLoadUtility.CreateDocument(node, docMode, productFamily, mvo);
                // Set before SetDocumentOriginalOptionsAndModel, which builds its version from
                // doc.OriginalConfigurationVersion.
                doc.OriginalConfigurationVersion = node.OriginalVersion;
                SetDocumentOriginalOptionsAndModel(doc, config);
                if (mvo != null)
                {
                    doc.SetOriginalVersion(_curPac);
                    _mvoHandlerInstance.SetPossibleFPSDefaultValue(doc, mvo); //set record's IsPossible value use original MVO
                }
                List<IRecord> allTopRecords = null;
                // Collects every top-level record by visiting from the root; the list is taken
                // before the visitor is disposed.
                using (var findAllTopVisitor = new FindAllTopRecordsVisitor())
                {
                    doc.Root.Accept(findAllTopVisitor);
                    allTopRecords = findAllTopVisitor.AllTopRecords;
                }
                // A null result leaves every record's original minimum option untouched; otherwise
                // each returned record gets its own value from the map.
                var originalMinOptionForRecords = _mvoHandlerInstance.EvalutationMinimumOptionPerRecord(allTopRecords);
                if (originalMinOptionForRecords != null)
                    foreach (var record in originalMinOptionForRecords.Keys)
                        record.OrignalMinimumOption = originalMinOptionForRecords[record];

                // Only an Edit-mode open without a caller MVO derives the configuration's own MVO
                // and applies it to the special sets; Read mode, or any call with an mvo, skips
                // this.
                if (docMode == DocMode.Edit && mvo == null)
                {
                    MVOEntry originalMVO = config.ToMVOEntry();                    
                    _mvoHandlerInstance.ApplyOriginalMVOForSepcialSet(doc, originalMVO);
                }
                return doc;
            }
            catch (CommonException)
            {
                // CommonException already carries its own error code, so it is rethrown with its
                // stack intact; any other exception is wrapped below under the open-document error
                // code.
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_OpenDocument, ex);
            }
        }

        private void SetDocumentOriginalOptionsAndModel(IBLDocument doc, Configuration config)
        {
            MVOEntry originalMVO = new MVOEntry();

            // Original options are deserialized from the zipped XML string only in Edit mode and
            // only when the string is non-empty; a null or empty value leaves Options unset.
            if (doc.DocMode == DocMode.Edit && !string.IsNullOrEmpty(config.Original_OptionsWithPCI))
            {
                List<HOption> originalOptions = Serializer.Deserialize_FromXMLZipString(config.Original_OptionsWithPCI,
                                                    typeof(List<HOption>)) as List  <HOption>;
                originalMVO.Options = originalOptions;                
            }
            
            // ModelNumber is read only when the document is in Edit mode and the configuration is
            // an APXConfiguration.
            if (doc.DocMode == DocMode.Edit && config is APXConfiguration)
            {
                originalMVO.ModelNumber = (config as APXConfiguration).OriginalModelNumber;
            }
            originalMVO.Version = new BLVersion(doc.OriginalConfigurationVersion);
        }

        /// <summary>
        /// Returns the MVO-filled document together with the UUIDs of records the fill added. UUIDs
        /// are captured before and after filling, and Except keeps those found only afterwards,
        /// e.g. before {a,b} and after {a,b,c} yields [c]. Except also drops duplicates and ignores
        /// records that disappeared.
        /// </summary>
        public UpdatedData FillMissedConfigurationRecords(IBLDocument doc, MVOEntry mvo, ActionTypes actionType)
        {
            try
            {
                List<string> recordUuids;
                using (var getRecordUuidsVisitor = new GetDocuemntRecordUuidsVisitor())
                {
                    doc.Root.Accept(getRecordUuidsVisitor);
                    recordUuids = getRecordUuidsVisitor.RecordsUuids;
                }
                // The handler returns the document to continue with; all later steps work on
                // tempDoc, not doc.
                var tempDoc = _mvoHandlerInstance.FillMissedRecordsByMVO(doc, mvo, actionType);

                //GlobalSet defRecord need to create singly
                GlobalSetUtility globalSetUtility = new GlobalSetUtility(this._curPac);
                globalSetUtility.CreateGlobalSetDefaultRecord(tempDoc,mvo);

                // Runs after both the MVO fill and the global set default record, so the visitor
                // walks every record added by them.
                using (var reFreshVisitor = new ApplyRefFieldValueVisitor())
                {
                    tempDoc.Root.Accept(reFreshVisitor);
                }
                List<string> updRecordUuids;
                using (var getRecordUuidsVisitor = new GetDocuemntRecordUuidsVisitor())
                {
                    tempDoc.Root.Accept(getRecordUuidsVisitor);
                    updRecordUuids = getRecordUuidsVisitor.RecordsUuids;
                }
                return new UpdatedData
                {
                    UpdatedDoc = tempDoc,
                    MissedRecordUuids = updRecordUuids.Except(recordUuids).ToList()
                };
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_FillMissedRecords, ex);
            }
        }

        /// <summary>
        /// Open BLDocument with Given Configuration and minimum Option set related data will be taken from the given mvo
        /// If mvo is null, then original mvo will be used. 
        /// This function is currently used by 
        /// 1. BL Repository) getting the document object from the Configuration object
        /// 2. CPS Constructor) creating the document for Configuration Structure Tree
        /// Read and GlobalSetting is read using all supported product families using Default MVO which will fetch all records
        /// in Read Mode
        /// </summary>
        /// <param name="config"></param>
        /// <param name="productFamily"></param>
        /// <param name="mvo"></param>
        /// <returns></returns>
        public UpdatedData FillMissedConfigurationRecords(Configuration config, ProductFamily productFamily, MVOEntry mvo, ActionTypes actionType)
        {
            try
            {
                // Opens in Edit mode, so productFamily is not narrowed to the PAC's families, then
                // fetches records for mvo before the missing-record fill.
                IBLDocument doc = OpenBLDocument(config, productFamily,DocMode.Edit, mvo);
                doc = _mvoHandlerInstance.ApplyMVO(doc, mvo, ActionTypes.FetchRecord);
                return FillMissedConfigurationRecords(doc, mvo, actionType);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_FillMissedRecords, ex);
            }
        }

        /// <summary>
        /// Update a opened blDocument with given configurationData
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dbNode"></param>
        /// <returns></returns>
        public IBLDocument UpdateBLDocument(IBLDocument doc, DBNode dbNode)
        {
            try
            {
                // Edit documents hang sets under the first configuration node, so the cached full
                // path gets the /Configs[0]/ prefix, while Read documents use the cached path as
                // is. The node's name must be a key of the PAC's full-path map, or the lookup
                // fails and is wrapped as an update error.
                var fullPath = (doc.DocMode == DocMode.Edit ? "/Configs[0]/" : string.Empty) +
                               StructureCache.GetSetFullPath(_curPac)[dbNode.Name];
                return _blLoadUtility.UpdateDocument(doc, dbNode, fullPath);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_UpdateDocument, ex);
            }
        }

        /// <summary>
        /// Generate configuration with specified productFamily according to the legacy rule, and the initial values of the 
        /// set records are coming from the position 1 of option set records with specified match product family
        /// If some of sets are required, then the record number is still zero.
        /// This function is called explicity to create configuration (not from PAC repository).
        /// This function is currently used by BL Domain to generate a default Configuration instance.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="mvoEntry"></param>
        /// <returns> configuration object which is generated by given pf</returns>
        public IBLDocument GenerateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry, bool isAddToMax)
        {
            try
            {
                // Creation is delegated entirely to the loader utility; only the error mapping
                // happens here.
                return _blLoadUtility.CreateConfiguration(productFamily, mvoEntry, isAddToMax);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GenerateDefaultConfiguration, ex);
            }
        }

        /// <summary>
        /// Create a default BL structure (document) with root set and specify child sets by set Name
        /// This function is called by BL Domain explicity to create default top level record (not from PAC)
        /// </summary>
        /// <param name="setName"></param>
        /// <param name="mvoEntry">mvo to use</param>
        /// <returns>default node</returns>
        public IBLDocument CreateDefStructureOfSet(string setName, MVOEntry mvoEntry = null)
        {
            try
            {
                // The set's structure is loaded with its child nodes, and its family is
                // intersected with the PAC's families so the Read-mode document covers only
                // supported families.
                DBNode dbNode = StructureCache.GetStructureWithChildNode(setName, _curPac);
                ProductFamily productFamilys = ((ProductFamily) dbNode.ProductFamily) & _curPac.GetProductFamiliesEnum();
                IBLDocument document = DocumentFactorySingleTon.Factory.CreateBLDocument(DocMode.Read, productFamilys);             

                using (CreateBLDefStructVisitor visitor = new CreateBLDefStructVisitor(_curPac))
                {
                    // The visitor adds the set's default structure under the new document's root.
                    dbNode.Accept(visitor, document.Root);
                }
                if (mvoEntry == null)
                {
                    // With no caller MVO, a bare entry carrying only the intersected family is
                    // used for both the depend sets and the default-record MVO.
                    mvoEntry = new MVOEntry {Productfamily = productFamilys};
                }               

                new BLLoaderUtility(_curPac).AppendDependSets(setName, document, mvoEntry, ActionTypes.FetchDefaultRecord);
                //Globalset default record will created with product line set
                new GlobalSetUtility(_curPac).AppendGlobalSetDefStructure(document);
                // Only the exact PC value skips this step; a combination of PC with other families
                // still applies the MVO.
                if (productFamilys != ProductFamily.PC)
                {
                    //pc product line does not contain global set, so apply global set ------ segment is invalide
                    _mvoHandlerInstance.ApplyDefStructureMVO(((document.Root.GetRecSetOfTopLevel(setName) as IRecSetInternal)).DefRecord,
                        mvoEntry, ActionTypes.FetchDefaultRecord);
                }
                return document;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_CreateDefaultStructure, ex);
            }
        }
        /// <summary>
        /// Clears both virtual radio sets first, even when mvoEntry is null, then rebuilds them
        /// from the MVO: the options set when Options is non-null or an ASTRO entry has a flash
        /// code, and the model set when ModelNumber is non-empty. The two checks are independent,
        /// so one set can be filled while the other stays empty.
        /// </summary>
        public void AppendVirtualRadionInfoStructure(IBLDocument doc, MVOEntry mvoEntry)
        {
            try
            {
                 RemoveVirtualModelOptionSet(doc);

                if (mvoEntry == null) return;
                if (mvoEntry.Options != null
                    || (mvoEntry is ASTROMVOEntry && !string.IsNullOrEmpty((mvoEntry as ASTROMVOEntry).FlashCode)))
                    _blLoadUtility.AppendVirtualSetStructureWithMVO(doc, "VirtualRadioOptions", mvoEntry);
                if (!string.IsNullOrEmpty(mvoEntry.ModelNumber))
                    _blLoadUtility.AppendVirtualSetStructureWithMVO(doc, "VirtualRadioModel", mvoEntry);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.GenerateRadioSetAndVirtualOptionModelFailed, ex);
            }
        }

        /// <summary>
        /// Edit documents are put into construction mode before records are deleted; a virtual set
        /// that is absent at top level is simply skipped.
        /// </summary>
        private static void RemoveVirtualModelOptionSet(IBLDocument doc)
        {
            if (doc.IsEditMode)
            {
                DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
            }
            var virtualRadioOptions = doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
            if (virtualRadioOptions != null)
            {
                virtualRadioOptions.DelAllRecords();
            }
            var virtualModelRadio = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel");
            if (virtualModelRadio != null)
            {
                virtualModelRadio.DelAllRecords();
            }
        }

        /// <summary>
        /// Creates a fresh Edit document for mvoEntry's family and lets the creator build the radio
        /// and virtual option/model sets into it. mvoEntry must be non-null, since its family is
        /// read first, and Init must precede Create.
        /// </summary>
        public IBLDocument GenerateRadioSetAndVirtualOptionModel(MVOEntry mvoEntry)
        {
            try
            {
                IBLDocument doc = DocumentFactorySingleTon.Factory.CreateBLDocument(DocMode.Edit, mvoEntry.Productfamily);

                DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
                using (var creator = new RadioSetAndVirtualRadioOptionSetCreator())
                {
                    creator.Init(_curPac, doc, mvoEntry);
                    creator.Create();
                }
                return doc;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.CreateDefaultConStructureFailed, ex);
            }
        }



        /// <summary>
        /// According certain logic to estimate some defValues for configuration records. This function will judge the configuration's family property that the user wants to load,
        /// combile with its dbNode family propeprty, to decide the meanly productFamily. After that, mvoEntry will be generated which will hold all metadata for this Configurtion
        /// In the end, omvotable is called to generate the BLDocument object as the return value of this function
        /// IMPORTANT Notes:
        /// (1) VirtualOptionSet ,  VirtualModelSet and RadioSet will also be create automatically while opening configuration from radio
        /// (2) It can not work for configurations created inside BL
        /// (3) VirtualOptionSet ,  VirtualModelSet and RadioSet will be created on Configurtion Root Node
        /// </summary>
        /// <param name="config">configuration instance with minimum structure opned from DB or force file</param>
        /// <param name="mvoEntry">act as virtual radio definition</param>
        /// <returns>generated blDocument, only minimumoption files are filled in</returns>
        public IBLDocument OpenConfiguraitonFromRadio(Configuration config, MVOEntry mvoEntry)
        {
            try
            {
                // Unlike OpenBLDocument, this builds the full document from the node and mvoEntry
                // and always stamps the original version and possible values with mvoEntry; no
                // Edit-mode special-set MVO step follows.
                DBNode node = config.DBNode;
                IBLDocument doc = _blLoadUtility.CreateFullDocument(node, mvoEntry ); //VirtualRadioModelSet  VirtualRadioOptionSet   Radios
                doc.OriginalConfigurationVersion = node.OriginalVersion;
                SetDocumentOriginalOptionsAndModel(doc, config);
                doc.SetOriginalVersion(_curPac);
                _mvoHandlerInstance.SetPossibleFPSDefaultValue(doc, mvoEntry);
                List<IRecord> allTopRecords = null;
                using (var findAllTopVisitor = new FindAllTopRecordsVisitor())
                {
                    doc.Root.Accept(findAllTopVisitor);
                    allTopRecords = findAllTopVisitor.AllTopRecords;
                }
                // Same minimum-option stamping as in OpenBLDocument.
                var originalMinOptionForRecords = _mvoHandlerInstance.EvalutationMinimumOptionPerRecord(allTopRecords);
                if (originalMinOptionForRecords != null)
                    foreach (var record in originalMinOptionForRecords.Keys)
                        record.OrignalMinimumOption = originalMinOptionForRecords[record];
                //return /Configs /RadioSet   /Radio     /VirtualRadioModel /VirtualRadioModel   /VirtualRadioModel    
                return doc;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_OpenDocument, ex);
            }
        }
        public IBLDocument AppendDefaultRadioStructure2Configuration(IBLDocument configDoc, MVOEntry mvoEntry)
        {
            try
            {
                // Returns early when a radio set already exists, so repeated calls never attach a
                // second Radios structure.
                if (configDoc.RadioSet != null)
                {
                    return configDoc;
                }

                // Construction mode is entered before the Radios structure is attached under the
                // root.
                DocumentFactorySingleTon.Factory.BeginConstructDocument(configDoc);

                DBNode dbNode = StructureCache.GetStructureWithChildNode("Radios", _curPac);
                using (CreateBLDefStructVisitor visitor = new CreateBLDefStructVisitor(_curPac))
                {
                    dbNode.Accept(visitor, configDoc.Root);
                }
                configDoc.SetOriginalVersion(_curPac);

                // Without a caller MVO, a bare entry with the document's product line supplies the
                // default-record MVO.
                MVOEntry mvo = mvoEntry ?? new MVOEntry() { Productfamily = configDoc.ProductLine};

                _mvoHandlerInstance.ApplyDefStructureMVO(((configDoc.RadioSet as IRecSetInternal)).DefRecord,
                    mvo, ActionTypes.FetchDefaultRecord); // OptionGroup doesn't have mvo         
                

                return configDoc;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_AppendRadio, ex);
            }
        }

        /// <summary>
        /// AppendDefaultRadioStructure2Configuration returns configDoc itself, so doc and configDoc
        /// are the same object. The order is: ensure the radio structure, stamp the original
        /// version, rebuild the virtual sets from mvoEntry, add one record to the virtual
        /// option/model sets, then append one radio record with its child sets and apply mvoEntry
        /// to it. Each call appends a new radio record, because the early return only skips the
        /// structure.
        /// </summary>
        public IBLDocument AppendDefaultRadioRecord2Configuration(IBLDocument configDoc, MVOEntry mvoEntry)
        {
            try
            {
                var doc = AppendDefaultRadioStructure2Configuration(configDoc, mvoEntry);
                doc.SetOriginalVersion(_curPac);
                AppendVirtualRadionInfoStructure(configDoc, mvoEntry);
                VirtualSetUtility.AddOneRecordForVirtualOptionModel(configDoc, mvoEntry);
                IRecord record = doc.RadioSet.AppendRecordWiChildSet();
                _mvoHandlerInstance.ApplyMVOForNewRecord(record, mvoEntry, ActionTypes.FetchDefaultRecord); // OptionGroup doesn't have mvo
                return doc;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_AppendRadioRecord, ex);
            }
        }

        /// <summary>
        /// Get specified set DBNode structure only with set properties
        /// </summary>
        /// <param name="setName"></param>
        /// <returns></returns>
        public DBNode GetStructureHeader(string setName)
        {
            try
            {
                // The header comes from the cache of set nodes without children; the returned
                // DBNode is a new object with just the five set properties copied, so it has no
                // child nodes and edits to it leave the cached node alone.
                DBNode node = StructureCache.GetSetsStructureWithoutChildNode(_curPac)[setName, _curPac];
                DBNode clone = new DBNode(setName)
                {
                    Type = node.Type,
                    Nature = node.Nature,
                    IsVisible = node.IsVisible,
                    ProductFamily = node.ProductFamily,
                    Shareable = node.Shareable
                };
                return clone;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        public List<string> RetrieveSharedSetList(PACType pacType)
        {
            try
            {
                // Queries the structure cache for the pacType argument, not for the loader's own
                // PAC.
                return StructureCache.GetSharedSets(pacType);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        /// <summary>
        /// Generate default configuration structure for specified product family and MVO
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="mvoEntry"></param>
        /// <param name="isForCompile">if defValue should be populated</param>
        /// <returns></returns>
        public IBLDocument GenerateDefaultConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry, bool isForCompile)
        {
            try
            {
                return _blLoadUtility.CreateConfigurationStructure(productFamily, mvoEntry, isForCompile);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.CreateDefaultConStructureFailed, ex);
            }
        }

        /// <summary>
        /// Retrieve the Dictionry <setname, fullpath>
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetSetFullPath()
        {
            try
            {
                return StructureCache.GetSetFullPath(_curPac);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        /// <summary>
        /// Retrieve the mandantory sets' full path
        /// </summary>
        /// <returns></returns>
        public List<string> RetrieveMandantorySets()
        {
            try
            {
                return attrService.GetMandatoryRecsets();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        /// <summary>
        /// Retrieve the mandantory fields
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        public List<IField>  RetrieveMandantoryFields(List<IRecord> records)
        {
            try
            {
                // The map goes from record-set name to mandatory field names; a record whose set
                // is missing from it, mapped to null or mapped to an empty list contributes
                // nothing.
                var map = attrService.GetMandatoryFields();
                List<IField> fields = new List<IField>();
                foreach (var record in records)
                {
                    if ( map.ContainsKey(record.RecSet.Name) && map[record.RecSet.Name] != null && (map[record.RecSet.Name]).Any())
                    {
                        using (var visitor = new FindSpecifiedFieldsVisitor(map[record.RecSet.Name]))
                        {
                            record.Accept(visitor);
                            // Fields are appended in record order, so an empty records list gives
                            // an empty result.
                            fields.AddRange(visitor.BLFields);                            
                        }
                    }
                }
                return fields;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        /// <summary>
        /// Retrieve the dependset for specifiedset
        /// </summary>
        /// <param name="setNameLst"></param>
        /// <returns></returns>
        public Dictionary<string, List<string>> RetrieveDependSets(List<string> setNameLst)
        {
            try
            {
                // Names absent from the map are skipped; a name repeated in setNameLst makes
                // Dictionary.Add throw, which is wrapped as a structure-header error. The values
                // are the map's own list objects, not copies.
                var map = attrService.GetDependSetMap();
                var dictionary = new Dictionary<string, List<string>>();
                foreach (var set in setNameLst)
                {
                    if (!map.ContainsKey(set))
                    {
                        continue;
                    }
                    dictionary.Add(set, map[set]);
                }

                return dictionary;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        /// <summary>
        /// Retrieve the mutexsets for specifiedset
        /// </summary>
        /// <param name="setNameLst"></param>
        /// <returns></returns>
        public Dictionary<string, List<string>> RetrieveMutexSets(List<string> setNameLst)
        {
            try
            {
                // Same filtering and duplicate behaviour as RetrieveDependSets, applied to the
                // mutex-set map.
                var map = attrService.GetMutexSetMap();
                var dictionary = new Dictionary<string, List<string>>();
                foreach (var set in setNameLst)
                {
                    if (!map.ContainsKey(set))
                    {
                        continue;
                    }
                    dictionary.Add(set, map[set]);
                }

                return dictionary;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        public string RetrieveTypeField(string setName)
        {
            try
            {
                // A set with no entry yields an empty string rather than null.
                var map = attrService.GetSetTypeFieldMap();
                string returnValue = null;
                if (map.ContainsKey(setName))
                {
                    returnValue = map[setName];
                }
                else
                {
                    returnValue = string.Empty;
                }
                return returnValue;

            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.BLLoaderError_GetStrucHeader, ex);
            }
        }

        /// <summary>
        /// Not wrapped in try/catch, so cache or visitor failures surface unchanged. It finds
        /// fieldName in the set's structure; when that is a reference field, ReferSetName is split
        /// on ';' and each named set is kept only if its top set is UI-visible for this PAC, e.g.
        /// "A;B" with only B visible yields [B]. Any other field type, or no match, yields an empty
        /// list.
        /// </summary>
        public List<string> GetOriginalRefset(string recsetName, string fieldName)
        {
            DBNode dBNode = StructureCache.GetStructureWithChildNode(recsetName, _curPac);
            using (var visitor = new FindFieldInDBNodeVisitor(fieldName))
            {
                dBNode.AcceptInternal(visitor);
                DBRefField reffield = visitor.Res as DBRefField;
                if (reffield != null)
                {
                    List<string> resSetName = new List<string>();
                    var referSetNames = reffield.ReferSetName.Split(';').ToList();
                    foreach (var referSetName in referSetNames)
                    {
                       DBNode referSetnode = StructureCache.GetStructureWithChildNode(referSetName, _curPac);
                       if (PhoenixTempRemove.IsTopSetUIVisbile(_curPac, referSetnode))
                       {
                           resSetName.Add(referSetName); 
                       }
                    }
                    return resSetName;
                    
                }
                else
                {
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// Return all non share top set
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public List<string> GetShareableTopSet(ProductFamily productFamily)
        {
            // Walks the whole Configs structure filtered by productFamily and returns the
            // visitor's NonShareableTopSet list, read before the visitor is disposed; there is no
            // error wrapping here.
            DBNode config = StructureCache.GetStructureWithChildNode("Configs", _curPac);
            using (var visitor = new GetShareableTopsetVisitor(productFamily))
            {
                config.AcceptInternal(visitor);
                return visitor.NonShareableTopSet;
            }
        }
    }
}
