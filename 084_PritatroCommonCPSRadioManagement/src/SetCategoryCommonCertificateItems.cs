/*
 * Manages certificate item sets in which every newly created record gets a fresh GUID in its
 * CCI_GUID field. The GUID is written as 32 hex digits with no hyphens. Single adds, copies of an
 * existing set and bulk appends each stamp the new records before the view is refreshed. Failures
 * while copying or bulk adding surface as legacy exceptions carrying localized titles.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class SetCategoryCommonCertificateItems : SetCategorNormal
    {
        #region operator

        public SetCategoryCommonCertificateItems(IRecSet recSet)
            : base(recSet)
        {

        }

        #endregion

        #region methods
        private const string _guidFieldName = "CCI_GUID";

        protected override void AddRecords(AddSetsContext context)
        {
            // If no record comes back, the GUID step is skipped but the view is still refreshed.
            var record = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(this.RecSet);

            //Update UUID(GUID)
            if (record != null)
            {
                record.GetField<IStrField>(_guidFieldName).Value = Guid.NewGuid().ToString("N");
            }

            Refresh();
        }


        public override int AddOneSetCopies(AddSetCopiesContext context)
        {
            var referencedSet = context.ReferencedSet;
            var setCategory = context.ReferencedSetCategory;
            // The requested copy count is capped by the threshold for the source record; asking
            // for 5 copies when only 3 fit gives 3.
            int possbileAddOneSetCopiesThreshold = GetPossbileAddOneSetCopiesNumThreshold(context.ReferencedSet.BLRecord);
            int confirmedSetCopiesNum = Math.Min(context.AddSetsNumber.Value, possbileAddOneSetCopiesThreshold);

            int addedSetsNum;
            var generatedSetCopies = ConfigEditorUtility.AddLocalSetCopies(referencedSet.BLRecord, confirmedSetCopiesNum, false, out addedSetsNum);

            // Each copy gets its own new GUID, so no copy keeps the source record's identifier.
            if (generatedSetCopies != null && generatedSetCopies.Any())
            {
                foreach (var set in generatedSetCopies)
                {
                    set.Key.GetField<IStrField>(_guidFieldName).Value = Guid.NewGuid().ToString("N");
                }

                setCategory.Refresh();
                // The last child is taken as the newest copy and made active.
                var newSetCopy = setCategory.Children[setCategory.Children.Count - 1] as Set;
                setCategory.ActiveSet = newSetCopy;
            }
            else
            {
                // A null or empty copy result is reported as a not-enough-memory error instead of
                // returning a count.
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CommonErrorCode.RMC_Common_NotEnoughMemory, Resources.RMC_Title_CopySet);
            }

            return addedSetsNum;
        }

        /// <summary>
        /// Override AddMultipleSets
        /// </summary>
        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            int addedSetsNum = 0;

            // The document is flagged as modified before the try block, so it stays flagged even
            // if the add fails.
            RecSet.Document.SetModifyFlag();
            try
            {
                //Reuse CPS 2.0 default behavior which will remove default set when onlt one empty range
                if (this.RecSet.MaxNumOriginal == 1 && this.RecSet.TotalNum == 1)
                {
                    // If removing the default set fails, the InvalidOperationException is turned
                    // into the maximal-sets error by the general catch below.
                    var res = ConfigEditorUtility.RemoveSet(this.RecSet, this.RecSet[0].UUID);
                    if (!res)
                        throw new InvalidOperationException("Failed to remove the default set.");
                }

                var possbileAddMultipleSetsThreshold = GetPossbileAddMultipleSetsNumThreshold();
                // The requested number is capped at the capacity threshold, and this capped value
                // is both appended and returned.
                addedSetsNum = Math.Min(context.AddSetsNumber.Value, possbileAddMultipleSetsThreshold);

                RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(this.RecSet, addedSetsNum);

                // New records sit at the end; with 7 records after appending 3, indices 4 to 6 are
                // stamped.
                var partOfSetsStartIndex = this.RecSet.TotalNum - addedSetsNum;
                for (int index = partOfSetsStartIndex; index < this.RecSet.TotalNum; index++)
                {
                    // Condition maps come from the parent record and are handed to the post-add
                    // hook for each new record after its GUID is set.
                    var contextParameter = RadioFeatureOperationFactory.GetSpecialOperationInstance().GetConditionMaps(this.RecSet.Parent as IRecord);
                    this.RecSet[index].GetField<IStrField>(_guidFieldName).Value = Guid.NewGuid().ToString("N");
                    RadioFeatureOperationFactory.GetSpecialOperationInstance().PostOnFinishedAddRecord(this.RecSet[index], contextParameter);
                }

                InitAddedSetName(this.RecSet, addedSetsNum);
            }
            catch (CommonException)
            {
                // Application exceptions pass through unchanged, and every other exception becomes
                // the maximal-sets error.
                throw;
            }
            catch (Exception)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CommonErrorCode.RMC_Common_MaximalSetsNumber, Resources.RMC_Title_AddSet);
            }
            finally
            {
                // Refresh runs even on failure, so the view reflects any records that were already
                // appended.
                Refresh();
            }

            // The active-set change event is suppressed while the newest set is selected, then
            // re-enabled.
            this.PreventInvokeActiveSetChangedEvent = true;
            //Select last created
            ActiveSet = Sets.Last();
            this.PreventInvokeActiveSetChangedEvent = false;

            return addedSetsNum;
        }

        #endregion
    }
}
