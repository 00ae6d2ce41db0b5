/*
 * Declares, as signatures only, the operations for opening and creating configuration documents
 * (IBLDocument), querying set metadata per PACType, adding, copying, moving and deleting records
 * in record sets, and collecting save data from a document. Many members pair a bool Can... query
 * with an action of matching name, such as CanDeleteRecords with DeleteRecords or CanAddOneRecord
 * with AddOneRecord. Several queries also hand back an out value alongside the bool, either a
 * CommonErrorCode or a list of CPSMessage entries. Every member is public by being an interface
 * member, so an implementation must provide all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Operations;
using Pritatro.Common.LegacyCustomException;
using BL.Operations.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using BL.Constructor.Interface;
using BL.Operations.PacSpecialLogic.Service;
using BL.Compile.Interface;
using CommonUtility;

namespace RMCBLL.Interfaces
{
    /// <summary>
    /// The editing operations the configuration editor calls on documents, sets and records:
    /// RMCBLLFactory.Get_EditorOperations_SingleInstance hands out the one EditorOperations.
    /// </summary>
    public interface IEditorOperations
    {
        /// <summary>
        /// Returns an IReadOnlyList, so the product families of the set cannot be changed through
        /// the returned reference.
        /// </summary>
        IReadOnlyList<Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily> GetSetProductFamily(string setName, Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType);

        bool IsWeakTypeSetForTopSetInSetMode(string setName, Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType);

        bool IsSetTypeNeedSync(string SetName, Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType);

        /// <summary>
        /// Each entry pairs a string key with a nullable int, so the signature allows
        /// list-of-values entries that carry no number.
        /// </summary>
        IList<KeyValuePair<string, int?>> GetListFieldLov(BL.Core.Interface.IRecSet recSet, string listFieldName);

        List<string> GetEmbeddedSetNameList(Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType, string topSetName);

        bool IsReferFieldNeedLoadSet(Pritatro.CommonCPS.Server.CommonDBConstants.PACType curPac, BL.Core.Interface.IRefField field);

        IRecord FindRecordBySetName(IBLDocument doc, string setName);

        /// <summary>
        /// Gives one int per ProductFamily for the named set of the given PACType.
        /// </summary>
        Dictionary<ProductFamily, int> GetRecSetNoMvoMaxNumber(PACType pacType, string setName);

        /// <summary>
        /// The MVOEntry parameter is optional and defaults to null, so a call may pass only the
        /// Configuration.
        /// </summary>
        IBLDocument OpenConfiguration(Configuration config,MVOEntry mvo=null);

        IBLDocument CreateDefaultConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry);

        /// <summary>
        /// Takes the same ProductFamily and MVOEntry as CreateDefaultConfigurationStructure above,
        /// and likewise returns a document.
        /// </summary>
        IBLDocument CreateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry);

        bool IsShareableSet(PACType pacType, string setName);

        NatureType GetSetNatureTypeByRecsetSetName(PACType pacType, string setName);

        RelationShipType GetSetTypeByRecsetSetName(PACType pacType, string setName);

        bool IsNewDocument(IBLDocument doc);

        List<IRecord> DeepGetForceLoadRecords(IRecord record);

        bool IsNewRecord(IRecord record);

        List<string> RetreiveSetsList(Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType);

        IList<string> GetRefFieldOriginalRefSetPaths(IRecSet recSet,string refFieldName);

        bool CanMakeCopyAndAppendSet(BL.Core.Interface.IRecord record, bool isNeedCopyForceLoadSet);

        /// <summary>
        /// Besides the bool, the out parameter returns a list of CPSMessage entries; as C#
        /// requires, any implementation must assign it on every return path, including when the
        /// answer is true.
        /// </summary>
        bool CanMakeCopySetEnhance(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet, out List<CPSMessage> error);

        /// <summary>
        /// Same shape as CanMakeCopySetEnhance: a bool verdict plus an out list of CPSMessage
        /// entries, here for a record set and a duplicate count.
        /// </summary>
        bool CanAddEnhance(IRecSet recset, int duplicatedCount, out List<CPSMessage> error);

        int GetThresholdNumForLocalCopy(IRecord targetRecord, bool isNeedCopyForceLoadSet);

        int GetThresholdNumForAdd(IRecSet recset);

        void UpdateTimeStampAndSetName(IBLDocument doc, IList<RecordSummary> recordSummary, BLEditSaveDataArg saveData);

        IBLDocument OpenConfigurationSet(DBNode node, PACType pacType);

        string GetParentSetName(PACType pacType, string embeddedSetName);

        bool CanDeleteOneRecord(ISet set, string delRecordUUID);

        /// <summary>
        /// Overload of the two-argument CanDeleteOneRecord that also returns a CommonErrorCode
        /// through an out parameter; the shorter form gives only the bool.
        /// </summary>
        bool CanDeleteOneRecord(ISet set, string delRecordUUID, out CommonErrorCode errorCode);

        /// <summary>
        /// Takes the same setName and PACType as NewOneTopRecordInSetMode, plus a list of
        /// string/object pairs as inputs.
        /// </summary>
        IBLDocument NewOneTopRecordInSetModeWithInput(string setName, PACType pacType, IList<KeyValuePair<string, object>> inputs);

        KeyValuePair<string, IList<string>> GetTypesOfTopSetInSetMode(string setName, PACType pacType);

        /// <summary>
        /// Same input shape as NewOneTopRecordInSetModeWithInput, but works on an existing record
        /// set and returns a single record instead of a document.
        /// </summary>
        IRecord AddOneRecordWithInputData(BL.Core.Interface.IRecSet recSet, IList<KeyValuePair<string, object>> inputs);

        bool CanAddOneRecordWithInputType(IRecSet recSet, KeyValuePair<string, object> typeField);

        KeyValuePair<string, IList<string>> GetTypesOfSet(BL.Core.Interface.IRecSet recSet);

        void DeleteOneRecord(ISet set, string delRecordUUID);

        void DeleteUnUsedGlobalRecords(IRecSet globalRecset);

        void SelectRefRecordFromServerPool(BL.Core.Interface.IRefField refField, DBNode addedDBNode);

        void AssignRecordsFromServerPool(IRecSet recSet, DBNode addedDBNode, List<string> dellstUUID);

        int GetNewNumThresOfRecSet(IRecSet recSet);

        bool CanAssignCopySetFromServerPool(IRecSet recset, Dictionary<string, int> weakTypeAndRecordsCount, string delRecordUUID);

        List<IRecord> CopySetFromDBNode(IBLDocument doc, DBNode dbnode);

        bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList);

        /// <summary>
        /// Overload of the two-argument CanDeleteRecords that also returns a CommonErrorCode
        /// through an out parameter.
        /// </summary>
        bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList, out CommonErrorCode errorCode);

        bool CanMoveRecordDown(IRecSet recset, ISet set);

        bool CanMoveRecordUp(IRecSet recset, ISet set);

        void AppendMultipleRecords(IRecSet recset, int num);

        IRecord AddOneRecord(IRecSet recSet);

        bool CanAddOneRecord(IRecSet recset);

        IBLDocument NewOneTopRecordInSetMode(string setName, PACType pacType);

        /// <summary>
        /// isSubmitToServer is optional and defaults to false when omitted.
        /// </summary>
        BLEditSaveDataArg GetSaveDataFromDoc(PACType curPac, IBLDocument doc, bool isSubmitToServer = false);

        bool HasImpactConfiguration(IBLDocument doc);

        bool CanSaveDoc(PACType curPac, IBLDocument doc);

        List<Guid> GetDependentSetList(PACType curPac, DBNode dbNode);

        void LoadDepSetUponSetMode(IBLDocument doc, DBNode dbNode);

        /// <summary>
        /// Returns the results as KeyValuePair&lt;IRecord, IRecord&gt; pairs, one record paired
        /// with another, rather than as a flat list.
        /// </summary>
        List<KeyValuePair<IRecord, IRecord>> MakeCopyMultipleNonShareableTopSetAndMultipleEmbeddedSet(IRecord record, int targetCount, bool isNeedCopyForceLoadSet, bool isForceloadTargetRecord);

        List<string> GetOriginalRefset(PACType pacType, string recsetName, string fieldName);

        void DeleteRecords(ISet set, IList<string> lstDelRecords);

        string GetTopSetName(PACType pacType, string setName);

        PreloadSetting GetPreloadFields(PACType pac);

        string GetVirtualPreloadField(PACType pacType, string setType, string fieldName, IDictionary<string, string> preparedFields);

        bool FixupCanReset(PACType pacType, string fieldName, bool canReset);

        List<string> GetShareableTopSet(ProductFamily productFamily);

        void BatchSetFieldsValueInOneOperation(IBLDocument doc, IList<KeyValuePair<BL.Core.Interface.IField, object>> changedData);

        IRecSet GetTopRecSet(INode blNode);

        IRecord GetTopRecord(INode blNode);

        void ResetValueUnknownReferFields(IList<IRecord> topRecordList);

        IList<IRefField> GetRefFieldsIfValueUnavailable(IList<IRecord> topRecordList);

        IList<IRecSet> GetEmbeddedSetFromTopRecord(IRecord topRecord, string setTypeName);

        void InitBLLCache(PACType curPac);

        Configuration ConvertDocument(IBLDocument doc, ConfigurationOriginalRadioInformation _ConfigurationOriginalRadioInformation);

        /// <summary>
        /// The only member here that takes IBLDocumentInternal rather than IBLDocument, so callers
        /// need that interface to use it.
        /// </summary>
        void ClearAllRecordsSetName(IBLDocumentInternal blDocInternal, IList<IRecord> records);

        IRecord GetBLRecordByUUID(IBLDocument doc, string uuid);

        IBLDocument CopyRadioDataIntoDocument(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio);

        void BeginEditDocument(IBLDocument doc);
    }
}
