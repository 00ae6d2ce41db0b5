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
using RMCBLL.Interfaces;

namespace RMCBLL.Implementation
{
    /// <summary>
    /// Editor-facing facade over the shared operations service. Nearly every member forwards its
    /// arguments unchanged to OperationFactory.Instance and returns that result as is, so null,
    /// empty and failure behaviour comes from the service. Only GetBLRecordByUUID does its own
    /// work, and a few members go to other providers.
    /// </summary>
    public class EditorOperations : RMCBLL.Interfaces.IEditorOperations
    {
        /// <summary>
        /// Forwards to the shared service. The list comes back as a read-only view, so callers
        /// cannot add or remove product families through it.
        /// </summary>
        public IReadOnlyList<Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily> GetSetProductFamily(string setName, Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType)
        {
            return OperationFactory.Instance.GetSetProductFamily(setName, pacType);
        }

        public bool IsWeakTypeSetForTopSetInSetMode(string setName, Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType)
        {
            return OperationFactory.Instance.IsWeakTypeSetForTopSetInSetMode(setName, pacType);
        }

        public bool IsSetTypeNeedSync(string SetName, Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType)
        {
            return OperationFactory.Instance.IsSetTypeNeedSync(SetName, pacType);            
        }

        /// <summary>
        /// Returns name and value pairs for a list field. The value is nullable, so an entry can
        /// carry a label with no number.
        /// </summary>
        public IList<KeyValuePair<string, int?>> GetListFieldLov(BL.Core.Interface.IRecSet recSet, string listFieldName)
        {
            return OperationFactory.Instance.GetListFieldLov(recSet, listFieldName);
        }

        public List<string> GetEmbeddedSetNameList(Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType, string topSetName)
        {
            return OperationFactory.Instance.GetEmbeddedSetNameList(pacType, topSetName);
        }

        public bool IsReferFieldNeedLoadSet(Pritatro.CommonCPS.Server.CommonDBConstants.PACType curPac, BL.Core.Interface.IRefField field)
        {
            return OperationFactory.Instance.IsReferFieldNeedLoadSet(curPac, field);
        }

        public IRecord FindRecordBySetName(IBLDocument doc, string setName)
        {
            return OperationFactory.Instance.FindRecordBySetName(doc, setName);
        }

        public Dictionary<ProductFamily, int> GetRecSetNoMvoMaxNumber(PACType pacType, string setName)
        {
            return OperationFactory.Instance.GetRecSetNoMvoMaxNumber(pacType, setName);
        }

        /// <summary>
        /// The MVO entry is optional. When it is omitted, null goes to the service unchanged.
        /// </summary>
        public IBLDocument OpenConfiguration(Configuration config,MVOEntry mvo=null)
        {
            return OperationFactory.Instance.OpenConfiguration(config, mvo);
        }

        public IBLDocument CreateDefaultConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            return OperationFactory.Instance.CreateDefaultConfigurationStructure(productFamily, mvoEntry);
        }

