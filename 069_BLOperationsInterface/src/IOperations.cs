/*
 * Declares the facade through which callers work on BL documents. It covers record and set
 * editing, with Can checks beside the edits; creating and opening documents from configurations,
 * DB nodes or MVO entries; save and sync queries; package analysis; and stored data upgrades.
 * Several members have exactly the same signatures as members of the narrower interfaces in
 * BL.Operations.Interfaces.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface.Object;
using BL.Core.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.Common.LegacyCustomException;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Operations.Interface
{
    /// <summary>
    /// The BL operations facade (BL.Operations.Operations, handed out by OperationFactory): open
    /// and create documents, edit records and sets, save, sync and upgrade stored data.
    /// </summary>
    public interface IOperations
    {
        /// <summary>
        /// Returns the new record, while CanAddOneRecord and CanAddOneRecordWithInputType sit
        /// beside the add methods as yes or no checks.
        /// </summary>
        IRecord AddOneRecord(IRecSet recset);

        /// <summary>
        /// Input pairs map a string key to an object value, the same shape
        /// NewOneTopRecordInSetModeWithInput takes.
        /// </summary>
        IRecord AddOneRecordWithInputData(IRecSet recSet, IList<KeyValuePair<string, object>> inputData);

        void AppendMultipleRecords(IRecSet recset, int num);

        /// <summary>
        /// dellstUUID holds record UUIDs as strings, the same form DeleteOneRecord and
        /// DeleteRecords take.
        /// </summary>
        void AssignRecordsFromServerPool(IRecSet recSet, DBNode addedDBNode, List<string> dellstUUID);

        /// <summary>
        /// Takes every change as a pair of field and value in a single call, unlike
        /// TrySetFieldValueByStringValue, which sets one field from text and reports the outcome as
        /// a bool.
        /// </summary>
        void BatchSetFieldsValueInOneOperation(IBLDocument doc, IList<KeyValuePair<IField, object>> changedData);

        void BeginEditDocument(IBLDocument doc);

        /// <summary>
        /// Returns the verdict and hands out its reasons as a list of CPSMessage;
        /// CanMakeCopySetEnhance follows the same pattern.
        /// </summary>
        bool CanAddEnhance(IRecSet recset, int duplicatedCount, out List<CPSMessage> error);

        bool CanAddOneRecord(IRecSet recset);

        /// <summary>
        /// Of the two overloads, this one also reports a CommonErrorCode through out, while the
        /// other returns only the bool.
        /// </summary>
        bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList, out CommonErrorCode errorCode);

        bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList);

        bool CanMoveRecordDown(IRecSet recset, ISet set);

        bool CanMoveRecordUp(IRecSet recset, ISet set);

        Configuration ConvertDocument(IBLDocument doc, ConfigurationOriginalRadioInformation _ConfigurationOriginalRadioInformation);

        void DeleteOneRecord(ISet set, string delRecordUUID);

        void DeleteRecords(ISet set, IList<string> lstDelRecords);

        /// <summary>
        /// The upgrade members take the PAC type with a DataModelVersionInfo, a DBNode or an
        /// upgrade set. FinalizeDBUpgrade returns a BLEditSaveDataArg, the same type
        /// GetSaveDataFromDoc returns.
        /// </summary>
        DBUpgradeInfo GetDBUpgradeInfo(PACType pacType, DataModelVersionInfo sourceVersion);

        IList<DBUpgradeResolverSetRequest> GetDBUpgradeResolverSetRequests(PACType pacType, DataModelVersionInfo toVersion);

        DBResolverSaveData ResolveDBSet(PACType pacType, DBUpgradeSet set);

        DBUpgradeFinalizeInfo GetDBUpgradeFinalizeInfo(PACType pacType, DataModelVersionInfo sourceVersion);

        /// <summary>
        /// GetSetNatureTypeByRecsetSetName uses the same key of PAC type and set name.
        /// </summary>
        RelationShipType GetSetTypeByRecsetSetName(PACType pacType, string setName);

        bool CanAddOneRecordWithInputType(IRecSet recSet, KeyValuePair<string, object> inputData);

        bool CanAssignCopySetFromServerPool(IRecSet recset, Dictionary<string, int> weakTypeAndRecordsCount, string delRecordUUID);

        bool CanMakeCopyAndAppendSet(IRecord record, bool isNeedCopyForceLoadSet);

        bool CanMakeCopySetEnhance(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet, out List<CPSMessage> error);

        bool CanSaveDoc(PACType curPac, IBLDocument doc);

        void ClearAllRecordsSetName(IBLDocumentInternal blDocInternal, IList<IRecord> records);

        List<IRecord> CopySetFromDBNode(IBLDocument doc, DBNode dbnode);

        IBLDocument CreateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry);

        IBLDocument CreateDefaultConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry);

        List<IRecord> DeepGetForceLoadRecords(IRecord record);

        void DeleteUnUsedGlobalRecords(IRecSet globalRecset);

        DBNode ExportDBNodeFromDocument(IBLDocument doc);

        BLEditSaveDataArg FinalizeDBUpgrade(PACType pacType, DBNode set);

        IRecord FindRecordBySetName(IBLDocument doc, string setName);

        /// <summary>
        /// Takes a PbaObject, the type ICompileOperation.Compile returns, together with the product
        /// family and device info.
        /// </summary>
        MVOEntry GenerateMVOEntryFromPBA(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo);

        List<Guid> GetDependentSetList(PACType curPac, DBNode dbNode);

        IList<IRecSet> GetEmbeddedSetFromTopRecord(IRecord topRecord, string setTypeName);

        List<string> GetEmbeddedSetNameList(PACType pacType, string topSetName);

        /// <summary>
        /// The int? value of each pair can be null.
        /// </summary>
        IList<KeyValuePair<string, int?>> GetListFieldLov(IRecSet recSet, string listFieldName);

        int GetNewNumThresOfRecSet(IRecSet recSet);

        List<string> GetOriginalRefset(PACType pacType, string recsetName, string fieldName);

        string GetParentSetName(PACType pacType, string embeddedSetName);

        /// <summary>
        /// Returns one maximum for each product family, for the set name under the given PAC.
        /// </summary>
        Dictionary<ProductFamily, int> GetRecSetNoMvoMaxNumber(PACType pacType, string setName);

        IList<KeyValuePair<Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo, Package>> AnalysisListPackageInfo(IList<Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo> FileLst, PACType pacType, PackageType pkgType);

        IList<string> GetRefFieldOriginalRefSetPaths(IRecSet recSet, string refFieldName);

        IList<IRefField> GetRefFieldsIfValueUnavailable(IList<IRecord> topRecordList);

        /// <summary>
        /// isSubmitToServer defaults to false, and the returned BLEditSaveDataArg is what
        /// UpdateTimeStampAndSetName takes back together with the record summaries.
        /// </summary>
        BLEditSaveDataArg GetSaveDataFromDoc(PACType curPac, IBLDocument doc, bool isSubmitToServer = false);

        NatureType GetSetNatureTypeByRecsetSetName(PACType pacType, string setName);

        IReadOnlyList<ProductFamily> GetSetProductFamily(string setName, PACType pacType);

        List<string> GetShareableTopSet(ProductFamily productFamily);

        int GetThresholdNumForAdd(IRecSet recset);

        int GetThresholdNumForLocalCopy(IRecord targetRecord, bool isNeedCopyForceLoadSet);

        IRecSet GetTopRecSet(INode blNode);

        IRecord GetTopReocrd(INode blNode);

        string GetTopSetName(PACType pacType, string setName);

        KeyValuePair<string, IList<string>> GetTypesOfSet(IRecSet recSet);

        KeyValuePair<string, IList<string>> GetTypesOfTopSetInSetMode(string setName, PACType pacType);

        bool HasImpactConfiguration(IBLDocument doc);

        void InitBLLCache(PACType curPac);

        DBNode InitDBNodeToLatestStruct(PACType pacType, DBNode set);

        bool IsNewDocument(IBLDocument doc);

        bool IsNewRecord(IRecord record);

        bool IsReferFieldNeedLoadSet(PACType curPac, IRefField field);

        bool IsSetTypeNeedSync(string SetName, PACType pacType);

        bool IsShareableSet(PACType pacType, string setName);

        bool IsWeakTypeSetForTopSetInSetMode(string setName, PACType pacType);

        void LoadDepSetUponSetMode(IBLDocument doc, DBNode dbNode);

        List<KeyValuePair<IRecord, IRecord>> MakeCopyMultipleNonShareableTopSetAndMultipleEmbeddedSet(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet, bool isForceloadTargetRecord);

        IBLDocument NewOneTopRecordInSetMode(string setName, PACType pacType);

        IBLDocument NewOneTopRecordInSetModeWithInput(string setName, PACType pacType, IList<KeyValuePair<string, object>> inputs);

        /// <summary>
        /// mvo defaults to null, so a configuration can be opened without an MVO entry.
        /// </summary>
        IBLDocument OpenConfiguration(Configuration config, MVOEntry mvo = null);

        IBLDocument OpenConfigurationSet(DBNode node, PACType pacType);

        void ResetValueUnknownReferFields(IList<IRecord> topRecordList);

        List<string> RetreiveSetsList(PACType pacType);

        void SelectRefRecordFromServerPool(IRefField refField, DBNode addedDBNode);

        bool TrySetFieldValueByStringValue(IField blField, string strValue);

        void UpdateTimeStampAndSetName(IBLDocument doc, IList<RecordSummary> recordSummary, BLEditSaveDataArg saveData);

        /// <summary>
        /// Takes the configuration's current data model version alongside the configuration itself.
        /// </summary>
        Configuration UpgradeLegacyConfToLast(PACType pacType, Configuration config, DataModelVersionInfo currentConfVersion);
    }
}
