/*
 * Manages a set category in which every set record must reference its own record in a top-level
 * pool record set (found by refSetType) through the reference field named refFieldName. The add
 * paths create records in both RecSet and that pool set, then write each new pool record's UUID
 * into the matching new set's reference field. A single add writes that link directly, while
 * multiple adds and copies write all links in one batch operation. The Pre methods check the pool
 * size limit unless the category is single-instance and already full, and throw
 * ExceedFrequencyPoolSizeLimit when the limit is exceeded. After a successful add the view is
 * refreshed and the last set becomes active.
 */
using BL.Core.Interface;

using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

using RMCBLL;

using System;
using System.Collections.Generic;
using System.Linq;

using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// SetCategory is similar to filed, that's to describe structure of UI and config model.
    /// While set, it accept add and remove operation.
    /// Set model is same as model shape.
    /// </summary>
    internal class SetCategoryForceReferSet : SetCategorNormal
    {
        /// <summary>
        /// field for match in recset
        /// </summary>
        protected string refSetType;

        /// <summary>
        /// field for match in recreference
        /// </summary>
        protected string refFieldName;
        
        protected IRecSet forceloadRecSet;

        public SetCategoryForceReferSet(IRecSet recSet, string referSetType, string referFieldName) : base(recSet)
        {
            refSetType = referSetType;
            refFieldName = referFieldName;
            Configuration config = ConfigEditorUtility.GetConfiguration(this);
            // The pool record set is resolved once from the top level through INodePath; every add
            // method depends on it, and the threshold method returns 0 when it is null.
            forceloadRecSet = ((INodePath)RecSet).GetRecSetOfTopLevel(refSetType);
        }

        /// <summary>
        /// check if the set can be add in rule level, and return AddSetsContext needed in UI
        /// </summary>
        public override AddSetsContext PreAddOneSet()
        {
            List<CPSMessage> exceedRecords;
            // With short-circuit evaluation, the pool check for one more record runs only when the
            // category is not a full single-instance one; the else branch is reached only after
            // that check returned false, so exceedRecords is assigned there.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this) || ConfigEditorUtility.CanAddSetForMaxPoolNumber(forceloadRecSet, 1, out exceedRecords))
            {
                return base.PreAddOneSet();
            }
            else
            {
                string errorInfo = ConfigEditorUtility.GenerateErrorInfo(exceedRecords, 999);
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(LegacyCommonErrorCode.ExceedFrequencyPoolSizeLimit, new string[] { UIName, errorInfo }));
            }
        }

        /// <summary>
        /// add one set into set category
        /// </summary>
        public override void AddOneSet(AddSetsContext context = null)
        {
            Set orignalActiveSet = ActiveSet;
            RecSet.Document.SetModifyFlag();
            try
            {
                // save old reference if refset is singleinstance
                List<KeyValuePair<IRefField, KeyValuePair<string, string>>> oldReferFields = null;
                if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this))
                {
                    bool result = false;
                    // A full single-instance category is replaced rather than grown: a
                    // non-shareable set is force-removed after its reference fields are listed, a
                    // shareable one goes through RemoveSet, and a false result aborts with
                    // FailToAdd before anything is added.
                    if (!IsShareable)
                    {
                        oldReferFields = ConfigEditorUtility.ListAllReferFields(RecSet[0]);
                        result = ConfigEditorUtility.ForceRemoveSet(RecSet, RecSet[0].UUID);
                    }
                    else
                    {
                        result = ConfigEditorUtility.RemoveSet(RecSet, RecSet[0].UUID);
                    }
                    if (!result)
                    {
                        throw new LegacyCommonException(LegacyCommonErrorCode.FailToAdd, Resources.RMC_Title_AddSet);
                    }
                }
                
                // add new instance
                RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(forceloadRecSet);
                // The pool record is added before the set record, so forceloadRecSet.Last() and
                // RecSet.Children.Last() below both denote the records just created.
                RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet);

                // refer rebuild
                IRefField newfield = ((INodePath)RecSet.Children.Last()).GetField(refFieldName) as IRefField;
                newfield.Value = forceloadRecSet.Last().UUID;
                // refer restore old refer if refset is singleinstance
                ConfigEditorUtility.MatchAllReferFields(oldReferFields, RecSet[0]);
                InitAddedSetName(RecSet, 1);
            }
            catch (CommonException)
            {
                // CommonException passes through unchanged, any other failure becomes FailToAdd,
                // and in both cases the Refresh and ActiveSet update below are skipped.
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.FailToAdd, Resources.RMC_Title_AddSet);
            }
            Refresh(false);
            ActiveSet = Sets.Last();
        }

        /// <summary>
        /// check if support adding multiple sets in rule level, and return AddMultipleSetsContext needed in UI
        /// </summary>
        public override AddSetsContext PreAddMultipleSets()
        {
            List<CPSMessage> exceedRecords;
            // check global and local set pool size limit
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this) || ConfigEditorUtility.CanAddSetForMaxPoolNumber(forceloadRecSet, 1, out exceedRecords))
            {
                return base.PreAddMultipleSets();
            }
            else
            {
                string errorInfo = ConfigEditorUtility.GenerateErrorInfo(exceedRecords, 999);
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(LegacyCommonErrorCode.ExceedFrequencyPoolSizeLimit, new string[] { UIName, errorInfo }));
            }
        }

        /// <summary>
        /// allow users adding multiple sets into the set category
        /// </summary>
        /// <param name="context">
        /// context parameter is applied for passing some necessary data when proceeding add sets operation.
        /// </param>
        /// <returns>the number of new added sets</returns>
        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            Set orignalActiveSet = ActiveSet;
            int possbileAddNumThreshold = GetPossbileAddMultipleSetsNumThreshold();
            // A request for 10 with a threshold of 4 adds 4; a result of 0 or less skips the add
            // but still refreshes and returns that count.
            int numberOfSets = Math.Min(context.AddSetsNumber.Value, possbileAddNumThreshold);
            if (numberOfSets > 0)
            {
                RecSet.Document.SetModifyFlag();
                try
                {
                    // Both record sets get the same number of appended records, so the new ones
                    // occupy the last numberOfSets positions of each.
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(RecSet, numberOfSets);
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(forceloadRecSet, numberOfSets);
                    IList<KeyValuePair<IField, object>> fieldValuePair = new List<KeyValuePair<IField, object>>();
                    IRefField field = null;
                    string value = string.Empty;
                    for (int i = 0; i < numberOfSets; i++)
                    {
                        // Example: with TotalNum 7 and numberOfSets 3, the iterations pair indices
                        // 4, 5 and 6 of RecSet with the same positions of forceloadRecSet; the
                        // bounds check ends the loop if either set is too short.
                        int setindex = RecSet.TotalNum - numberOfSets + i;
                        int recordIndex = forceloadRecSet.TotalNum - numberOfSets + i;
                        if (setindex < 0 || setindex >= RecSet.TotalNum || recordIndex < 0 || recordIndex >= forceloadRecSet.TotalNum)
                        {
                            break;
                        }
                        field = ((INodeSet)RecSet[setindex])[refFieldName] as IRefField;
                        value = forceloadRecSet[recordIndex].UUID;
                        fieldValuePair.Add(new KeyValuePair<IField, object>(field, value));
                    }

                    // The batch write runs only if the last collected pair has a reference field
                    // and a non-empty UUID, which is not the case when the loop collected nothing;
                    // the last field is then passed to RemoveUnUsedGlobalRecords.
                    if (field != null && !string.IsNullOrEmpty(value))
                    {
                        RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(RecSet.Document, fieldValuePair);
                        ConfigEditorUtility.RemoveUnUsedGlobalRecords(field);
                    }

                    InitAddedSetName(RecSet, numberOfSets);
                }
                catch (CommonException)
                {
                    // exceeed tx limit shall not be caught.
                    Refresh(false);
                    ActiveSet = orignalActiveSet;
                    throw;
                }
                catch (Exception)
                {
                    // Both catch blocks refresh the view and restore the set that was active
                    // before the call before the exception leaves.
                    Refresh(false);
                    ActiveSet = orignalActiveSet;
                    throw new LegacyCommonException(LegacyCommonErrorCode.FailToAddMultipleSets, Resources.RMC_Title_AddSet);
                }
            }
            Refresh(false);
            ActiveSet = Sets.Last();
            return numberOfSets;
        }

        public override int AddOneSetCopies(AddSetCopiesContext context)
        {
            Set referencedSet = context.ReferencedSet;
            SetCategory category = context.ReferencedSetCategory;
            // The threshold is derived from the referenced set's record, and the requested number
            // of copies is capped by it.
            int possbileAddNumThreshold = GetPossbileAddOneSetCopiesNumThreshold(referencedSet.BLRecord);
            int numberOfSets = Math.Min(context.AddSetsNumber.Value, possbileAddNumThreshold);

            List<KeyValuePair<IRecord, IRecord>> copiedRecords;
            int addedCnt;
            #region add all copies
            // Copies the referenced set together with the records it references; copiedRecords mixes new
            // set records and new pool records.
            copiedRecords = ConfigEditorUtility.AddLocalSetCopies(referencedSet.BLRecord, numberOfSets, false, out addedCnt);

            #endregion
            #region rebuild refer
            // make index match 
            List<IRecord> newFrequency = new List<IRecord>();
            List<IRecord> newFrequencySet = new List<IRecord>();
            // Copied records are split by owning record set name into new set records and new pool
            // records; entries from any other record set are ignored.
            foreach (var item in copiedRecords)
            {
                if (item.Key.RecSet.Name == referencedSet.BLRecord.RecSet.Name)
                {
                    newFrequencySet.Add(item.Key);
                }
                else if (item.Key.RecSet.Name == forceloadRecSet.Name)
                {
                    newFrequency.Add(item.Key);
                }
            }
            // Links are made by position, so the i-th copied set gets the i-th copied pool record,
            // and unequal counts abort with FailToAddCopies.
            if (newFrequency.Count != newFrequencySet.Count)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.FailToAddCopies, Resources.RMC_Title_AddCopies);
            }
            IList<KeyValuePair<IField, object>> fieldValuePair = new List<KeyValuePair<IField, object>>();
            IRefField field = null;
            string value = string.Empty;
            // The loop runs addedCnt times, the count reported by AddLocalSetCopies, indexing both
            // lists at the same position.
            for (int i = 0; i < addedCnt; i++)
            {
                field = ((INodeSet)newFrequencySet[i])[refFieldName] as IRefField;
                value = newFrequency[i].UUID;
                fieldValuePair.Add(new KeyValuePair<IField, object>(field, value));
            }
            #endregion

            if (field != null && !string.IsNullOrEmpty(value))
            {
                RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(RecSet.Document, fieldValuePair);
                ConfigEditorUtility.RemoveUnUsedGlobalRecords(field);
            }

            Refresh(false);
            ActiveSet = Sets.Last();
            return addedCnt;
        }

        public override int GetPossbileAddMultipleSetsNumThreshold()
        {
            // Without either record set nothing can be added.
            if (forceloadRecSet == null || RecSet == null)
            {
                return 0;
            }
            // Each new set needs one new record in both record sets, so the result is the smallest
            // of the four limits: new-number thresholds 10 and 8 with add thresholds 5 and 12 give
            // 5.
            int maxNumPoolOrg =
                Math.Min(
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(forceloadRecSet),
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(RecSet)
                 );
            int imporiveThres =
                Math.Min(
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForAdd(forceloadRecSet),
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForAdd(RecSet)
                    );
            return Math.Min(maxNumPoolOrg, imporiveThres);
        }
    }
}