        public IBLDocument CreateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            return OperationFactory.Instance.CreateDefaultConfiguration(productFamily, mvoEntry);
        }

        public bool IsShareableSet(PACType pacType, string setName)
        {
            return OperationFactory.Instance.IsShareableSet(pacType, setName);
        }

        public NatureType GetSetNatureTypeByRecsetSetName(PACType pacType, string setName)
        {
            return OperationFactory.Instance.GetSetNatureTypeByRecsetSetName(pacType, setName);
        }

        public RelationShipType GetSetTypeByRecsetSetName(PACType pacType, string setName)
        {
            return OperationFactory.Instance.GetSetTypeByRecsetSetName(pacType, setName);
        }

        public bool IsNewDocument(IBLDocument doc)
        {
            return OperationFactory.Instance.IsNewDocument(doc);
        }

        public List<IRecord> DeepGetForceLoadRecords(IRecord record)
        {
            return OperationFactory.Instance.DeepGetForceLoadRecords(record);
        }

        public bool IsNewRecord(IRecord record)
        {
            return OperationFactory.Instance.IsNewRecord(record);
        }

        public List<string> RetreiveSetsList(Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType)
        {
            return OperationFactory.Instance.RetreiveSetsList(pacType);
        }

        public IList<string> GetRefFieldOriginalRefSetPaths(IRecSet recSet,string refFieldName)
        {
            return OperationFactory.Instance.GetRefFieldOriginalRefSetPaths(recSet, refFieldName);
        }

        #region Begin of copy and add enhance. 2012-02-03.

        /// <summary>
        /// Checks that use a force-load flag pass it through unchanged. Callers should use the same
        /// flag for the check and for the copy that follows, so both count the same sets.
        /// </summary>
        public bool CanMakeCopyAndAppendSet(BL.Core.Interface.IRecord record, bool isNeedCopyForceLoadSet)
        {
            return OperationFactory.Instance.CanMakeCopyAndAppendSet(record, isNeedCopyForceLoadSet);
        }

        /// <summary>
        /// The service fills the error list through the out parameter. Only the service decides
        /// whether it is null or empty when the check passes.
        /// </summary>
        public bool CanMakeCopySetEnhance(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet, out List<CPSMessage> error)
        {
            return OperationFactory.Instance.CanMakeCopySetEnhance(targetRecord, targetCount, isNeedCopyForceLoadSet, out error);
        }

        /// <summary>
        /// duplicatedCount is the number of records the caller plans to add. The service compares
        /// it with the limit and reports why through the error list.
        /// </summary>
        public bool CanAddEnhance(IRecSet recset, int duplicatedCount, out List<CPSMessage> error)
        {
            return OperationFactory.Instance.CanAddEnhance(recset, duplicatedCount, out error);
        }

        /// <summary>
        /// The limit for a local copy depends on the force-load flag, like CanMakeCopySetEnhance.
        /// Pass the same flag to both so the limit and the check agree.
        /// </summary>
        public int GetThresholdNumForLocalCopy(IRecord targetRecord, bool isNeedCopyForceLoadSet)
        {
            return OperationFactory.Instance.GetThresholdNumForLocalCopy(targetRecord, isNeedCopyForceLoadSet);
        }

        public int GetThresholdNumForAdd(IRecSet recset)
        {
            return OperationFactory.Instance.GetThresholdNumForAdd(recset);
        }

        /// <summary>
        /// Writes timestamps and set names from the save result back into the open document. Call
        /// it after the save data has been produced for this document.
        /// </summary>
        public void UpdateTimeStampAndSetName(IBLDocument doc, IList<RecordSummary> recordSummary, BLEditSaveDataArg saveData)
        {
            OperationFactory.Instance.UpdateTimeStampAndSetName(doc, recordSummary, saveData);
        }

        public IBLDocument OpenConfigurationSet(DBNode node, PACType pacType)
        {
            return OperationFactory.Instance.OpenConfigurationSet(node, pacType);
        }

        public string GetParentSetName(PACType pacType, string embeddedSetName)
        {
            return OperationFactory.Instance.GetParentSetName(pacType, embeddedSetName);
        }

        /// <summary>
        /// Check whether the current record and its child records(if any) can be delete.
        /// </summary>
        /// <param name="set">The set which contains the record.</param>
        /// <param name="delRecordUUID">The uuid of the record.</param>
        /// <returns>true: if the record and its child records(if any) can be delete, or else false.</returns>
        public bool CanDeleteOneRecord(ISet set, string delRecordUUID)
        {
            // Receives the reason for a refusal, which this overload does not return to its
            // caller.
            CommonErrorCode errorCode;
            // A single delete is checked as a batch of one, so it follows the same rules as
            // CanDeleteRecords.
            return OperationFactory.Instance.CanDeleteRecords(set, new List<string>() { delRecordUUID }, out errorCode);
        }

        /// <summary>
        /// Check whether the current record and its child records(if any) can be delete.
        /// </summary>
        /// <param name="set">The set which contains the record.</param>
        /// <param name="delRecordUUID">The uuid of the record.</param>
        /// <param name="errorCode">The error code if failed to delete the record.</param>
        /// <returns>true: if the record and its child records(if any) can be delete, or else false.</returns>
        public bool CanDeleteOneRecord(ISet set, string delRecordUUID, out CommonErrorCode errorCode)
        {
            // The service assigns the out parameter again, so the value seen by the caller is the
            // one it sets.
            errorCode = default(CommonErrorCode);
            // Wraps the single UUID in a one-element list so the batch check can be reused.
            return OperationFactory.Instance.CanDeleteRecords(set, new List<string>() { delRecordUUID }, out errorCode);
        }

        /// <summary>
        /// Create a document for given embedded recordset type according to the given setting. 
        /// </summary>
        /// <param name="setName">The embedded recordset type.</param>
        /// <param name="pacType">The PAC type.</param>
        /// <param name="inputs">Containing inputed field values when new a record.</param>
        /// <returns>The document that contains records belonging to the given recordset type.</returns>
        public IBLDocument NewOneTopRecordInSetModeWithInput(string setName, PACType pacType, IList<KeyValuePair<string, object>> inputs)
        {
            // The inputs are pairs of field name and value. The service applies them when it
            // creates the top record, not in a later step.
            return OperationFactory.Instance.NewOneTopRecordInSetModeWithInput(setName, pacType, inputs);
        }

        /// <summary>
        /// Get types of the top set in record-set operation mode.
        /// </summary>
        /// <param name="setName">The name of the field's recordset.</param>
        /// <param name="pacType">The pac type.</param>
        /// <returns>The first is the current selected type,the second is the valid types list.</returns>
        public KeyValuePair<string, IList<string>> GetTypesOfTopSetInSetMode(string setName, PACType pacType)
        {
            return OperationFactory.Instance.GetTypesOfTopSetInSetMode(setName, pacType);
        }
        #endregion End of copy and add enhance.

        #region Begin of Unified Add record.

        /// <summary>
        /// Create one parsed record and append it into the recordset with input data.
        /// </summary>
        /// <param name="recSet">The recordset to add the record to.</param>
        /// <param name="inputs">Contains attributes and fields' values.</param>
        /// <returns>The added record if succeed.</returns>
        public IRecord AddOneRecordWithInputData(BL.Core.Interface.IRecSet recSet, IList<KeyValuePair<string, object>> inputs)
        {
            // Unlike AddOneRecord, the new record is built from the given name and value pairs.
            return OperationFactory.Instance.AddOneRecordWithInputData(recSet, inputs);
        }

        /// <summary>
        /// Check whether the input type field has got a valid type,the valid type means it will return the label for the type.
        /// </summary>
        /// <param name="recSet">The recordset that is going to added a record in to.</param>
        /// <param name="typeField">The input type field.</param>
        /// <returns>True if the type field carry valid value and the record can be added.</returns>
        public bool CanAddOneRecordWithInputType(IRecSet recSet, KeyValuePair<string, object> typeField)
        {
            // Only one name and value pair for the type field is checked. The other inputs are not
            // passed.
            return OperationFactory.Instance.CanAddOneRecordWithInputType(recSet, typeField);
        }

        /// <summary>
        /// Get types of the given record-set according to its type field.
        /// </summary>
        /// <param name="recSet">The record-set.</param>
        /// <returns>The first is the current selected type,the second is the valid types list.</returns>
        public KeyValuePair<string, IList<string>> GetTypesOfSet(BL.Core.Interface.IRecSet recSet)
        {
            return OperationFactory.Instance.GetTypesOfSet(recSet);
        }

        #endregion End of Unified Add record.

        #region Begin of Unified Delete Record.

        /// <summary>
        /// Delete the given record and all its child records(if any) from the given record set.
        /// </summary>
        /// <param name="set">Recordset or the embedded set belongs to the parent record.</param>
        /// <param name="delRecordUUID">The record's UUID.</param>
        public void DeleteOneRecord(ISet set, string delRecordUUID)
        {
            OperationFactory.Instance.DeleteOneRecord(set, delRecordUUID);
        }

        /// <summary>
        /// Delete the unused records from the given global record set.
        /// </summary>
        /// <param name="globalRecset">The global recordset.</param>
        public void DeleteUnUsedGlobalRecords(IRecSet globalRecset)
        {
            OperationFactory.Instance.DeleteUnUsedGlobalRecords(globalRecset);
        }

        #endregion End of Unified delete record.

        #region SelectRefRecordFromServerPool

        /// <summary>
        /// select a reference record from the server pool and 
        /// add the selected record to local refrenceset
        /// </summary>
        public void SelectRefRecordFromServerPool(BL.Core.Interface.IRefField refField, DBNode addedDBNode)
        {
            OperationFactory.Instance.SelectRefRecordFromServerPool(refField, addedDBNode);
        }

        #endregion SelectRefRecordFromServerPool

        #region Begin of Add record via copy. 03/07.

        /// <summary>
        /// Added sets and fields for copy and paste enhancement based on selecting adding a record from another record of the same recordset type.
        /// </summary>
        public void AssignRecordsFromServerPool(IRecSet recSet, DBNode addedDBNode, List<string> dellstUUID)
        {
            // dellstUUID lists UUIDs that the service handles together with this assignment. The
            // list is forwarded as given.
            OperationFactory.Instance.AssignRecordsFromServerPool(recSet, addedDBNode, dellstUUID);
        }

        /// <summary>
        /// Get the threshold numbers of a recordset.
        /// </summary>
        /// <param name="recSet">A recordset.</param>
        /// <returns>The threshold num.</returns>
        public int GetNewNumThresOfRecSet(IRecSet recSet)
        {
            return OperationFactory.Instance.GetNewNumThresOfRecSet(recSet);
        }

        #endregion End of Add record via copy.

        #region Begin of copy and paste set via copy. 03/08.

        /// <summary>
        /// Check whether there's still enough threshold for the current assignment.
        /// </summary>
        public bool CanAssignCopySetFromServerPool(IRecSet recset, Dictionary<string, int> weakTypeAndRecordsCount, string delRecordUUID)
        {
            // weakTypeAndRecordsCount maps each type name to the number of records the assignment
            // would bring in. delRecordUUID names a record that is passed along with the counts.
            return OperationFactory.Instance.CanAssignCopySetFromServerPool(recset, weakTypeAndRecordsCount, delRecordUUID);
        }

        public List<IRecord> CopySetFromDBNode(IBLDocument doc, DBNode dbnode)
        {
            return OperationFactory.Instance.CopySetFromDBNode(doc, dbnode);
        }

        #endregion End of copy and paste set via copy.

        #region Begin of Unified Delete Record.

        /// <summary>
        /// Check whether can delete the given records in batch mode.
        /// </summary>
        /// <param name="set">Recordset or the embedded set belongs to the parent record.</param>
        /// <param name="delRecordUUIDList">The list of uuids of records.</param>
        /// <returns>Tru if can delete the given records in batch mode, or else false.</returns>
        public bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList)
        {
            // This overload does not give back an error code. Use the overload with the out
            // parameter when the reason for a refusal is needed.
            return OperationFactory.Instance.CanDeleteRecords(set, delRecordUUIDList);
        }

        /// <summary>
        /// Check whether can delete the given records in batch mode.
        /// </summary>
        /// <param name="set">Recordset or the embedded set belongs to the parent record.</param>
        /// <param name="delRecordUUIDList">The list of uuids of records.</param>
        /// <param name="errorCode">The error code if failed to delete the records.</param>
        /// <returns>Tru if can delete the given records in batch mode, or else false.</returns>
        public bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList, out CommonErrorCode errorCode)
        {
            // The service assigns the out parameter again, so the value seen by the caller is the
            // one it sets.
            errorCode = default(CommonErrorCode);
            return OperationFactory.Instance.CanDeleteRecords(set, delRecordUUIDList, out errorCode);
        }

        /// <summary>
        /// Check whether the record can move down.
        /// </summary>
        /// <param name="recset">The record set.</param>
        /// <param name="set">The set which contains the record.</param>
        /// <returns>True if the record can move down, or else false.</returns>
        public bool CanMoveRecordDown(IRecSet recset, ISet set)
        {
            return OperationFactory.Instance.CanMoveRecordDown(recset, set);
        }

        /// <summary>
        /// Check whether the record can move up.
        /// </summary>
        /// <param name="recset">The record set.</param>
        /// <param name="set">The set which contains the record.</param>
        /// <returns>True if the record can move up, or else false.</returns>
        public bool CanMoveRecordUp(IRecSet recset, ISet set)
        {
            return OperationFactory.Instance.CanMoveRecordUp(recset, set);
        }

        #endregion End of Unified delete record.

        #region Add Record OnChange logic

        /// <summary>
        /// Create records and append them into the recordset.
        /// </summary>
        /// <param name="recset">The recordset to add the records to.</param>
        /// <param name="num">The number of records will be duplicated.</param>
        public void AppendMultipleRecords(IRecSet recset, int num)
        {
            // num is the number of records to create. No check is made here, so call CanAddEnhance
            // or CanAddOneRecord first if limits must hold.
            OperationFactory.Instance.AppendMultipleRecords(recset, num);
        }

        /// <summary>
        /// Create one record and append it into the recordset.
        /// </summary>
        /// <param name="recSet">The recordset to add the record to.</param>
        public IRecord AddOneRecord(IRecSet recSet)
        {
            return OperationFactory.Instance.AddOneRecord(recSet);
        }

        /// <summary>
        /// Check the current recset whether can add a record.
        /// </summary>
        /// <param name="recset">The record set.</param>
        /// <returns>True: current recset can add a record,or else false.</returns>
        public bool CanAddOneRecord(IRecSet recset)
        {
            return OperationFactory.Instance.CanAddOneRecord(recset);
        }

        /// <summary>
        /// Create a document for given embedded recordset type according to the given setting. 
        /// </summary>
        /// <param name="setName">The embedded recordset type.</param>
        /// <param name="pacType">The PAC type.</param>
        /// <returns>The document that contains records belonging to the given recordset type.</returns>
        public IBLDocument NewOneTopRecordInSetMode(string setName, PACType pacType)
        {
            return OperationFactory.Instance.NewOneTopRecordInSetMode(setName, pacType);
        }
        #endregion End of Add Record OnChange logic

        #region Begin Of Save Document

        /// <summary>
        /// Convert BLDocument to EditSaveDataArg.
        /// </summary>
        /// <param name="doc">The BLDocument.</param>
        public BLEditSaveDataArg GetSaveDataFromDoc(PACType curPac, IBLDocument doc, bool isSubmitToServer = false)
        {
            // isSubmitToServer defaults to false and is forwarded as given. It changes how the
            // service builds the save data.
            return OperationFactory.Instance.GetSaveDataFromDoc(curPac, doc, isSubmitToServer);
        }

        /// <summary>
        /// Whether the document has impact LDCs.
        /// </summary>
        /// <param name="doc">The BLDocument.</param>
        /// <returns>Return whether the document has impact LDCs.</returns>
        public bool HasImpactConfiguration(IBLDocument doc)
        {
            return OperationFactory.Instance.HasImpactConfiguration(doc);
        }

        /// <summary>
        /// Whether the document conforms the rules for saving.
        /// </summary>
        /// <param name="doc">The BLDocument.</param>
        /// <returns>Return whether the document can be saved.</returns>
        public bool CanSaveDoc(PACType curPac, IBLDocument doc)
        {
            return OperationFactory.Instance.CanSaveDoc(curPac, doc);
        }

        #endregion End Of Save Document

        #region Begin Of Arrange the order of dependent sets

        /// <summary>
        /// Get a sorted list according to dependency
        /// </summary>
        public List<Guid> GetDependentSetList(PACType curPac, DBNode dbNode)
        {
            // The GUIDs come back in the order the service sorts them by dependency. Loading in
            // this order puts a set's dependencies before the set itself.
            return OperationFactory.Instance.GetDependentSetList(curPac, dbNode);
        }

        /// <summary>
        /// load the dependent set by dependency order, upon set mode
        /// </summary>
        public void LoadDepSetUponSetMode(IBLDocument doc, DBNode dbNode)
        {
            OperationFactory.Instance.LoadDepSetUponSetMode(doc, dbNode);
        }
        #endregion End Of Arrange the order of dependent sets

        #region Begin Of CopySet Enhencement
        /// <summary>
        /// Duplicate multiple non-shareable top set and multiple embedded set in batch mode.OriginalRecord copy to new ones.
        /// 1 When multiple top sets and embedded sets are duplicated, unified tool will check the thresholds of SetType of top set and embedded set, rather than the thresholds of embeded set's name. 
        /// </summary>
        /// <param name="record">The record will be duplicated.</param>
        /// <param name="targetCount">Duplicate count.</param>
        /// <param name="isNeedCopyForceLoadSet">True: duplicated record(s) need copy the force set, or else false.</param>
        /// <param name="isForceloadTargetRecord">True: force load the duplicated record(s), or else false.</param>
        /// <returns>Duplicated pairs. Key is the original record, and the value is duplicated one.</returns>
        public List<KeyValuePair<IRecord, IRecord>> MakeCopyMultipleNonShareableTopSetAndMultipleEmbeddedSet(IRecord record, int targetCount, bool isNeedCopyForceLoadSet, bool isForceloadTargetRecord)
        {
            // Returns pairs of original record and copy. Limits are checked for the set type
            // rather than the embedded set name, as the summary explains.
            return OperationFactory.Instance.MakeCopyMultipleNonShareableTopSetAndMultipleEmbeddedSet(record, targetCount, isNeedCopyForceLoadSet, isForceloadTargetRecord);
        }
        #endregion End of CopySet Enhencement

        #region obtain original RefSetPath
        
        /// <summary>
        /// to obtain original RefSetPath
        /// </summary>
        public List<string> GetOriginalRefset(PACType pacType, string recsetName, string fieldName)
        {
            return OperationFactory.Instance.GetOriginalRefset(pacType, recsetName, fieldName);
        }

        #endregion
        /// <summary>
        /// Delete the given records on the UI.
        /// </summary>
        /// <param name="set">Recordset or the embedded set belongs to the parent record.</param>
        /// <param name="lstDelRecords">The uuids of the records to delete.</param>
        public void DeleteRecords(ISet set, IList<string> lstDelRecords)
        {
            OperationFactory.Instance.DeleteRecords(set, lstDelRecords);
        }

        #region getTopRecordSetName

        /// <summary>
        /// get the top RecordSetName of input RecordSetName
        /// </summary>
        public string GetTopSetName(PACType pacType, string setName)
        {
            return OperationFactory.Instance.GetTopSetName(pacType, setName);
        }
        #endregion

        #region PreloadSetting

        /// <summary>
        /// get preload settings by pacType.
        /// </summary>
        /// <param name="pac">pacType.</param>
        /// <returns>PreloadSetting instance.</returns>
        public PreloadSetting GetPreloadFields(PACType pac)
        {
            // Read straight from PreloadSetting for the PAC type, without going through the
            // operations service.
            return PreloadSetting.GetPreloadSetting(pac);
        }
        #endregion

        #region Begin of Virtual preload field.

        /// <summary>
        /// Get real preload field name.
        /// </summary>
        /// <param name="pacType">The pac type.</param>
        /// <param name="setType">The set type, the current preloaded set.</param>
        /// <param name="fieldName">The virtual preload field name.</param>
        /// <param name="preparedFields">The prepared fields(fieldName, value) when editing current record.</param>
        /// <returns>Real preload field.</returns>
        public string GetVirtualPreloadField(PACType pacType, string setType, string fieldName, IDictionary<string, string> preparedFields)
        {
            // Preload field names depend on the PAC type, so this goes to that PAC's special-logic
            // provider, not the shared service.
            return PacSpecialLogicFactory.GetPacSpecialLogic(pacType).GetVirtualPreloadField(setType, fieldName, preparedFields);
        }

        /// <summary>
        /// Fix up whether the given field can reset value.
        /// </summary>
        /// <param name="pacType">The pac type.</param>
        /// <param name="fieldName">The field name.</param>
        /// <param name="canReset">True: field can reset value, or else false.</param>
        /// <returns>The new canReset value.</returns>
        public bool FixupCanReset(PACType pacType, string fieldName, bool canReset)
        {
            // Returns the caller's canReset value as adjusted by the PAC-specific provider. The
            // provider may keep it or override it.
            return PacSpecialLogicFactory.GetPacSpecialLogic(pacType).FixupCanReset(fieldName, canReset);
        }

        #endregion End of Virtual preload field.
        #region Vega plugin 2.0
        /// <summary>
        /// Get shareable set type by family.
        /// </summary>
        /// <param name="productFamily">The product family.</param>
        /// <returns>The shareable set type list.</returns>
        public List<string> GetShareableTopSet(ProductFamily productFamily)
        {
            return OperationFactory.Instance.GetShareableTopSet(productFamily);
        }

        #endregion Vega plugin 2.0
        #region BatchSet field's value.

        /// <summary>
        /// Batch set field's value in one operation.
        /// </summary>
        /// <param name="doc">The editor open document.</param>
        /// <param name="changedData">The field and value that should be changed.</param>
        public void BatchSetFieldsValueInOneOperation(IBLDocument doc,
            IList<KeyValuePair<BL.Core.Interface.IField, object>> changedData)
        {
            // All changes are applied in one service call, so they count as one operation.
            OperationFactory.Instance.BatchSetFieldsValueInOneOperation(doc, changedData);
        }

        #endregion End of BatchSet field's value.

        #region Get reference fields/sets/records.

        /// <summary>
        /// Get top record set from UI dbNode.
        /// </summary>
        /// <param name="blNode">The UI dbNode.</param>
        /// <returns>The recordset if exist, or else null.</returns>
        public IRecSet GetTopRecSet(INode blNode)
        {
            return OperationFactory.Instance.GetTopRecSet(blNode);
        }

        /// <summary>
        /// Get top record from UI dbNode.
        /// </summary>
        /// <param name="blNode">The UI dbNode.</param>
        /// <returns>The record if exist, or else null.</returns>
        public IRecord GetTopRecord(INode blNode)
        {
            // The service member name is spelled this way and is called exactly as written.
            return OperationFactory.Instance.GetTopReocrd(blNode);
        }

        /// <summary>
        /// Reset the value UnknownReferFields.
        /// </summary>
        /// <param name="topRecordList">The topRecordList.</param>
        public void ResetValueUnknownReferFields(IList<IRecord> topRecordList)
        {
            OperationFactory.Instance.ResetValueUnknownReferFields(topRecordList);
        }

        /// <summary>
        /// Get refFields list if the refField is unknowned reference type.
        /// </summary>
        /// <param name="topRecordList">The topRecordList.</param>
        public IList<IRefField> GetRefFieldsIfValueUnavailable(IList<IRecord> topRecordList)
        {
            return OperationFactory.Instance.GetRefFieldsIfValueUnavailable(topRecordList);
        }

        /// <summary>
        /// Get embed recordsets from namespace root.
        /// </summary>
        /// <param name="topRecord">The top recordset entity.</param>
        /// <param name="setTypeName">The type name of embedded set.</param>
        /// <returns>The embedded recordset.</returns>
        public IList<IRecSet> GetEmbeddedSetFromTopRecord(IRecord topRecord, string setTypeName)
        {
            return OperationFactory.Instance.GetEmbeddedSetFromTopRecord(topRecord, setTypeName);
        }

        #endregion End of Get reference fields/sets/records.

        #region Init BLL cache.

        /// <summary>
        /// Init all bll cache data.
        /// </summary>
        /// <param name="curPac">Current pac type.</param>
        public void InitBLLCache(PACType curPac)
        {
            OperationFactory.Instance.InitBLLCache(curPac);
        }

        #endregion Init BLL cache.

        #region Begin of Delete configuration module.

        /// <summary>
        /// Get convert Configuration from open document.
        /// </summary>
        /// <param name="doc">The open configuration document.</param>
        /// <param name="_ConfigurationOriginalRadioInformation">The corresponding original radio information of open configuration document.</param>
        /// <returns>The Configuration entity from open configuration document.</returns>
        public Configuration ConvertDocument(IBLDocument doc, ConfigurationOriginalRadioInformation _ConfigurationOriginalRadioInformation)
        {
            // Builds a Configuration from the open document together with its original radio
            // information.
            return OperationFactory.Instance.ConvertDocument(doc, _ConfigurationOriginalRadioInformation);
        }

        #endregion End of Delete configuration module.
        
        #region CleanAllRecordsSetName

        public void ClearAllRecordsSetName(IBLDocumentInternal blDocInternal, IList<IRecord> records)
        {
            OperationFactory.Instance.ClearAllRecordsSetName(blDocInternal, records);
        }            
        #endregion

        #region Find record in document by record UUID.

        /// <summary>
        /// Find and return record in biz doc by record UUID.
        /// </summary>
        /// <param name="doc">The biz document which contains record or embedded set.</param>
        /// <param name="uuid">The uuid of the record.</param>
        /// <returns>Return the record if it's in the biz document, or else return null.</returns>
        public IRecord GetBLRecordByUUID(IBLDocument doc, string uuid)
        {
            // The visitor takes a list of UUIDs, so the single UUID is wrapped in a one-element
            // list.
            List<string> uuids = new List<string>();
            uuids.Add(uuid);
            Dictionary<string, IRecord> records = null;
            // The found records are copied to a local variable inside the using block, before the
            // visitor is disposed at the end of it.
            using (FindRecordsVisitor fVisitor = new FindRecordsVisitor(uuids))
            {
                // Visits the tree from doc.Root, so a null document or root throws here instead of
                // returning null.
                doc.Root.Accept(fVisitor);
                records = fVisitor.Records;
            }
            // A null or empty result means the UUID was not found, and the method returns null.
            if (records != null && records.Any())
            {
                // The dictionary indexer throws if the requested UUID is not a key, even when
                // other records were collected.
                return records[uuid];
            }
            return null;
        }


        #endregion Find record in document by record UUID.
        #region init the radio which sse have not change mvid or rrid

        /// <summary>
        /// init the radio which sse have not change mvid or rrid
        /// </summary>
        public IBLDocument CopyRadioDataIntoDocument(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio)
        {
            // Radio data is copied by the radio data operations singleton, not by the shared
            // operations service.
            return RadioData_Operations.SingleInstance.CopyRadioDataIntoDocument(docOfConfig, emRadio);
        }
        #endregion
        
        #region Begin edit document

        /// <summary>
        /// Marks the start of editing for the document in the service. Call it before changing
        /// fields so the service sees the edits.
        /// </summary>
        public void BeginEditDocument(IBLDocument doc)
        {
            OperationFactory.Instance.BeginEditDocument (doc);
        }      
        
        #endregion End edit document
    }
}
