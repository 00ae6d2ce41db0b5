/*
 * Keeps a list of UI Set models that mirrors the records of this category's RecSet and runs the
 * add, remove, move, copy and copy-from-server operations against those records. The Sets list is
 * built lazily. BuildSets reconciles it with the records by UUID, so existing models are reused
 * and only unseen records get new SetNormal objects. Each mutating operation marks the document
 * modified and changes records through RMCBLLFactory or ConfigEditorUtility. It turns
 * non-CommonException failures into LegacyCommonException, then calls Refresh to rebuild Sets
 * before choosing a new ActiveSet. CopySetFrom filters the selected sets by option mismatch
 * against the target radio and asks the user about rejects. It then reloads each set from the
 * server, checks its timestamps and merges the loaded nodes through CopySetFromDBNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using BL.Core.Interface;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.Global;
using RMCBLL;
using RMCBLL.Interfaces;
using RefreshProperties = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Set category whose sets are plain records of one RecSet; Set models are created as SetNormal
    /// instances in BuildSets.
    /// </summary>
    public class SetCategorNormal : SetCategoryOpBase
    {
        public SetCategorNormal()
        {
        }

        public SetCategorNormal(IRecSet recSet)
            : base(recSet)
        {

        }

        /// <summary>
        /// The finalizer and explicit disposal both end in Dispose(bool); the cached Set models are
        /// disposed in either case, whatever the flag says.
        /// </summary>
        ~SetCategorNormal()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes every cached Set model and drops the cache, so a later read of Sets would build
        /// a fresh list from RecSet.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this._sets != null)
            {
                foreach (Set uiModel in this._sets)
                {
                    uiModel.Dispose();
                }
            }
            _sets = null;
            base.Dispose(disposing);
        }

        #region Override base class methods and properties

        public override Set ActiveSet
        {
            get
            {
                return base.ActiveSet;
            }
            set
            {
                // Does nothing when the value is unchanged, so repeated assignment of the same set
                // raises no refresh and no event.
                if (this.ActiveSet != value)
                {
                    // The previous value is captured before assignment so the event args can carry
                    // both old and new sets.
                    var oldActiveSet = base.ActiveSet;
                    base.ActiveSet = value;

                    // A null new value skips the refresh notification but still raises the changed
                    // event below.
                    if (null != base.ActiveSet)
                    {
                        // Set types that support limited refresh only get their base fields
                        // notified; others get a whole-set refresh. Both include children and
                        // refresh values, unlike Refresh(true), which refreshes visibility.
                        if (LimitedRefreshUtility.IsLimitedRefreshAvailable(base.ActiveSet.SetType))
                        {
                            LimitedRefreshUtility.NotifyBaseFieldsRefresh(
                                            base.ActiveSet,
                                            true, // refresh children 
                                            RefreshProperties.RefreshPropertiesOperations.Values);
                        }
                        else
                        {
                            ConfigEditorUtility.NotifyWholeSetRefresh(base.ActiveSet, true, RefreshProperties.RefreshPropertiesOperations.Values);
                        }

                    }
                    ActiveSetChangedEventArgs args = new ActiveSetChangedEventArgs(oldActiveSet, value);

                    // AddOneSet and AddMultipleSets set PreventInvokeActiveSetChangedEvent around
                    // their assignments to this property.
                    this.OnActiveSetChanged(this, args);
                }
            }
        }

        /// <summary>
        /// Cache of Set models; null means not built yet. Dispose and Clone reset it to null.
        /// </summary>
        private ObservableCollection<Set> _sets;

        public override ObservableCollection<Set> Sets
        {
            get
            {
                // The first read builds the list from RecSet; later reads return the same
                // instance, which BuildSets updates in place.
                if (this._sets == null)
                {
                    this._sets = new ObservableCollectionFast<Set>();
                    BuildSets(this._sets);
                }
                return this._sets;
            }
            set
            {
                // Replaces the cache without rebuilding. An assigned collection must be an
                // ObservableCollectionFast<Set>, because BuildSets casts to that type.
                this._sets = value;
            }
        }

        /// <summary>
        /// Rebuilds Sets from the current records and, if asked, sends a visibility refresh to
        /// every set.
        /// </summary>
        public override void Refresh(bool refreshSets = false)
        {
            if (null != base.RecSet)
            {
                // On an empty cache this read already builds the list, so the following BuildSets
                // finds no difference and returns early.
                ObservableCollection<Set> sets = this.Sets;
                BuildSets(sets);
            }
            if (refreshSets)
            {
                foreach (Set set in this.Sets)
                {
                    if (LimitedRefreshUtility.IsLimitedRefreshAvailable(set.SetType))
                    {
                        LimitedRefreshUtility.NotifyBaseFieldsRefresh(
                                        set,
                                        true, // refresh children 
                                        RefreshProperties.RefreshPropertiesOperations.Visibility);
                    }
                    else
                    {
                        ConfigEditorUtility.NotifyWholeSetRefresh(
                                        set, 
                                        true, // refresh children 
                                        RefreshProperties.RefreshPropertiesOperations.Visibility);
                    }
                }
            }
        }

        public override AddSetsContext PreAddOneSet()
        {
            List<CPSMessage> errors;
            // Adding is allowed when the single-instance category is at its maximum, since the
            // existing record is replaced rather than the count growing, or when the pool check
            // allows one more. Because of short-circuiting, errors is read only in the else
            // branch, where the pool check has run.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this)
                             || ConfigEditorUtility.CanAddSetForMaxPoolNumber(this.RecSet, 1, out errors))
            {
                return base.PreAddOneSet();
            }
            else // cannot add mode with above threshold because of the Pool Number limitation
            {
                string errorInfo = ConfigEditorUtility.GenerateErrorInfo(errors, 999);
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ErrCode_AddSetForMaxPoolNumber, new string[] { this.UIName, errorInfo }));
            }
        }
        /// <summary>
        /// Decides whether one set can be added now; context is non-null only during a multiple-add
        /// process.
        /// </summary>
        public override bool CanAddOneSet(AddSetsContext context)
        {
            if (!this.Editable)
                return false;
            #region (TD#212615)Failed to add conventional channel
            // Outside teleport mode, force-load record sets are blocked. In a multiple-add process
            // that context can lift the block through CanAddForceLoadSet.
            if (!TelePortMode)
            {
                if (context != null)// for add mulitiple set process
                {
                    if (!context.CanAddForceLoadSet && null != RecSet && ConfigEditorUtility.IsForceLoadType(RecSet.RecSetNatureType))
                        return false;
                }
                else if (null != RecSet && ConfigEditorUtility.IsForceLoadType(RecSet.RecSetNatureType))
                    return false;
            }
            #endregion

            // A full single-instance category is replaced on add: always allowed if not shareable,
            // otherwise only if its one record may be deleted.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this))
                return !this.IsShareable ||
                        RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(this.RecSet, (RecSet[0]).UUID);
            else
                return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(this.RecSet);
        }

        /// <summary>
        /// Adds one record, restores references when replacing a single instance, runs post-add
        /// processing, names the record, then refreshes and selects the new set.
        /// </summary>
        public override void AddOneSet(AddSetsContext context = null)
        {
            // The modified flag is set before the try block, so it stays set even when the add
            // fails.
            base.RecSet.Document.SetModifyFlag();

            try
            {
                List<KeyValuePair<IRefField, KeyValuePair<string, string>>> refListRef = null;
                // Replacement path: a non-shareable record has its referring fields listed first
                // and is force-removed; a shareable one is removed normally.
                if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this))
                {
                    // When Max is 1, settings are required to add a new one. 
                    bool result = false;
                    if (!IsShareable)
                    {
                        refListRef = ConfigEditorUtility.ListAllReferFields(RecSet[0]);
                        result = ConfigEditorUtility.ForceRemoveSet(this.RecSet,
                                        (RecSet[0]).UUID);
                    }
                    else
                        result = ConfigEditorUtility.RemoveSet(this.RecSet,
                                        (RecSet[0]).UUID);
                    // A failed removal throws a plain exception, which the general catch below
                    // turns into ErrCode_RMC_RecordOperation_Failed.
                    if (!result)
                        throw new NotImplementedException("shall provide necessary Error code");
                }

                this.AddRecords(context);
                // In the replacement case the new record is the only one, so RecSet[0] is it;
                // otherwise refListRef is still null here.
                ConfigEditorUtility.MatchAllReferFields(refListRef, RecSet[0]);

                // Condition maps come from the parent record and are applied to the last record,
                // at TotalNum - 1, where the new record is expected.
                Dictionary<string, string> FieldIDValueStringDict = RadioFeatureOperationFactory
                                                                     .GetSpecialOperationInstance()
                                                                     .GetConditionMaps(this.RecSet.Parent as IRecord);

                RadioFeatureOperationFactory.GetSpecialOperationInstance()
                    .PostOnFinishedAddRecord(this.RecSet[this.RecSet.TotalNum - 1], FieldIDValueStringDict);


                // init  name
                InitAddedSetName(this.RecSet, 1);
            }
            catch(CommonException)
            {
                // CommonException passes through unchanged so its own error code reaches the
                // caller.
                throw;
            }
            catch(Exception)
            {
                // Any other failure is replaced by a generic add error; the original exception is
                // not attached, unlike the selection failure further down.
                throw new LegacyCommonException(CommonErrorCode.ErrCode_RMC_RecordOperation_Failed, Resources.RMC_Title_AddSet);
            }
            // Rebuild Sets now so the new record has a Set model before it is selected.
            this.Refresh();

            // Only nested categories raise the suppression flag during selection; top-level
            // categories let the change event through.
            if (!IsTopSet)
            {
                this.PreventInvokeActiveSetChangedEvent = true;
            }
#region Add multiple Sets
            // For performance issue on selection change
            if (context == null || context.UpdateActiveSet)
            {
                try
                {
                    // Prefers the last new, visible set; otherwise it takes the last set. On an
                    // empty list Last throws, and the catch wraps that failure.
                    Set newSet = Sets.LastOrDefault(x => x.IsNew && x.IsVisible);
                    if(null == newSet)
                        this.ActiveSet = Sets.Last();
                    else
                        this.ActiveSet = newSet;
                }
                catch (Exception ex)
                {
                    throw new LegacyCommonException(CommonErrorCode.ErrCode_RMC_RecordOperation_Failed, Resources.RMC_Title_AddSet, ex);
                }
            }

#endregion
            if (!IsTopSet)
            {
                this.PreventInvokeActiveSetChangedEvent = false;
            }
        }
        #endregion

        #region Override base class methods and properties for multiple sets add
        /// <summary>
        /// Top-level single-instance categories never use multiple add; all others defer to the
        /// configuration editor service.
        /// </summary>
        public override bool CanPreAddMultipleSets()
        {
            if (IsTopSet && ConfigEditorUtility.IsSetCategorySingleInstance(this)) // top level
            {
                return false;
            }
            else
            {
                return (ConfigEditorServiceFactory.Instance.CanAddOneSet(this));

            }
        }

        /// <summary>
        /// Uses the same gate as PreAddOneSet, but returns a fresh context pointing at this
        /// category; the count to add is filled in later.
        /// </summary>
        public override AddSetsContext PreAddMultipleSets()
        {
            List<CPSMessage> errors;
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this)
                            || ConfigEditorUtility.CanAddSetForMaxPoolNumber(this.RecSet, 1, out errors))
            {
                AddMultipleSetsContext context = new AddMultipleSetsContext();
                context.OriginalSetCategory = this;
                return context;
            }
            else // cannot add mode with above threshold because of the Pool Number limitation
            {
                string errorInfo = ConfigEditorUtility.GenerateErrorInfo(errors, 999);
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ErrCode_AddSetForMaxPoolNumber, new string[] { this.UIName, errorInfo }));
            }
        }

        public override bool CanAddMultipleSets(AddMultipleSetsContext context)
        {
            // AddSetsNumber is nullable, and a null value fails the >= 1 test. For example, null
            // or 0 returns false, while 3 returns true.
            if (context == null || !(context.AddSetsNumber >= 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// add multiple settings.
        /// </summary>
        /// <param name="context">add settings context</param>
        /// <returns>count of real added</returns>

        public override Int32 AddMultipleSets(AddMultipleSetsContext context)
        {
            // Appends up to the requested number of records and returns the count it tried to add
            // after clamping.
            int num = 0;

            base.RecSet.Document.SetModifyFlag();
            try
            {
                // With an original maximum of 1 and one existing record, that record is removed
                // first; no referring fields are saved on this path.
                if (this.RecSet.MaxNumOriginal == 1 && this.RecSet.TotalNum == 1)
                {// MaxNum is 1, settings are required to add a new one. 
                    bool result = ConfigEditorUtility.RemoveSet(this.RecSet,
                        (RecSet[0]).UUID);
                    if (!result)
                        throw new NotImplementedException("shall provide necessary Error code");
                }

                // The request is clamped to what the category can still take. For example, asking
                // for 10 with a threshold of 4 appends 4.
                int threshold = GetPossbileAddMultipleSetsNumThreshold();
                num = Math.Min(context.AddSetsNumber.Value, threshold);

                RMCBLLFactory
                        .Get_EditorOperations_SingleInstance().AppendMultipleRecords(this.RecSet,
                        num);
                // After append multiple sets to the Recset,setsWraper's Count is not equals with Recset.TotalNum;
                int perDefaultStartIndex = this.RecSet.TotalNum - num;
                // To update Preload fileds value.
                for (int i = perDefaultStartIndex; i < this.RecSet.TotalNum; i++)
                {
                    // Condition maps are fetched again for each new record, always from the same
                    // parent.
                    Dictionary<string, string> FieldIDValueStringDict =
                         RadioFeatureOperationFactory
                                                          .GetSpecialOperationInstance()
                                                          .GetConditionMaps(this.RecSet.Parent as IRecord);

                    RadioFeatureOperationFactory.GetSpecialOperationInstance()
                        .PostOnFinishedAddRecord(this.RecSet[i], FieldIDValueStringDict);
                }
                // Init name of add sets.
                InitAddedSetName(this.RecSet, num);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.ErrCode_RMC_RecordOperation_MultipleSet_Failed, Resources.RMC_Title_AddSet);
            }
            finally
            {
                // Refresh runs even when the add fails, so Sets matches whatever records now
                // exist.
                this.Refresh();
            }

            // Unlike AddOneSet, the suppression flag is raised here for top-level categories too.
            this.PreventInvokeActiveSetChangedEvent = true;

            // Selects the last set, which is the last appended record after Refresh; this runs
            // outside the try block.
            this.ActiveSet = this.Sets.Last();
            this.PreventInvokeActiveSetChangedEvent = false;

            return num;
        }
        #endregion

        #region All IEditorBase methods
        /// <summary>
        /// Only the first entry is checked for null and set type; all entries are then passed to
        /// the BL deletion check by UUID.
        /// </summary>
        public override bool CanRemoveSet(IList<Set> setList)
        {
            if (!this.Editable)
                return false;

            if (!setList.Any())
                return false;

            if (setList[0] == null)
                return false;

            if (setList[0].SetType != this.Name)
                return false;

            // Force-load record sets are never removable from here.
            if (ConfigEditorUtility.IsForceLoadType(this.RecSet.RecSetNatureType))
            {
                return false;
            }

            List<String> UUIDs = setList.Select<Set, String>(x => x.ID.Value.ToString()).ToList();

            if (!RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteRecords(this.RecSet, UUIDs))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Null entries are skipped. For a non-null ID, ID.ToString() gives the same text as the
        /// ID.Value.ToString() used in CanRemoveSet.
        /// </summary>
        public override void RemoveSet(IList<Set> setList)
        {
            try
            {
                List<string> UUIDs = new List<string>();
                foreach (Set set in setList)
                {
                    if (set != null)
                        UUIDs.Add(set.ID.ToString());
                }
                ConfigEditorUtility.RemoveSets(this.RecSet, UUIDs);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.ErrCode_RMC_RecordOperation_Delete_Failed, Resources.RMC_Title_DeleteSets, ex);
            }
            finally
            {
                // Sets is rebuilt whether the removal succeeded or failed.
                this.Refresh();
            }
        }

        /// <summary>
        /// Uses the same checks as CanRemoveSet without the BL deletion check, and tolerates a null
        /// RecSet.
        /// </summary>
        public override bool CanForceRemoveSet(IList<Set> setList)
        {
            if (!this.Editable)
                return false;

            if (setList.Count <= 0)
                return false;

            if (setList[0] == null)
                return false;

            if (setList[0].SetType != this.Name)
                return false;

            if (this.RecSet != null && ConfigEditorUtility.IsForceLoadType(this.RecSet.RecSetNatureType))
            {
                return false;
            }

            return true;
        }

        public override void ForceRemoveSet(IList<Set> setList)
        {
            try
            {
                List<string> UUIDs = new List<string>();
                foreach (Set set in setList)
                {
                    if (set != null)
                        UUIDs.Add(set.ID.ToString());
                }
                ConfigEditorUtility.ForceRemoveSets(this.RecSet, UUIDs);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.ErrCode_RMC_RecordOperation_Delete_Failed, Resources.RMC_Title_DeleteSets, ex);
            }
            finally
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// After the base check passes, the sign of the offset picks the BL check: positive asks to
        /// move down, while zero or negative asks to move up.
        /// </summary>
        public override bool CanMoveSet(Set set, int offSet)
        {
            bool result = base.CanMoveSet(set, offSet);
            if (!result)
                return result;

            IEditorOperations op = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            if (offSet > 0)
            {
                result = op.CanMoveRecordDown(this.RecSet, set.BLRecord);
            }
            else
            {
                result = op.CanMoveRecordUp(this.RecSet, set.BLRecord);
            }
            return result;
        }
        #endregion

        #region Copy/Paste(Insert)
        /// <summary>
        /// Copies need an editable set. Shareable categories copy only BL-embedded record types.
        /// Top-level sets must be clean unless reduced shareable mode is on. The BL has the final
        /// say.
        /// </summary>
        public override bool CanPreAddOneSetCopies(Set set)
        {
            bool result = false;
            var parentCategory = set.Parent as SetCategory;
            if (!set.IsEditable)
                return result;

            if (this.IsShareable && !ConfigEditorUtility.IsBLEmbeddedRecord(set.SetType))
                return result;

            if (ConfigEditorUtility.IsTopLevel(set))
            {
                if (!RuntimeInfo.IsReduceShareableSetMode)
                {
                    result = !set.IsDirty;
                }
                else
                {
                    result = true;
                }


                if (!result)
                    return result;
            }

            return ConfigEditorUtility.CanAddLocalSetCopies(set.BLRecord);
        }
        /// <summary>
        /// The context records both the category and the set being copied; the number of copies is
        /// set later and validated in CanAddOneSetCopies.
        /// </summary>
        public override AddSetCopiesContext PreAddOneSetCopiesContext(Set set)
        {
            AddSetCopiesContext context = new AddSetCopiesContext();
            string setType = set.SetType;

            context.ReferencedSetCategory = this;
            context.ReferencedSet = set;
            return context;
        }
        /// <summary>
        /// Pool check for one copy; on failure the error names the set's parent category.
        /// </summary>
        public override bool PreAddOneSetCopies(Set set)
        {
            List<CPSMessage> errors;
            if (ConfigEditorUtility.CanAddLocalSetCopiesForMaxPoolNumber(set.BLRecord, 1, out errors))
            {
                return true;
            }
            else // cannot add mode with above threshold because of the Pool Number limitation
            {
                string errorInfo = ConfigEditorUtility.GenerateErrorInfo(errors, 999);
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ErrCode_AddSetCopiesForMaxPoolNumber, new string[] { ((set.Parent as SetCategory).UIName), errorInfo }));
            }
        }

        /// <summary>
        /// A usable context needs a referenced set and a count of at least one; a null count fails
        /// the test.
        /// </summary>
        public override bool CanAddOneSetCopies(AddSetCopiesContext context)
        {
            #region validation
            bool result = false;
            if (context == null)
                return result;
            if (context.ReferencedSet == null)
                return result;
            if (!(context.AddSetsNumber >= 1))
                return result;
            #endregion

            result = true;
            return result;
        }
        /// <summary>
        /// Makes up to the clamped number of local copies of the referenced set, then refreshes the
        /// original category and selects its last child.
        /// </summary>
        public override int AddOneSetCopies(AddSetCopiesContext context)
        {
            Set originalSet = context.ReferencedSet;
            SetCategory originalSetCategory = context.ReferencedSetCategory;
            int threshold = GetPossbileAddOneSetCopiesNumThreshold(context.ReferencedSet.BLRecord);
            int numAdd = Math.Min(context.AddSetsNumber.Value, threshold);
            int realAdded = 0;
            List<KeyValuePair<IRecord, IRecord>> list = ConfigEditorUtility.AddLocalSetCopies(originalSet.BLRecord,
                numAdd, false, out realAdded);

            if (list != null && list.Any())
            {
                // The referenced category may differ from this one, so that category is the one
                // refreshed and given the new active set.
                originalSetCategory.Refresh();
                Set newSet = originalSetCategory.Children[originalSetCategory.Children.Count - 1] as Set;

                originalSetCategory.ActiveSet = newSet;
            }
            else
            {
                // An empty or null copy result is treated as a failed copy.
                throw new LegacyCommonException(CommonErrorCode.ErrCode_RMC_RecordOperation_Copy_Failed, Resources.RMC_Title_CopySet);
            }

            // Returns the count reported by the copy utility, which may be lower than numAdd.
            return realAdded;
        }

        public override bool IsAutoSaveAfterAddedOneSetCopies()
        {
            // Auto-save after copying applies only to non-shareable top-level categories outside
            // reduced shareable mode.
            if (!this.IsShareable && this.IsTopSet && !RuntimeInfo.IsReduceShareableSetMode)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region copy all set of one category
        /// <summary>
        /// Decides whether copying sets from the server pool into this category can be offered.
        /// </summary>
        public override bool PreCanCopySetFrom() 
        {

            if (!RuntimeInfo.IsReduceShareableSetMode)
            {
                if (RfGuiPathHandler.IsContainItemsMover(this.Name))
                {
                    return false;
                }
            }

            // Shareable categories never accept sets copied from the server.
            if (IsShareable) return false;

            string singleInstanceUUID = string.Empty;
            // For a full single-instance category, the UUID of its existing record is passed,
            // because CopySetFromDBNodes removes that record before copying; otherwise an empty
            // string is passed.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this))
            {
                singleInstanceUUID = (RecSet.Children[0] as IRecord).UUID;
            }

            return ConfigEditorUtility.CanAssignCopySetFromServerPool(RecSet, null, singleInstanceUUID);
        }

        /// <summary>
        /// Same check as PreCanCopySetFrom for a concrete selection; a null RecSet or empty
        /// selection is refused first.
        /// </summary>
        public override bool CanCopySetFrom(IList<Set> selectSetList)
        {
            if (RecSet == null) return false;
            if (selectSetList == null || !selectSetList.Any()) return false;

            string singleInstanceUUID = string.Empty;
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this))
            {
                singleInstanceUUID = (RecSet.Children[0] as IRecord).UUID;
            }
            return ConfigEditorUtility.CanAssignCopySetFromServerPool(RecSet, selectSetList, singleInstanceUUID);
        }

        #endregion 

        #region CopySetFromDBNodes
        /// <summary>
        /// Merges each server DB node into the document of the given category, not necessarily this
        /// one.
        /// </summary>
        public override void CopySetFromDBNodes(SetCategory setCategor, IList<DBNode> TopDBNodesFromServer)
        {
            var document = ConfigEditorUtility.GetBLDoc(setCategor);
            document.SetModifyFlag();
            foreach (var DBNode in TopDBNodesFromServer)
            {
                // Zone nodes have their TTS command values cleared before merging.
                if (DBNode.Name == ConfigEditorConst.Zones)
                {
                    ConfigEditorUtility.ClearTTSCommandValue(DBNode);
                }
                var DBNodeMixed = ConfigEditorUtility.MergeForceloadDBNodeIntoRootDBNode(DBNode);
                List<KeyValuePair<IRefField, KeyValuePair<string, string>>> refListRef = null;

                // Reading Sets here may build that category's cache. The single existing record is
                // replaced only when exactly one set is present.
                if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(setCategor) && setCategor.Sets.Count == 1)
                {
                    refListRef = ConfigEditorUtility.ListAllReferFields(setCategor.RecSet[0]);
                    bool result = ConfigEditorUtility.ForceRemoveSet(setCategor.RecSet,
                                    setCategor.RecSet[0].UUID);
                    if (!result)
                        throw new LegacyCommonException(CommonErrorCode.ErrCode_RMC_RecordOperation_Delete_Failed, "legacy set could not be removed");
                }

                var BLRecordList = RMCBLLFactory.Get_EditorOperations_SingleInstance().CopySetFromDBNode(document, DBNodeMixed);

                ConfigEditorUtility.InitAddedSetName(BLRecordList);

                // refListRef is null unless a record was replaced above; in that case the copied
                // record now sits at index 0.
                ConfigEditorUtility.MatchAllReferFields(refListRef, setCategor.RecSet[0]);

                // Reference fields that could not be resolved are matched again by alias name, and
                // remaining unknown references are reset.
                var refFieldList = ConfigEditorUtility.GetUnavailableRefFields(BLRecordList);
                if (refFieldList != null && refFieldList.Any())
                {
                    var refFiledWithAliasName = ConfigEditorUtility.GetReferencedSetAliasName(refFieldList);
                    ConfigEditorUtility.SetRefFieldValueByAsiasName(refFiledWithAliasName);
                }

                ConfigEditorUtility.ResetValueUnknownReferFields(BLRecordList);
            }
        }
        #endregion

        #region CopySetFrom
        /// <summary>
        /// Filters the selection by option mismatch, loads each set from the server while checking
        /// its timestamps, then merges the result.
        /// </summary>
        public override void CopySetFrom(
                                SetCategory setCategor,
                                IList<Set> selectSetList,
                                Dictionary<Guid, byte[]> OriginalTimeStamp_Dic)
        {
            //1. filter
            //2. GetDBNodeFromServerAndCheckTimeStamp, compare OriginalTimeStamp_Dic
            //3. Then CopySetFromDBNodes()
            var config = ConfigEditorUtility.GetConfiguration(setCategor);

            IList<Set> filtered_Accept = null;
            // Without a target radio, no option filtering is done and every selected set is
            // accepted.
            if (config.Radio != null)
            {
                var selectSetList_result = FilterSelectSetList(selectSetList, config.Radio);
                filtered_Accept = selectSetList_result[0];
                var filtered_Reject = selectSetList_result[1];
                if (filtered_Reject.Any())
                {
                    bool NoAcceptedRadio = !filtered_Accept.Any();
                    // The user is shown the rejected sets, with a flag saying whether any were
                    // accepted. Declining ends the copy with nothing changed.
                    bool KeepLoading = ShowRejectedSet(filtered_Reject, NoAcceptedRadio);
                    if (!KeepLoading)
                    {
                        return;
                    }
                }
            }
            else
            {
                filtered_Accept = selectSetList;
            }

            // If every set was rejected but the user continued, this list is empty and nothing is
            // copied.
            var DBNodeFromServer = GetDBNodeFromServerAndCheckTimeStamp(filtered_Accept, OriginalTimeStamp_Dic);
            CopySetFromDBNodes(setCategor, DBNodeFromServer);


            
        }

        /// <summary>
        /// Each set is loaded separately and checked before any merge starts, so one outdated set
        /// aborts the whole copy without changes.
        /// </summary>
        private List<Server.EntityModel.DBNode> GetDBNodeFromServerAndCheckTimeStamp(
                        IList<Set> filtered_Accept,
                        Dictionary<Guid, byte[]> OriginalTimeStamp_Dic)
        {
            List<Server.EntityModel.DBNode> DBNodeFromServer = new List<Server.EntityModel.DBNode>();
            foreach (var set in filtered_Accept)
            {
                List<Guid> setUUIDs = new List<Guid>();
                setUUIDs.Add(set.ID.Value);
                Server.EntityModel.DBNode DBNode = ConfigEditorUtility.LoadSetsDbNode(setUUIDs);
                var ObservedTimeStamp_Dic = Pritatro.CommonCPS.Common.CommonUtility.DBNode_Utility.GetTimeStamp_of_TopAndForceReferRecord(DBNode);
                CompareTimeStamps_AndThrowException(OriginalTimeStamp_Dic, ObservedTimeStamp_Dic);

                DBNodeFromServer.Add(DBNode);
            }
            return DBNodeFromServer;
        }

        /// <summary>
        /// Every observed timestamp must exist in the original map with identical bytes; extra
        /// original entries are ignored. For example, original {A, B} with observed {A} passes, but
        /// observed {A, C} throws.
        /// </summary>
        private void CompareTimeStamps_AndThrowException(
                        Dictionary<Guid, byte[]> OriginalTimeStamp_Dic,
                        Dictionary<Guid, byte[]> ObservedTimeStamp_Dic)
        {
            foreach (var item in ObservedTimeStamp_Dic)
            {
                if ((!OriginalTimeStamp_Dic.ContainsKey(item.Key)) 
                    || (!OriginalTimeStamp_Dic[item.Key].SequenceEqual(item.Value)))
                {
                    throw new LegacyCommonException(CommonErrorCode.ErrCode_CopyAcrossCP_PreviousDataExpired);
                }
            }
        }

        /// <summary>
        /// Returns the choice the interaction layer wrote into ConfirmedContinueOthers.
        /// </summary>
        private bool ShowRejectedSet(IList<Set> filtered_Reject, bool NoAcceptedRadio)
        {
            var args = new Pritatro.CommonCPS.RadioManagement.UIModels.ShowRejectedSet_CopySetFrom_Context(filtered_Reject, NoAcceptedRadio);
            InteractionFactory.GetInstance().ShowRejectedSet_CopySetFrom(args);
            return args.ConfirmedContinueOthers;
        }

        /// <summary>
        /// Returns two lists: index 0 holds sets whose used options match the target radio, and
        /// index 1 holds mismatched sets.
        /// </summary>
        private IList<Set>[] FilterSelectSetList(
                            IList<Set> selectSetList,
                            Radio targetRadio)
        {
            List<Set> filtered_Accept = new List<Set>();
            List<Set> filtered_Reject = new List<Set>();
            List<Guid> setUUIDs = new List<Guid>();
            foreach (var set in selectSetList)
            {
                setUUIDs.Add(set.ID.Value);
            }

            // The radio's purchase options are parsed once from its working codeplug and reused
            // for every set.
            OptionsCollection targetRadio_RadioPurchaseOptionCollection = OptionsCollection.DeserializeFromXML(targetRadio.WorkingCodeplug.CFS);

            // One server call fetches the used options of all selected sets.
            var sets_OptionList = ServerAccessor.GetInstance().GetUsedOptionsOfTopRecords(setUUIDs,
                                                                     (ProductFamily)targetRadio.ProductFamily.Value); // (Guid, List<int>>)

            foreach (var set in selectSetList)
            {
                // First throws if the server result has no entry for this set's ID.
                var optionInt = sets_OptionList.First(item => item.Key == set.ID).Value;

                BL.Constructor.Interface.OptionMismatchCheckArg optionMismatchCheckArg =
                                new BL.Constructor.Interface.OptionMismatchCheckArg()
                {
                    ProductFamily = (ProductFamily)targetRadio.ProductFamily.Value,
                    ModelNumber = targetRadio.ModelNumber,
                    ConfigurationOptionList = optionInt,
                    RadioPurchaseOptionCollection = targetRadio_RadioPurchaseOptionCollection,
                    CodeplugVersion = targetRadio.WorkingCodeplug.CodeplugVersion,
                };

                var resultSet = RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().CaculateMismatch(
                                            optionMismatchCheckArg,
                                            BL.Utility.Extension.Convert((ProductFamily)targetRadio.ProductFamily.Value));

                // A set whose calculated result counts as mismatched is rejected; every other set
                // is accepted.
                var existMismatch = RadioManagement.SharedServices.ServiceContainer.Instance.ConfigurationService.CheckIfMismatchedStatus(resultSet);
                if (existMismatch)
                {
                    filtered_Reject.Add(set);
                    continue;
                }

                filtered_Accept.Add(set);
            }
            return new List<Set>[] { filtered_Accept, filtered_Reject };
        }
#endregion

#region Override base class methods and properties for clone
        public override object Clone()
        {
            // Clearing _sets makes the clone build its own Set models from its RecSet on first
            // access.
            SetCategorNormal setCategorNormal = (SetCategorNormal)base.Clone();
            setCategorNormal._sets = null;
            return setCategorNormal;
        }
#endregion

        /// <summary>
        /// Order-sensitive comparison by count and ID. For example, sets [A, B] against records [B,
        /// A] counts as changed.
        /// </summary>
        protected static bool IsSetCollectionChanged(ObservableCollection<Set> sets, List<IRecord> records)
        {
            if (sets.Count != records.Count)
                return true;
            for (int i = 0; i < sets.Count; i++)
            {
                if (sets[i].ID.ToString() != records[i].UUID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Binds a Set model to its record and defers field creation until the fields builder is
        /// called.
        /// </summary>
        protected static void BuildSet(Set set, IRecord record, bool isTelePort)
        {
            set.BLRecord = record;
            ConfigModelBuilder.CopyRecordPropertyToSet(set, record);
            
            set.FieldsBuilder = x =>
            {
                // The fields are created from the record with the set's current editability, and
                // each field gets the set as its parent.
                FieldCollection fieldCollection = ConfigUIModelFactoryProxy.Instance.CreateFieldCollection(x.BLRecord, isTelePort, x.IsEditable);

                foreach (FieldBase item in fieldCollection)
                {
                    item.Parent = x;
                }
                return fieldCollection;
            };
            ConfigModelBuilder.InitConfigPreloadFieldsBuilder(set, set.BLRecord, isTelePort, true);
        }

        /// <summary>
        /// Default record creation for AddOneSet appends one record through the BL editor
        /// operations.
        /// </summary>
        protected virtual void AddRecords(AddSetsContext context)
        {
            RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(this.RecSet);
        }

        /// <summary>
        /// Build Sets
        /// </summary>
        /// <param name="sets">리턴될 Sets</param>
        protected virtual void BuildSets(ObservableCollection<Set> sets)
        {
            if (RecSet == null)
                return;

            // Takes a snapshot of the current records in order, which is the order the rebuilt
            // list follows.
            List<IRecord> records = RecSet.ToList();//BLRecord

            // When IDs and order already match, the list is left untouched and no notifications
            // are raised.
            if (!IsSetCollectionChanged(sets, records))
                return;

            // Maps existing set IDs to positions so existing models keep their state. A duplicate
            // ID would make Add throw.
            Dictionary<string, int> indexById = new Dictionary<string, int>();
            for (int i = 0; i < sets.Count; i++)
            {
                indexById.Add(sets[i].ID.Value.ToString(), i);
            }

            // The new order is built here and swapped into sets through
            // ObservableCollectionFast.Reset, so sets must be that type. Models whose records are
            // gone are dropped from the list but not disposed here.
            var newSets = new Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.ObservableCollectionFast<Set>();
            for (int i = 0; i < records.Count; i++)
            {
                var record = records[i];
                if (indexById.ContainsKey(record.UUID))
                    newSets.Add(sets[indexById[record.UUID]]);
                else
                {
                    // Records without a model get a new SetNormal that copies this category's
                    // teleport mode and editability.
                    var setNormal = new SetNormal(null){ TelePortMode = this.TelePortMode , IsEditable = this.Editable};
                    BuildSet(setNormal, record, this.TelePortMode);
                    newSets.Add(setNormal);
                    setNormal.Parent = this;
                }
            }
            ((ObservableCollectionFast<Set>)sets).Reset(newSets);
            // Emptiness can change with a rebuild, so IsEmpty is raised after every actual change.
            this.RaisePropertyChanged("IsEmpty");
        }


    }
}
