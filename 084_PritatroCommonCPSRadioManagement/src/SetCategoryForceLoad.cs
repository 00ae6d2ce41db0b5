using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RMCBLL;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using System.Diagnostics.CodeAnalysis;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Force LoadSet category stores sets as Record shortcut way.
    /// Force LoadSet is a force load set in the target item. 
    /// For example, Key Upgrade force loads Admin Privacy to set Strong Encryption.
    /// In this case, Admin Privacy Set information is stored in Target recset in record level.
    /// It defines the Set available in one Radio Customization level. In other customization levels, all such sets are rendered as the same rule with other normal sets;
    /// Force LoadSet performs as one kind of Set in the SD service point of view, it is differed with the normal one in its preAdd and Add business logic
    /// This class includes all of the common business logic for ForceLoadSet
    /// </summary>
    internal class SetCategoryForceLoad : SetCategorNormal
    {
        /// <summary>
        /// It stores mapping from forceLoadRecord UUID to embeddedRecord's UUID
        /// </summary>
        private readonly Dictionary<string, string> forceRecordToEmbeddedRecordMap;

        /// <summary>
        /// SetForceload wraps forceloadRecord one by one with mapping to its embedded record. List is used to order the wrap order as forceLoadList order.
        /// </summary>
        private readonly List<IRecord> wrapForceloadRecords;

        /// <summary>
        /// Embedded recSet
        /// </summary>
        private readonly IRecSet embeddedRecSet;

        /// <summary>
        /// Referenced field name that links embeddedRecord to forceLoadSet record. 
        /// The embedded record has a field called "Admin Privacy UUID" that referenced forceload record
        /// </summary>
        private readonly string refFieldName;

        /// <summary>
        /// Connected extension field list
        /// </summary>
        private readonly List<string> extensionFieldNameList;

        /// <summary>
        /// Set Force Load Set Constructor
        /// </summary>
        /// <param name="embeddedRecSet"></param>
        /// <param name="forceLoadRecSet"></param>
        /// <param name="refFieldName"></param>
        /// <param name="ExtensionFeildNameList"></param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SetCategoryForceLoad(IRecSet embeddedRecSet, IRecSet forceLoadRecSet, string refFieldName, List<string> ExtensionFeildNameList)
            : base(forceLoadRecSet)
        {
            this.embeddedRecSet = embeddedRecSet;
            this.refFieldName = refFieldName;
            this.extensionFieldNameList = ExtensionFeildNameList;
            forceRecordToEmbeddedRecordMap = new Dictionary<string, string>();
            wrapForceloadRecords = new List<IRecord>();

            foreach (IRecord embeddedRecord in embeddedRecSet.Children)
            {
                // The cast fails with an exception if refFieldName is missing or is not a
                // reference field on any embedded record.
                IRefField refField = (IRefField)(((INodeSet)embeddedRecord)[refFieldName]);

                // Each embedded record whose reference is not a valid UUID, or is shared with
                // other referrers, gets its own new force-load record. This keeps the pairing one
                // to one.
                if (ShouldCreateNewForceLoadRecord(refField))
                {
                    // Throws when RecSet has no room, so construction fails if any embedded record
                    // cannot be given its own force-load record.
                    AddForceLoadRecordAndSelect(refField, embeddedRecord);
                }
            }
        }

        public override string UIName
        {
            get
            {
                if (embeddedRecSet != null && !string.IsNullOrEmpty(embeddedRecSet.Name))
                {
                    // The display name comes from the embedded rec set's resource ID, not from the
                    // force-load rec set.
                    return PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + embeddedRecSet.Name);
                }

                return base.UIName;
            }
        }

        public override int UITotalNum
        {
            get
            {
                if(embeddedRecSet != null)
                {
                    // The count shown is the embedded rec set's, since each set pairs with one
                    // embedded record.
                    return embeddedRecSet.UITotalNum;
                }

                return 0;
            }
        }

        #region Static help methods

        /// <summary>
        /// Check if can add sets
        /// </summary>
        /// <param name="setCategory"></param>
        /// <param name="embeddedRecSet"></param>
        /// <param name="context">Null means no need of refreshing embedRecSet context</param>
        /// <returns></returns>
        public static bool CanAddSet(SetCategory setCategory, IRecSet embeddedRecSet, AddSetsContext context)
        {
            if (!setCategory.Editable)
            {
                return false;
            }
            // Both branches run the same check, so context has no effect on the result.
            if (context == null)
            {
                return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(setCategory.RecSet)
                    && RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(embeddedRecSet);
            }
            else
            {
                return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(setCategory.RecSet)
                    && RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(embeddedRecSet);
            }
        }

        /// <summary>
        /// Check if a set can be deleted by Set category
        /// And the corresponding Embedded record should also be deleted.
        /// ForceLoad Record can only be deleted when embedded record is deleted. And the embedded record field service rule check can decide whether it can be deleted.
        /// </summary>
        /// <param name="setCategory"></param>
        /// <param name="embeddedRecSet"></param>
        /// <param name="setList"></param>
        /// <returns></returns>
        public static bool CanRemoveSet(SetCategory setCategory, IRecSet embeddedRecSet, IList<Set> setList)
        {
            if (!setCategory.Editable)
            {
                return false;
            }

            if (!setList.Any())
            {
                return false;
            }

            // Only the first set's type is checked against the category. The rest of the list is
            // assumed to share it.
            if (setList[0].SetType != setCategory.Name)
            {
                return false;
            }

            if (setCategory.RecSet.IsMandatory)
            {
                return false;
            }

            // check delete setlist
            List<string> targetRecUUIDList = new List<string>();
            List<string> embeddedRecUUIDList = new List<string>();
            // The foreach casts each item to SetForceload, so any other Set subtype throws
            // InvalidCastException.
            foreach (SetForceload ForceloadSet in setList)
            {
                if (ForceloadSet != null)
                {
                    if (ForceloadSet.RelatedBLRecord == null
                        || string.IsNullOrEmpty(ForceloadSet.RelatedBLRecord.UUID))
                    {
                        // One set without a related embedded record rejects the whole removal.
                        return false;
                    }

                    targetRecUUIDList.Add(ForceloadSet.ID.Value.ToString());
                    embeddedRecUUIDList.Add(ForceloadSet.RelatedBLRecord.UUID);
                }
            }
            if (!targetRecUUIDList.Any() || embeddedRecUUIDList.Count == 0)
            {
                return false;
            }

            // Permission depends only on whether the embedded records may be deleted. Force-load
            // records go with them.
            bool ret = RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteRecords(embeddedRecSet, embeddedRecUUIDList);
            if (ret)
            {
                return true;
            }

            return false;
        }

        public static bool RemoveSet(SetCategory setCategory, IRecSet embeddedRecSet, IList<Set> setList, out List<string> lstDelEmbeddedSets)
        {
            List<string> delSets = new List<string>();
            lstDelEmbeddedSets = new List<string>();
            foreach (SetForceload ForceloadSet in setList)
            {
                if (ForceloadSet != null)
                {
                    delSets.Add(ForceloadSet.ID.Value.ToString());
                    // No null check on RelatedBLRecord here, unlike CanRemoveSet. That method is
                    // expected to pass before this one is called.
                    lstDelEmbeddedSets.Add(ForceloadSet.RelatedBLRecord.UUID);
                }
            }

            // Only the embedded records are passed for removal. On success the category is rebuilt
            // without refreshing the embedded side.
            if (ConfigEditorUtility.RemoveSets(embeddedRecSet, lstDelEmbeddedSets))
            {
                setCategory.Refresh(false);
               return true;
            }

            return false;
        }

        /// <summary>
        /// Check if can pre add one set to SetCategory
        /// </summary>
        /// <returns></returns>
        public static bool CanPreAddOneSetCopies(SetCategory setCategory, Set set)
        {
            // setResult will be false for one mandatory setcategory and another
            // set with corresponding setcategory has been added to setcategory
            bool setResult = false;
            SetForceload mastSet = set as SetForceload;
            if (mastSet == null)
            {
                return setResult;
            }

            if (!mastSet.IsEditable)
            {
                return setResult;
            }

            setResult = ConfigEditorUtility.CanAddLocalSetCopies(mastSet.RelatedBLRecord);

            return setResult;
        }

       public static AddSetCopiesContext PreAddOneSetCopiesContext(SetCategory setCategory, Set set)
        {
            AddSetCopiesContext ret = new AddSetCopiesContext();
            ret.ReferencedSetCategory = setCategory;
            ret.ReferencedSet = set;

            return ret;
        }

        /// <summary>
        /// Add one embedded record copies
        /// </summary>
        /// <returns>The Recset fro the added records</returns>
        public static int AddOneSetCopies(SetCategory setCategory, IRecord embeddedRecord, string refFieldName, AddSetCopiesContext context, out List<KeyValuePair<string, string>> newForceloadToEmbeddedList)
        {
            newForceloadToEmbeddedList = new List<KeyValuePair<string, string>>();
            int dbNum = (setCategory as SetCategoryOpBase).GetPossbileAddOneSetCopiesNumThreshold(embeddedRecord);
            // The copy count is the lower of the user's request and the copy threshold for this
            // record.
            int addNum = Math.Min(context.AddSetsNumber.Value, dbNum);

            List<KeyValuePair<IRecord, IRecord>> newDoc = ConfigEditorUtility.AddLocalSetCopies(embeddedRecord, addNum, true, out int affectedNum);

            // Build mapping from to forceLoadRecord to embeddedRecord
            foreach (KeyValuePair<IRecord, IRecord> item in newDoc)
            {
                // Each pair from AddLocalSetCopies is recorded as (Value UUID, Key UUID). This
                // assumes Value is the force-load copy and Key the embedded copy, matching the
                // map's force-load to embedded order.
                var mapping = new KeyValuePair<string, string>(item.Value.UUID, item.Key.UUID);
                newForceloadToEmbeddedList.Add(mapping);
            }

            return affectedNum;
        }

        public static bool ShouldCreateNewForceLoadRecord(IRefField refField)
        {
            if (!ConfigEditorUtility.IsMatchUUIDFormat(refField.Value))
            {
                return true;
            }
            // A UUID-shaped value still needs a new record unless this field is the only referrer
            // of the selected record. A force-load record shared by several embedded records is
            // not reused.
            IList<IRefField> refFieldList = refField.SelRecord.ListAllReferFields();
            if (refFieldList.Count == 1 && refFieldList[0] == refField)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Instance operation methods

        /// <summary>
        /// Pre Add one set.
        /// The prepared AddSetsContext used for AddSetCategory store the  reference info, that can be further changed by UI, until AddOneSet operation is invoked.
        /// </summary>
        public override AddSetsContext PreAddOneSet()
        {
            List<CPSMessage> errorInfoList;
            // Pre-add goes ahead if the single-instance maximum is already reached or the embedded
            // pool has room for one more. Otherwise an overflow error lists the pool messages.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this)
                || ConfigEditorUtility.CanAddSetForMaxPoolNumber(embeddedRecSet, 1, out errorInfoList)) 
            {
                return base.PreAddOneSet();
            }
            // if there is error:
            string informationText = ConfigEditorUtility.GenerateErrorInfo(errorInfoList, 999);
            var ex = CommonExceptionDataFactory.Create(CommonErrorCode.RMC_Error_CanNotPreAddSetForOverFlow, new string[] { UIName, informationText });
            throw new LegacyCommonException(ex);
        }

        public override bool CanAddOneSet(AddSetsContext context)
        {
            return CanAddSet(this, embeddedRecSet, context);
        }

        /// <summary>
        /// Add a Set
        /// The prepared AddSetsContext used for AddSetCategory store the  reference info, that can be further changed by UI, until AddOneSet operation is invoked.
        /// </summary>
        public override void AddOneSet(AddSetsContext context = null)
        {
            // When the refset values are re-sorted by customer,
            // The initialize of active node will then lost current settings.
            // Callback feature does not allow such mechanism, because the set be newly created has already supported save in one call.
            // So we jsut save here and callback later.
            Set callback = ActiveSet;

            // The modify flag is set before the add, so a failed add still leaves the document
            // marked modified.
            RecSet.Document.SetModifyFlag();
            try
            {
                // The two records are created in this order: force-load record first, then the
                // embedded record that will reference it.
                IRecord target, embeddedRecord;

                // Add target record
                target = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet);
                embeddedRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(embeddedRecSet);

                // Set refField reference
                ((IRefField)(((INodeSet)embeddedRecord)[refFieldName])).Value = target.UUID;

                // Save Force load mapping info
                forceRecordToEmbeddedRecordMap.Add(target.UUID, embeddedRecord.UUID);

                // On failure the sets are rebuilt and the active set is restored. CommonException
                // passes through unchanged; any other exception is replaced by the add-set error.
                InitAddedSetName(RecSet, 1);
            }
            catch (CommonException)
            {
                Refresh(false);
                ActiveSet = callback;
                throw;
            }
            // catch add set error by graph
            catch (Exception)
            {
                Refresh(false);
                ActiveSet = callback;
                throw new LegacyCommonException(CommonErrorCode.RMC_Error_AddSet,
                                                                    Resources.RMC_Title_AddSet);
            }
        }

        public override bool CanPreAddMultipleSets()
        {
            if (!base.CanPreAddMultipleSets())
            {
                return false;
            }
            if (!IsShareable)
            {
                // A non-shareable category allows multi-add only if its target type info exists
                // and permits it.
                ForceLoadSetTypeInfo targetTypeInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfoByTargetSet(Name);
                return targetTypeInfo != null && targetTypeInfo.IsSupportAddMultiSets;
            }

            return true;
        }

        public override AddSetsContext PreAddMultipleSets()
        {
            List<CPSMessage> errorInfoList;

            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this)
                || ConfigEditorUtility.CanAddSetForMaxPoolNumber(embeddedRecSet, 1, out errorInfoList))
            {
                return base.PreAddMultipleSets();
            }

            // if there is error:
            string informationText = ConfigEditorUtility.GenerateErrorInfo(errorInfoList, 999);
            var ex = CommonExceptionDataFactory.Create(CommonErrorCode.RMC_Error_CanNotPreAddSetForOverFlow, new string[] { UIName, informationText });
            throw new LegacyCommonException(ex);
        }

        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            // When the refset values are re-sorted by customer,
            // The initialize of active node will then lost current settings.
            // Callback feature does not allow such mechanism, because the set be newly created has already supported save in one call.
            // So we jsut save here and callback later.
            Set callback = ActiveSet;
            // The add count is capped by the lower of the two rec sets' limits. A request for 5
            // with a threshold of 2 adds 2, and a threshold of 0 skips the add and only refreshes.
            int possibleAddNum = GetPossbileAddMultipleSetsNumThreshold();
            int addNum = Math.Min(context.AddSetsNumber.Value, possibleAddNum);
            if (addNum > 0)
            {
                RecSet.Document.SetModifyFlag();

                try
                {
                    // call rmcbll interface to add new records to current set category and embedded recset.
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(RecSet, addNum);
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(embeddedRecSet, addNum);

                    // Update Force set UUID mapping in batch
                    // All the newly added record's forceload record is referenced by the last record of forceload sets listed in embedded recset.
                    // In other words, any changes on master parameter value change the reference of the last record.
                    // So we need to update the mapping from the record that is physically located in the forceload recset at 
                    // embedded recset .count - addnum to forceloadrecset .count - addnum   
                    IList<KeyValuePair<IField, object>> multiSetValueList = new List<KeyValuePair<IField, object>>();
                    IRefField setRefField = null;
                    String setValue = string.Empty;
                    for (int i = 0; i < addNum; i++)
                    {
                        // The newly appended records are taken to be the last addNum of each rec
                        // set. Index i pairs them in order, e.g. TotalNum 10 and addNum 3 pair
                        // embedded 7..9 with force-load records at the same offsets from the end.
                        int embedSetRecordIndex = embeddedRecSet.TotalNum - addNum + i;
                        int forceLoadSetRecordIndex = RecSet.TotalNum - addNum + i;

                        // Guard against a rec set holding fewer records than addNum. The loop
                        // stops early instead of indexing out of range, which can leave fewer
                        // pairs than records added.
                        if (embedSetRecordIndex < 0 || embedSetRecordIndex >= embeddedRecSet.TotalNum
                            || forceLoadSetRecordIndex < 0 || forceLoadSetRecordIndex >= RecSet.TotalNum)
                        {
                            break;
                        }

                        forceRecordToEmbeddedRecordMap.Add(RecSet[forceLoadSetRecordIndex].UUID, embeddedRecSet[embedSetRecordIndex].UUID);
                        setRefField = ((INodeSet)embeddedRecSet[embedSetRecordIndex])[refFieldName] as IRefField;
                        setValue = RecSet[forceLoadSetRecordIndex].UUID;
                        multiSetValueList.Add(new KeyValuePair<IField, object>(setRefField, setValue));
                    }

                    // setRefField and setValue hold the last pair only. They serve as a non-empty
                    // check that at least one pair was built before the batch write.
                    if (setRefField != null && !string.IsNullOrEmpty(setValue))
                    {
                        // All reference fields are written in one operation rather than one call
                        // per field.
                        RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(embeddedRecSet.Document, multiSetValueList);
                        // Runs after the batch write, once the new references are in place.
                        ConfigEditorUtility.RemoveUnUsedGlobalRecords(setRefField);
                    }

                    InitAddedSetName(RecSet, addNum);
                }
                catch (CommonException)
                {
                    Refresh(false);
                    ActiveSet = callback;
                    throw;
                }
                // catch add set error by graph
                catch (Exception)
                {
                    Refresh(false);
                    ActiveSet = callback;
                    throw new LegacyCommonException(CommonErrorCode.RMC_Error_AddMultipleSets,
                                                            Resources.RMC_Title_AddSet);
                }
            }

            // Runs whether or not anything was added, so the last set becomes active even when
            // addNum is 0.
            Refresh(false);
            // Sets.Last() throws if the category is still empty after the refresh.
            ActiveSet = Sets.Last();

            return addNum;
        }

        /// <summary>
        /// Check if a set can be deleted by Set category
        /// And the corresponding Embedded record should also be deleted.
        /// ForceLoad Record can only be deleted when embedded record is deleted. And the embedded record field service rule check can decide whether it can be deleted.
        /// </summary>
        /// <param name="setList"></param>
        /// <returns></returns>
        public override bool CanRemoveSet(IList<Set> setList)
        {
            return CanRemoveSet(this, embeddedRecSet, setList);
        }
        
        public override void RemoveSet(IList<Set> setList)
        {
            try
            {
                 // The out list holds embedded UUIDs, but the map is keyed by force-load UUID. The
                 // next BuildSets rebuilds the map anyway.
                 if (RemoveSet(this, embeddedRecSet, setList, out List<string> delSets))
                {
                    foreach (string forceloadRecID in delSets)
                    {
                        forceRecordToEmbeddedRecordMap.Remove(forceloadRecID);
                    }                   
                }
            }
            catch (CommonException)
            {
                throw;
            }
            // catch delete set error by graph
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.RMC_Error_DeleteSets,
                                                                Resources.RMC_Title_DeleteSets, ex);
            }
        }

        /// <summary>
        /// Check if a set can be moved by Set category
        /// </summary>
        /// <param name="set"></param>
        /// <param name="offSet">0 is error </param>
        /// <returns></returns>
        public override bool CanMoveSet(Set set, int offSet)
        {
            SetForceload setForceload = set as SetForceload;
            if (setForceload == null)
            {
                return false;
            }

            if (setForceload.RelatedBLRecord == null)
            {
                return false;
            }

            // Movement is checked and applied on a temporary set built from the embedded record.
            // Order follows the embedded rec set, and BuildSets copies that order from its
            // children.
            Set tmpSet = ConfigEditorUtility.ConvertToSetWithBLRecord(setForceload.RelatedBLRecord);
            tmpSet.Parent = this;
            return base.CanMoveSet(tmpSet, offSet);
        }

        public override void MoveSet(Set set, int offSet)
        {
            SetForceload setForceload = set as SetForceload;
            // No null checks here, unlike CanMoveSet. It relies on CanMoveSet having passed.
            Set tmpSet = ConfigEditorUtility.ConvertToSetWithBLRecord(setForceload.RelatedBLRecord);
            tmpSet.Parent = this;
            base.MoveSet(tmpSet, offSet);
        }

        /// <summary>
        /// Check if can pre add one set to SetCategory
        /// </summary>
        /// <returns></returns>
        public override bool CanPreAddOneSetCopies(Set set)
        {
            return base.CanPreAddOneSetCopies(set) && CanPreAddOneSetCopies(this, set);
        }

        public override bool PreAddOneSetCopies(Set set)
        {
            // Check maxset and maxpool first
            SetForceload setForceload = set as SetForceload;
            List<CPSMessage> errorInfoList;
            // The copy pool is checked for one more copy of the related embedded record before the
            // base pre-add runs.
            if (ConfigEditorUtility.CanAddLocalSetCopiesForMaxPoolNumber(setForceload.RelatedBLRecord, 1, out errorInfoList))
            {
                return base.PreAddOneSetCopies(set);
            }

            // if there is error:
            string informationText = ConfigEditorUtility.GenerateErrorInfo(errorInfoList, 999);
            // The category name comes from set.Parent, not from this instance.
            var ex = CommonExceptionDataFactory.Create(CommonErrorCode.RMC_Error_CanNotPreAddSetCopyForOverFlow, new string[] { (set.Parent as SetCategory).UIName, informationText });
            throw new LegacyCommonException(ex);
        }

        /// <summary>
        /// Pre add one set copy
        /// The prepared AddSetCopiesContext used for AddSetCopies store the  reference info, that can be further changed by UI, until AddOneSetCopies operation is invoked.
        /// </summary>
        public override AddSetCopiesContext PreAddOneSetCopiesContext(Set set)
        {
            return PreAddOneSetCopiesContext(this, set);
        }

        /// <summary>
        /// Add one embedded record copies
        /// </summary>
        /// <returns>The Recset fro the added records</returns>
        public override int AddOneSetCopies(AddSetCopiesContext context)
        {
            int affectedNum = 0;
            // The indexer throws KeyNotFoundException if the referenced set's ID is missing from
            // the map.
            string embeddedRecUUID = forceRecordToEmbeddedRecordMap[context.ReferencedSet.ID.Value.ToString()];
            IRecord embeddedRecord = embeddedRecSet.GetRecord(embeddedRecUUID);

            affectedNum = AddOneSetCopies(this, embeddedRecord, refFieldName, context, out List<KeyValuePair<string, string>> newForceLoadToEmbeddedPair);

            foreach (var forceLoadToEmbeddedPair in newForceLoadToEmbeddedPair)
            {
                // Dictionary.Add throws on a duplicate force-load UUID, and records added before
                // the throw are not rolled back.
                forceRecordToEmbeddedRecordMap.Add(forceLoadToEmbeddedPair.Key, forceLoadToEmbeddedPair.Value);
            }

            Refresh(false);
            ActiveSet = Sets.Last();
            return affectedNum;
        }

        public override int GetPossbileAddMultipleSetsNumThreshold()
        {
            if (embeddedRecSet == null || RecSet == null)
            {
                return 0;
            }

            // Both rec sets receive one record per set, so the smaller capacity of the two,
            // combined with the smaller add limit, bounds what can be added.
            int dbNum = Math.Min(RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(embeddedRecSet),
                RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(RecSet));
            int rmcbllNumLimit = Math.Min(RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForAdd(embeddedRecSet),
                RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForAdd(RecSet));

            return Math.Min(dbNum, rmcbllNumLimit);
        }

        /// <summary>
        /// get the number which can be copy locally
        /// </summary>
        /// <param name="targetRecord">referenced record for copy</param>
        /// <returns>number which can be copy locally</returns>
        public override int GetPossbileAddOneSetCopiesNumThreshold(IRecord targetRecord)
        {
            int dbNum = Math.Min(RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(embeddedRecSet),
                RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(RecSet));
            // The per-record local copy limit depends on whether the force-load record must be
            // copied too.
            bool isNeedCopyForceLoad = ConfigEditorUtility.IsNeedCopyForceLoadSet(targetRecord);
            int rmcbllNumLimit = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForLocalCopy(targetRecord, isNeedCopyForceLoad);

            return Math.Min(dbNum, rmcbllNumLimit);
        }
        #endregion

        protected override void BuildSets(ObservableCollection<Set> sets)
        {
            if (RecSet == null)
            {
                return;
            }

            // GetRecords rebuilds the mapping and record list from the embedded references. So
            // everything below works on the current reference state, not on earlier Add calls.
            List<IRecord> records = GetRecords();
            if (!IsSetCollectionChanged(sets, records))
            {
                // no record change
                return;
            }

            // Build a dictionary to track the track changed information in sets
            Dictionary<int, SetForceload> tempSetDic = new Dictionary<int, SetForceload>();
            for (int i = 0; i < sets.Count; i++)
            {
                tempSetDic.Add(i, sets[i] as SetForceload);
            }

            // Build sets by adding, moving, and deleting set
            ObservableCollectionFast<Set> rebuildSets = new ObservableCollectionFast<Set>();
            for (int i = 0; i < records.Count; i++)
            {
                IRecord curRecord = records[i];
                KeyValuePair<int, SetForceload> foundExistItem;

                // two conditions make the forceload record item should be removed from tempSetDic
                // CP-71293 group distribution = app storage + external storage + ... n * external storage, 
                // So there can be two forceload record in the same forceloadset, but one item in embedded set.
                while (true)
                {
                    // Looks for an existing set whose ID equals this force-load record's UUID. A
                    // default pair (null Value) means no set wraps it yet.
                    foundExistItem = tempSetDic.Where(rc =>  rc.Value.ID.Value.ToString() == curRecord.UUID).FirstOrDefault();

                    if (foundExistItem.Value == null || foundExistItem.Value.RelatedBLRecord == null)
                    {
                        break;
                    }

                    // A found set is kept only while some mapping entry still points at its
                    // embedded record. If none does, the entry is dropped and the search repeats,
                    // because two force-load records can match one embedded record.
                    var mappedEntry = forceRecordToEmbeddedRecordMap.Where(rc => rc.Value == foundExistItem.Value.RelatedBLRecord.UUID).FirstOrDefault();
                    if (mappedEntry.Key != null)
                    {
                        break;
                    }
                    // Removing the stale entry lets the next pass find another set with the same
                    // ID. The loop ends once no set matches or a mapped one is found.
                    tempSetDic.Remove(foundExistItem.Key);
                }

                // Process exist Forceload record to copy it to rebuilt sets
                if (foundExistItem.Value != null && (sets[foundExistItem.Key] as SetForceload).RelatedBLRecord != null)
                {
                    // Existing set objects are reused in record order so their UI state survives
                    // the rebuild. Removing them from tempSetDic stops one set object being used
                    // for two records.
                    rebuildSets.Add(sets[foundExistItem.Key]);
                    tempSetDic.Remove(foundExistItem.Key);
                    continue;
                }

                // Process new added Forceload record to build new Set and add to rebuilt sets
                Set newSet = new SetForceload(refFieldName, extensionFieldNameList)
                {
                    TelePortMode = TelePortMode,
                    IsEditable = Editable,
                };

                BuildSet(newSet, curRecord, TelePortMode);
                rebuildSets.Add(newSet);
                // Embeded record link with forceload record later in next evaluation
                newSet.Parent = this;
            }

            // Reset the sets with ordered item and their related Blrecord.
            ((ObservableCollectionFast<Set>)sets).Reset(rebuildSets);

            // Need iterate the sets one by one to construct embedded records link in one to one sequence.
            // Because forceloadrecord are written back to embedded record field in FieldRuleService Guided by Set of force load type.
            // Client blrecord will also be reset during such service call. If it resets earlier than order, the logic break down due to wrong embedded record connection.
            foreach (var set in sets)
            {
                // Only newly built sets lack an embedded record. They are linked after the Reset,
                // one at a time in set order, so field rule service calls see the links in
                // sequence.
                if (((SetForceload)set).RelatedBLRecord == null)
                {
                    // The indexer throws if RefreshMappingTable did not map this ID. Every record
                    // returned by GetRecords was mapped there, so new sets built from those
                    // records have an entry.
                    string embeddedRecUUID = forceRecordToEmbeddedRecordMap[set.ID.Value.ToString()];
                    ((SetForceload)set).RelatedBLRecord = embeddedRecSet.GetRecord(embeddedRecUUID);
                }
            }

            RaisePropertyChanged("IsEmpty");
        }

        private void RefreshMappingTable()
        {
            // The map and record list are rebuilt from scratch on every refresh, so entries added
            // during Add or Remove only last until the next BuildSets.
            forceRecordToEmbeddedRecordMap.Clear();
            wrapForceloadRecords.Clear();
            foreach (IRecord embeddedRecord in embeddedRecSet.Children)
            {
                string forceloadUUID = ((IRefField)(((INodeSet)embeddedRecord)[refFieldName])).Value;

                // Only use the record under force load recset. This will guarantee the wrapset reference record located in the sub-view forceload level.
                if (ConfigEditorUtility.IsMatchUUIDFormat(forceloadUUID))
                {
                    IRecord forceloadRecord = RecSet.GetRecord(forceloadUUID);

                    // When several embedded records point at the same force-load record, the first
                    // one in child order wins. A missing target record is skipped, so such an
                    // embedded record produces no set.
                    if (forceloadRecord != null && !forceRecordToEmbeddedRecordMap.ContainsKey(forceloadUUID))
                    {
                        wrapForceloadRecords.Add(forceloadRecord);
                        forceRecordToEmbeddedRecordMap.Add(forceloadUUID, embeddedRecord.UUID);
                    }
                }
            }
        }

        private List<IRecord> GetRecords()
        {
            RefreshMappingTable();

            if (wrapForceloadRecords == null)
            {
                return new List<IRecord>();
            }

            return wrapForceloadRecords;
        }

        private void AddForceLoadRecordAndSelect(IRefField refField, IRecord embeddedRecord)
        {
            IRecord targetRecord;
            // Adding stops with an error naming this category when RecSet cannot take one more
            // record.
            if (RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(RecSet))
            {
                // Add target record
                targetRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet);

                // Set refField reference
                refField.Value = targetRecord.UUID;

                // Save Force load mapping info
                forceRecordToEmbeddedRecordMap.Add(targetRecord.UUID, embeddedRecord.UUID);

                // Set naming
                InitAddedSetName(RecSet, 1);
            }
            else
            {
                CommonExceptionData ex = CommonExceptionDataFactory.Create(CommonErrorCode.RMC_Error_CanNotAddSetForForceLoad, new string[] { this.UIName });
                throw new LegacyCommonException(ex);
            }            
        }
    }
}
