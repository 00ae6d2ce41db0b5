namespace Pritatro.CommonCPS.ResourceRepository {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to The record with name {0} is referenced by other records in the configuration.
        /// </summary>
        public static string BLCore_RecSet_Operation_DelRecord_ConstraintsLogicLimitation {
            get {
                return ResourceManager.GetString("BLCore_RecSet_Operation_DelRecord_ConstraintsLogicLimitation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The minimum number of records per dynamic block is not reached for the record.
        /// </summary>
        public static string BLCore_RecSet_Operation_DelRecord_MinLimitation {
            get {
                return ResourceManager.GetString("BLCore_RecSet_Operation_DelRecord_MinLimitation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The record with name {0} is referenced by other records in the configuration.
        /// </summary>
        public static string BLCore_RecSet_Operation_DelRecord_ReferedByOthers {
            get {
                return ResourceManager.GetString("BLCore_RecSet_Operation_DelRecord_ReferedByOthers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Error occurs during operation.
        /// </summary>
        public static string BLCore_RecSet_Operation_GeneralError {
            get {
                return ResourceManager.GetString("BLCore_RecSet_Operation_GeneralError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The record &apos;{0}&apos; could not be created in the RM DB..
        /// </summary>
        public static string BLLDBUpgrade_CannotCreateRecord {
            get {
                return ResourceManager.GetString("BLLDBUpgrade_CannotCreateRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The record &apos;{0}&apos; requried by the record &apos;{1}&apos; could not be located in the RM DB.
        /// </summary>
        public static string BLLDBUpgrade_ChildRecordNotFound {
            get {
                return ResourceManager.GetString("BLLDBUpgrade_ChildRecordNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The field &apos;{0}&apos; was duplicated in Upgrade xml, but their type was different, please check..
        /// </summary>
        public static string BLLDBUpgrade_DuplicateFieldOfOtherType {
            get {
                return ResourceManager.GetString("BLLDBUpgrade_DuplicateFieldOfOtherType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The field &apos;{1}&apos; in set &apos;{0}&apos; is not any a proper type.
        /// </summary>
        public static string BLLDBUpgrade_InvalidFieldType {
            get {
                return ResourceManager.GetString("BLLDBUpgrade_InvalidFieldType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One of the record &apos;{0}&apos; required by the record &apos;{1}&apos; could not be located in the upgrade xml file.
        /// </summary>
        public static string BLLDBUpgrade_NodeNotFound {
            get {
                return ResourceManager.GetString("BLLDBUpgrade_NodeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add firmware package failed.
        /// </summary>
        public static string BLLOP_AddFirmwarePackage_Failed {
            get {
                return ResourceManager.GetString("BLLOP_AddFirmwarePackage_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add one record failed.
        /// </summary>
        public static string BLLOP_AddOneRecord_Failed {
            get {
                return ResourceManager.GetString("BLLOP_AddOneRecord_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add one record with input data failed.
        /// </summary>
        public static string BLLOP_AddOneRecordWithInputData_Failed {
            get {
                return ResourceManager.GetString("BLLOP_AddOneRecordWithInputData_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis list of firmware package information failed.
        /// </summary>
        public static string BLLOP_AnalysisListPackageInfo_Failed {
            get {
                return ResourceManager.GetString("BLLOP_AnalysisListPackageInfo_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis firmware package information failed.
        /// </summary>
        public static string BLLOP_AnalysisPackageInfo_Failed {
            get {
                return ResourceManager.GetString("BLLOP_AnalysisPackageInfo_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Append multiple records failed.
        /// </summary>
        public static string BLLOP_AppendMultipleRecords_Failed {
            get {
                return ResourceManager.GetString("BLLOP_AppendMultipleRecords_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply manufacturing variations operations failed.
        /// </summary>
        public static string BLLOP_ApplyMVO_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ApplyMVO_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requesting to assign records from server pool failed.
        /// </summary>
        public static string BLLOP_AssignRecordsFromServerPool_Failed {
            get {
                return ResourceManager.GetString("BLLOP_AssignRecordsFromServerPool_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Begin construct document failed.
        /// </summary>
        public static string BLLOP_BeginConstructDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_BeginConstructDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Begin edit document failed.
        /// </summary>
        public static string BLLOP_BeginEditDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_BeginEditDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transform from BL configuration document to CP configuration document failed.
        /// </summary>
        public static string BLLOP_BLDocumentToEMRadio_Failed {
            get {
                return ResourceManager.GetString("BLLOP_BLDocumentToEMRadio_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Caculate mismatch failed.
        /// </summary>
        public static string BLLOP_CaculateMismatch_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CaculateMismatch_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can add one record failed.
        /// </summary>
        public static string BLLOP_CanAddOneRecord_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CanAddOneRecord_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can add one record with input type failed.
        /// </summary>
        public static string BLLOP_CanAddOneRecordWithInputType_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CanAddOneRecordWithInputType_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requesting to retrieve records from server pool failed.
        /// </summary>
        public static string BLLOP_CanAssignRecordsFromServerPool_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CanAssignRecordsFromServerPool_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can delete one record failed.
        /// </summary>
        public static string BLLOP_CanDeleteOneRecord_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CanDeleteOneRecord_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can make copy and append set failed.
        /// </summary>
        public static string BLLOP_CanMakeCopyAndAppendSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CanMakeCopyAndAppendSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check whether the current status of the configuration are ready to save document failed.
        /// </summary>
        public static string BLLOP_CanSaveDoc_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CanSaveDoc_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check freon raido failed.
        /// </summary>
        public static string BLLOP_CheckFreonRadio_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CheckFreonRadio_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check whether it is a valid version failed.
        /// </summary>
        public static string BLLOP_CheckIsSupportedCPVersion_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CheckIsSupportedCPVersion_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Model Number In Alias Map failed.
        /// </summary>
        public static string BLLOP_CheckModelNumberInAliasMap_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CheckModelNumberInAliasMap_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear values of set name failed.
        /// </summary>
        public static string BLLOP_ClearValueOfSetName_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ClearValueOfSetName_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compile failed.
        /// </summary>
        public static string BLLOP_Compile_Failed {
            get {
                return ResourceManager.GetString("BLLOP_Compile_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert PCI fields to options failed.
        /// </summary>
        public static string BLLOP_ConvertPCIFieldsToOptions_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ConvertPCIFieldsToOptions_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy set from db node failed..
        /// </summary>
        public static string BLLOP_CopySetFromDBNode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CopySetFromDBNode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create structure of default configuration failed.
        /// </summary>
        public static string BLLOP_CreateDefaultConfigurationStructure_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CreateDefaultConfigurationStructure_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create default full document failed.
        /// </summary>
        public static string BLLOP_CreateDefaultFullDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_CreateDefaultFullDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decompile failed.
        /// </summary>
        public static string BLLOP_Decompile_Failed {
            get {
                return ResourceManager.GetString("BLLOP_Decompile_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete one record failed.
        /// </summary>
        public static string BLLOP_DeleteOneRecord_Failed {
            get {
                return ResourceManager.GetString("BLLOP_DeleteOneRecord_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete unused global records failed.
        /// </summary>
        public static string BLLOP_DeleteUnUsedGlobalRecords_Failed {
            get {
                return ResourceManager.GetString("BLLOP_DeleteUnUsedGlobalRecords_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dispose document failed.
        /// </summary>
        public static string BLLOP_DisposeDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_DisposeDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transform from CP configuration document to BL configuration document failed.
        /// </summary>
        public static string BLLOP_EMRadioToBLDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_EMRadioToBLDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter partial validation mode failed.
        /// </summary>
        public static string BLLOP_EnterPartialValidationMode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_EnterPartialValidationMode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evalutation the minimum option per record failed.
        /// </summary>
        public static string BLLOP_EvalutationMinimumOptionPerRecord_Failed {
            get {
                return ResourceManager.GetString("BLLOP_EvalutationMinimumOptionPerRecord_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit partial validation mode failed.
        /// </summary>
        public static string BLLOP_ExitPartialValiationMode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ExitPartialValiationMode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export db node from BL node failed..
        /// </summary>
        public static string BLLOP_ExportDBNodeFromBLNode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ExportDBNodeFromBLNode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export set from db node failed..
        /// </summary>
        public static string BLLOP_ExportDBNodeFromDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ExportDBNodeFromDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export as Gateway CFG failed.
        /// </summary>
        public static string BLLOP_ExportGWCFG_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ExportGWCFG_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export as hybrid format failed.
        /// </summary>
        public static string BLLOP_ExportPBA_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ExportPBA_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract fields from hybrid pairs failed.
        /// </summary>
        public static string BLLOP_ExtractFieldValueFromPBA_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ExtractFieldValueFromPBA_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract hybrid pairs from configuration package failed.
        /// </summary>
        public static string BLLOP_ExtractPbaFromConfigPackage_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ExtractPbaFromConfigPackage_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill missed configuration records failed.
        /// </summary>
        public static string BLLOP_FillMissedConfigurationRecords_Failed {
            get {
                return ResourceManager.GetString("BLLOP_FillMissedConfigurationRecords_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Look up and check PCI value failed.
        /// </summary>
        public static string BLLOP_FindAndcheckPCIFieldValue_Failed {
            get {
                return ResourceManager.GetString("BLLOP_FindAndcheckPCIFieldValue_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find set by set name failed.
        /// </summary>
        public static string BLLOP_FindRecordBySetName_Failed {
            get {
                return ResourceManager.GetString("BLLOP_FindRecordBySetName_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate configuration package failed.
        /// </summary>
        public static string BLLOP_GenerateConfigPackage_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GenerateConfigPackage_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate default configuration according to manufacturing variation operation failed.
        /// </summary>
        public static string BLLOP_GenerateDefaultEMRadioByMVO_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GenerateDefaultEMRadioByMVO_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate default radio recordset failed.
        /// </summary>
        public static string BLLOP_GenerateDefaultRadioBLNodeRecSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GenerateDefaultRadioBLNodeRecSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate mvo information from hybrid pair failed.
        /// </summary>
        public static string BLLOP_GenerateMVOEntryFromPBA_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GenerateMVOEntryFromPBA_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep a small amount of configuration data and generate a new configuration document failed.
        /// </summary>
        public static string BLLOP_GenerateNewEMRadioByAnotherRadio_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GenerateNewEMRadioByAnotherRadio_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get mapped available options collection of astro system failed.
        /// </summary>
        public static string BLLOP_GetASTROOptionsCollection_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetASTROOptionsCollection_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get available options collection failed.
        /// </summary>
        public static string BLLOP_GetAvailableOptionsCollection_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetAvailableOptionsCollection_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get baseline code plug version failed.
        /// </summary>
        public static string BLLOP_GetBaselineCPVersion_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetBaselineCPVersion_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get the setting of HybridCP from radio configuration failed.
        /// </summary>
        public static string BLLOP_GetBusinessModelOfConfigurationFromRadio_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetBusinessModelOfConfigurationFromRadio_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get available options of radio by ignoring bundled settings failed.
        /// </summary>
        public static string BLLOP_GetConfigurationOptions_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetConfigurationOptions_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetDataBlockTypeList failed.
        /// </summary>
        public static string BLLOP_GetDataBlockTypeList_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetDataBlockTypeList_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get dependent set list failed.
        /// </summary>
        public static string BLLOP_GetDependentSetList_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetDependentSetList_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get dynamic block size list failed.
        /// </summary>
        public static string BLLOP_GetDynamicBlockSizeList_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetDynamicBlockSizeList_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get embedded set name list failed.
        /// </summary>
        public static string BLLOP_GetEmbeddedSetNameList_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetEmbeddedSetNameList_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get field string value from block data failed.
        /// </summary>
        public static string BLLOP_GetFieldValueFromBlockData_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetFieldValueFromBlockData_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get FPS enabled options failed.
        /// </summary>
        public static string BLLOP_GetFPSEnabledOptions_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetFPSEnabledOptions_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get FPS fields name failed.
        /// </summary>
        public static string BLLOP_GetFPSFieldsName_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetFPSFieldsName_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get previous document according to current document and manufacturing variation level failed.
        /// </summary>
        public static string BLLOP_GetFullFilledDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetFullFilledDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get message for mismatched options failed.
        /// </summary>
        public static string BLLOP_GetMessageForMismatchedOptions_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetMessageForMismatchedOptions_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get model number list failed.
        /// </summary>
        public static string BLLOP_GetModelNumberList_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetModelNumberList_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get MTF data from radio operation failed.
        /// </summary>
        public static string BLLOP_GetMTFData_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetMTFData_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get manufacturing variation operation from BL document failed.
        /// </summary>
        public static string BLLOP_GetMVOEntryFromBLDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetMVOEntryFromBLDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get manufacturing variation operation from radio configuration failed.
        /// </summary>
        public static string BLLOP_GetMVOEntryFromRadio_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetMVOEntryFromRadio_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get New Num Threshold of RecSet failed.
        /// </summary>
        public static string BLLOP_GetNewNumThresOfRecSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetNewNumThresOfRecSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to get Options Field Name failed.
        /// </summary>
        public static string BLLOP_GetOptionsFieldName_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetOptionsFieldName_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get original reference set failed.
        /// </summary>
        public static string BLLOP_GetOriginalRefset_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetOriginalRefset_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get PCI Fields by Firmware failed.
        /// </summary>
        public static string BLLOP_GetPCIFieldsByFirmware_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetPCIFieldsByFirmware_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get ProductFamilyVersionsMap failed.
        /// </summary>
        public static string BLLOP_GetProductFamilyVersionsMap_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetProductFamilyVersionsMap_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get product identifier list failed.
        /// </summary>
        public static string BLLOP_GetProductIdentifierList_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetProductIdentifierList_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get maxiaml numbder of records per set contains no manufacturing variation operation failed.
        /// </summary>
        public static string BLLOP_GetRecSetNoMvoMaxNumber_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetRecSetNoMvoMaxNumber_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieve paths of reference recordsets for host reference fields failed.
        /// </summary>
        public static string BLLOP_GetRefFieldOriginalRefSetPaths_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetRefFieldOriginalRefSetPaths_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get data according to specific Version for saving to db failed.
        /// </summary>
        public static string BLLOP_GetSaveDataFromDoc_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetSaveDataFromDoc_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get set type and set nature from specified set name failed.
        /// </summary>
        public static string BLLOP_GetSetNatureTypeByRecsetSetName_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetSetNatureTypeByRecsetSetName_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get set product family failed.
        /// </summary>
        public static string BLLOP_GetSetProductFamily_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetSetProductFamily_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get options type of set failure.
        /// </summary>
        public static string BLLOP_GetSetTypeByRecsetSetName_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetSetTypeByRecsetSetName_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find and return the name of first found set available for sharing values.
        /// </summary>
        public static string BLLOP_GetShareableTopSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetShareableTopSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get supported versions failed.
        /// </summary>
        public static string BLLOP_GetSupportedVersions_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetSupportedVersions_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get sync data from configuration from failed.
        /// </summary>
        public static string BLLOP_GetSyncDataOfConfiguration_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetSyncDataOfConfiguration_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get available types of set failed..
        /// </summary>
        public static string BLLOP_GetTypesOfSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetTypesOfSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get possible Top set name failed.
        /// </summary>
        public static string BLLOP_GetTypesOfTopSetInSetMode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_GetTypesOfTopSetInSetMode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determine if has impact of additional configuration failed.
        /// </summary>
        public static string BLLOP_HasImpactConfiguration_Failed {
            get {
                return ResourceManager.GetString("BLLOP_HasImpactConfiguration_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import hybrid format failed.
        /// </summary>
        public static string BLLOP_ImportPBA_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ImportPBA_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified upgrade package was invalid.
        /// </summary>
        public static string BLLOP_Invalid_Upgrade_Package {
            get {
                return ResourceManager.GetString("BLLOP_Invalid_Upgrade_Package", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is document ready for edit failed.
        /// </summary>
        public static string BLLOP_IsDocumentReadyForEdit_Failed {
            get {
                return ResourceManager.GetString("BLLOP_IsDocumentReadyForEdit_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is new document failed.
        /// </summary>
        public static string BLLOP_IsNewDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_IsNewDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Judge is new record failed.
        /// </summary>
        public static string BLLOP_IsNewRecord_Failed {
            get {
                return ResourceManager.GetString("BLLOP_IsNewRecord_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Judge Refer Field Need Load Set failed.
        /// </summary>
        public static string BLLOP_IsReferFieldNeedLoadSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_IsReferFieldNeedLoadSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Judge set need sync data failed.
        /// </summary>
        public static string BLLOP_IsSetTypeNeedSync_Failed {
            get {
                return ResourceManager.GetString("BLLOP_IsSetTypeNeedSync_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verify the type in top set mode failed.
        /// </summary>
        public static string BLLOP_IsWeakTypeSetForTopSetInSetMode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_IsWeakTypeSetForTopSetInSetMode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load RecSet in dependent set failed.
        /// </summary>
        public static string BLLOP_LoadDepSetUponSetMode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_LoadDepSetUponSetMode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The load of configuration data failed.
        /// </summary>
        public static string BLLOP_LoadRadioIntoDocument_Failed {
            get {
                return ResourceManager.GetString("BLLOP_LoadRadioIntoDocument_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make copy of the specified set and append a new embedded set failed.
        /// </summary>
        public static string BLLOP_MakeCopyAndAppendEmbeddedSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_MakeCopyAndAppendEmbeddedSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify Target Pba Object forRestoreJob failed.
        /// </summary>
        public static string BLLOP_ModifyTargetPbaObject_forRestoreJob_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ModifyTargetPbaObject_forRestoreJob_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add top record and its child recordset recursively in setmode failed.
        /// </summary>
        public static string BLLOP_NewOneTopRecordInSetMode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_NewOneTopRecordInSetMode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add top record with input set name and set type and its child recordset recursively in setmode failed.
        /// </summary>
        public static string BLLOP_NewOneTopRecordInSetModeWithInput_Failed {
            get {
                return ResourceManager.GetString("BLLOP_NewOneTopRecordInSetModeWithInput_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Openning configuration failed.
        /// </summary>
        public static string BLLOP_OpenConfiguration_Failed {
            get {
                return ResourceManager.GetString("BLLOP_OpenConfiguration_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open configuration set failed.
        /// </summary>
        public static string BLLOP_OpenConfigurationSet_Failed {
            get {
                return ResourceManager.GetString("BLLOP_OpenConfigurationSet_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Populate ValidationFields failed.
        /// </summary>
        public static string BLLOP_PopulateValidationFields_Failed {
            get {
                return ResourceManager.GetString("BLLOP_PopulateValidationFields_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read radio operation failed.
        /// </summary>
        public static string BLLOP_ReadRadio_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ReadRadio_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset value of fields by manufacturing variation operations failed.
        /// </summary>
        public static string BLLOP_ResetFieldByMVO_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ResetFieldByMVO_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieve sets list failed.
        /// </summary>
        public static string BLLOP_RetreiveSetsList_Failed {
            get {
                return ResourceManager.GetString("BLLOP_RetreiveSetsList_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieve mandantory sets failed.
        /// </summary>
        public static string BLLOP_RetrieveMandantorySets_Failed {
            get {
                return ResourceManager.GetString("BLLOP_RetrieveMandantorySets_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicated key of Radio Models in SAC.
        /// </summary>
        public static string BLLOP_SAC_Duplicated_Key {
            get {
                return ResourceManager.GetString("BLLOP_SAC_Duplicated_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid Sites of Radio Models in SAC should not be Empty.
        /// </summary>
        public static string BLLOP_SAC_Valid_Sites_Empty {
            get {
                return ResourceManager.GetString("BLLOP_SAC_Valid_Sites_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecting reference record from server pool failed.
        /// </summary>
        public static string BLLOP_SelectRefRecordFromServerPool_Failed {
            get {
                return ResourceManager.GetString("BLLOP_SelectRefRecordFromServerPool_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The application failed to set some of the licenses.
        /// </summary>
        public static string BLLOP_SetApplicationLicenses_Failed {
            get {
                return ResourceManager.GetString("BLLOP_SetApplicationLicenses_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set constaint level via BL configuration failed.
        /// </summary>
        public static string BLLOP_SetConstaintLevel_Failed {
            get {
                return ResourceManager.GetString("BLLOP_SetConstaintLevel_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set view options fields failed.
        /// </summary>
        public static string BLLOP_SetVirtualRadioOptionsFields_PCI_Failed {
            get {
                return ResourceManager.GetString("BLLOP_SetVirtualRadioOptionsFields_PCI_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spell checking and validation of range, pattern failed.
        /// </summary>
        public static string BLLOP_SpellCheck_Failed {
            get {
                return ResourceManager.GetString("BLLOP_SpellCheck_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicated key of Radio Models in TGSA.
        /// </summary>
        public static string BLLOP_TGSA_Duplicated_Key {
            get {
                return ResourceManager.GetString("BLLOP_TGSA_Duplicated_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid Sites of Radio Models in TGSA should not be Empty.
        /// </summary>
        public static string BLLOP_TGSA_Valid_Sites_Empty {
            get {
                return ResourceManager.GetString("BLLOP_TGSA_Valid_Sites_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try to generate and set the value of field by String value failed.
        /// </summary>
        public static string BLLOP_TrySetFieldValueByStringValue_Failed {
            get {
                return ResourceManager.GetString("BLLOP_TrySetFieldValueByStringValue_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update time stamp and set name with BLDocument failed.
        /// </summary>
        public static string BLLOP_UpdateTimeStampAndSetName_Failed {
            get {
                return ResourceManager.GetString("BLLOP_UpdateTimeStampAndSetName_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validate flashcode failed.
        /// </summary>
        public static string BLLOP_ValidateFlashcode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ValidateFlashcode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validate model number and flashcode failed.
        /// </summary>
        public static string BLLOP_ValidateModelNumberAndFlashcode_Failed {
            get {
                return ResourceManager.GetString("BLLOP_ValidateModelNumberAndFlashcode_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write radio operation failed.
        /// </summary>
        public static string BLLOP_WriteRadio_Failed {
            get {
                return ResourceManager.GetString("BLLOP_WriteRadio_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more block in the configuration are missing.
        /// </summary>
        public static string BLOCKINCONFIGURATIONMISSING {
            get {
                return ResourceManager.GetString("BLOCKINCONFIGURATIONMISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error encountered during operation: {0}.
        /// </summary>
        public static string BLOperation_General {
            get {
                return ResourceManager.GetString("BLOperation_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth Id.
        /// </summary>
        public static string Bluetooth_Id {
            get {
                return ResourceManager.GetString("Bluetooth_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value of Bluetooth DUN peer IP should be in the form XXX.XXX.XXX.
        /// </summary>
        public static string BluetoothDUNPeerIP_IP_NotProperFormat {
            get {
                return ResourceManager.GetString("BluetoothDUNPeerIP_IP_NotProperFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth DUN peer IP should be set to a valid value.
        /// </summary>
        public static string BluetoothDUNPeerIP_Missing {
            get {
                return ResourceManager.GetString("BluetoothDUNPeerIP_Missing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth DUN peer IP should be different from Bluetooth PAN network base address.
        /// </summary>
        public static string BluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("BluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peer IP and Sub IP are the same.
        /// </summary>
        public static string BluetoothDUNPeerIP_NoSame_PeerIP {
            get {
                return ResourceManager.GetString("BluetoothDUNPeerIP_NoSame_PeerIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth DUN peer IP should be different from Bluetooth DUN subscriber IP.
        /// </summary>
        public static string BluetoothDUNPeerIP_NoSame_SubIP {
            get {
                return ResourceManager.GetString("BluetoothDUNPeerIP_NoSame_SubIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP is not proper format.
        /// </summary>
        public static string BluetoothDUNPeerIP_NotProperFormat {
            get {
                return ResourceManager.GetString("BluetoothDUNPeerIP_NotProperFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth DUN subscriber IP should be set to a valid value.
        /// </summary>
        public static string BluetoothDUNSubIP_Missing {
            get {
                return ResourceManager.GetString("BluetoothDUNSubIP_Missing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth DUN subscriber IP should be different from Bluetooth DUN peer IP.
        /// </summary>
        public static string BluetoothDUNSubIP_NoSame_BDUNPeerIP {
            get {
                return ResourceManager.GetString("BluetoothDUNSubIP_NoSame_BDUNPeerIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth DUN subscriber IP should be different from Bluetooth PAN network base address.
        /// </summary>
        public static string BluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("BluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot be set to the same as Location server IP address.
        /// </summary>
        public static string BlueToothDunSubIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("BlueToothDunSubIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peer IP and subscriber IP are the same.
        /// </summary>
        public static string BluetoothDUNSubIP_NoSame_PeerIP {
            get {
                return ResourceManager.GetString("BluetoothDUNSubIP_NoSame_PeerIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub IP and Subscriber IP are the same..
        /// </summary>
        public static string BluetoothDUNSubIP_NoSame_SubIP {
            get {
                return ResourceManager.GetString("BluetoothDUNSubIP_NoSame_SubIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value of Bluetooth DUN subscriber IP should be in the form XXX.XXX.XXX.
        /// </summary>
        public static string BluetoothDUNSubscriberIP_IP_NotProperFormat {
            get {
                return ResourceManager.GetString("BluetoothDUNSubscriberIP_IP_NotProperFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boot image commit failed.
        /// </summary>
        public static string BootCommitFailure {
            get {
                return ResourceManager.GetString("BootCommitFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boot image jump execution failed.
        /// </summary>
        public static string BootJumpExecutionFailure {
            get {
                return ResourceManager.GetString("BootJumpExecutionFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boot loader is missing.
        /// </summary>
        public static string BOOTLOADERMISSING {
            get {
                return ResourceManager.GetString("BOOTLOADERMISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boot loader failed.
        /// </summary>
        public static string BootLoadFailure {
            get {
                return ResourceManager.GetString("BootLoadFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit is configured as portable and mobile.
        /// </summary>
        public static string BothPortableAndMobile {
            get {
                return ResourceManager.GetString("BothPortableAndMobile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed build radio configuration from pba messages.
        /// </summary>
        public static string BuildRcmpFail {
            get {
                return ResourceManager.GetString("BuildRcmpFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bundle message operation failed.
        /// </summary>
        public static string BundleMessageFailure {
            get {
                return ResourceManager.GetString("BundleMessageFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Migration from an older version of CA Certificates has failed; refer to log file..
        /// </summary>
        public static string CACertificatesMigration {
            get {
                return ResourceManager.GetString("CACertificatesMigration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAI cannot be empty.
        /// </summary>
        public static string CAI_Cannot_Empty {
            get {
                return ResourceManager.GetString("CAI_Cannot_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAI format error; CAI should be in the form of [&lt;0-9&gt;|&lt;A-Z&gt;|&lt;a-z&gt;]*.
        /// </summary>
        public static string CAI_FormatError {
            get {
                return ResourceManager.GetString("CAI_FormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect Value: Valid range is 0x0000-0xffff.
        /// </summary>
        public static string CAI_RangeError {
            get {
                return ResourceManager.GetString("CAI_RangeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call Page.
        /// </summary>
        public static string Call_Page {
            get {
                return ResourceManager.GetString("Call_Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read/Write/Fix/Tuner/SendData Access Level.
        /// </summary>
        public static string Cancel_Access_Level {
            get {
                return ResourceManager.GetString("Cancel_Access_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Cancel_Id {
            get {
                return ResourceManager.GetString("Cancel_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancels job.
        /// </summary>
        public static string Cancel_Tooltip {
            get {
                return ResourceManager.GetString("Cancel_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Job.
        /// </summary>
        public static string CancelJob_BatchJobName {
            get {
                return ResourceManager.GetString("CancelJob_BatchJobName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelling.
        /// </summary>
        public static string Cancelling {
            get {
                return ResourceManager.GetString("Cancelling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot be empty.
        /// </summary>
        public static string Cannot_be_empty {
            get {
                return ResourceManager.GetString("Cannot_be_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot change expiration of an expired job.
        /// </summary>
        public static string Cannot_change_expiration {
            get {
                return ResourceManager.GetString("Cannot_change_expiration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot Connect to Discovery Server.
        /// </summary>
        public static string CANNOT_CONNECT_TO_DISCOVERYSERVER {
            get {
                return ResourceManager.GetString("CANNOT_CONNECT_TO_DISCOVERYSERVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot connect to target server.
        /// </summary>
        public static string CANNOT_CONNECT_TO_TARGET_SERVER {
            get {
                return ResourceManager.GetString("CANNOT_CONNECT_TO_TARGET_SERVER", resourceCulture);
            }
        }
    }
}
