/*
 * SetCategoryOpBase is an abstract base for set categories. It declares the add, remove and copy
 * operations as abstract members and implements the behaviour its subclasses share: moving a set
 * among its siblings while skipping invisible records, copying and assigning shareable top sets,
 * computing how many sets may be added, and filtering preload fields. Copy-and-assign runs in
 * stages: CanPreCopyAndAssginSet gates the command, PreCopyAndAssginSetContext builds a context
 * with a suggested copy name, CanCopyAndAssginSet validates the chosen name and option, and
 * CopyAndAssginSet performs the copy and then updates the view cache or the category's
 * assignments. SetCategoryTelePortTop is a teleport top-set category that supports adding one set.
 * Its other operations return false or throw NotImplementedException. Replacing its active set
 * disposes the old set's document after a delay.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using RMCBLL.Interfaces;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using TALVINOR.RadioFeatures.Consts;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using Task = System.Threading.Tasks.Task;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Most operations come in pairs: a Can* check that reports whether the operation applies, and
    /// the operation itself, which concrete categories implement.
    /// </summary>
    public abstract class SetCategoryOpBase : SetCategory
    {
        public abstract bool CanAddOneSet(AddSetsContext context);
        public abstract void AddOneSet(AddSetsContext context = null);
        public abstract bool CanPreAddMultipleSets();
        public abstract AddSetsContext PreAddMultipleSets();
        public abstract bool CanAddMultipleSets(AddMultipleSetsContext context);
        public abstract int AddMultipleSets(AddMultipleSetsContext context);
        public abstract bool CanRemoveSet(IList<Set> setList);
        public abstract void RemoveSet(IList<Set> setList);
        public abstract bool CanForceRemoveSet(IList<Set> setList);
        public abstract void ForceRemoveSet(IList<Set> setList);
        public abstract bool CanPreAddOneSetCopies(Set set);
        public abstract AddSetCopiesContext PreAddOneSetCopiesContext(Set set);
        public abstract bool PreAddOneSetCopies(Set set);
        public abstract bool CanAddOneSetCopies(AddSetCopiesContext context);
        public abstract int AddOneSetCopies(AddSetCopiesContext context);
        public abstract bool IsAutoSaveAfterAddedOneSetCopies();

        protected SetCategoryOpBase()
        {
        }

        protected SetCategoryOpBase(IRecSet recSet)
            : base(recSet)
        {
        }

        #region Properties

        /// <summary>
        /// A top set always shows its name. For embedded sets, RfGuiPathHandler decides from this
        /// category's Name.
        /// </summary>
        public override bool IsShowingSetName
        {
            get
            {
                if (IsTopSet)
                {
                    return true;
                }
                bool bShowing = RfGuiPathHandler.IsShowingEmbeddedSetName(Name);
                return bShowing;
            }
        }

        /// <summary>
        /// When a record set is attached, its own shareable flag decides. Otherwise only a non-root
        /// category whose name ConfigEditorUtility treats as shareable counts as shareable.
        /// </summary>
        public override bool IsShareable
        {
            get
            {
                if (RecSet != null)
                {
                    return RecSet.IsShareableSet;
                }
                return !IsRoot && ConfigEditorUtility.IsShareableSet(this.Name);
            }
        }

        /// <summary>
        /// Each access fetches the editor-operations singleton from RMCBLLFactory.
        /// SetCategoryTelePortTop.AddOneSet uses it to create a new top-record document.
        /// </summary>
        protected IEditorOperations ConfigOperation
        {
            get { return RMCBLLFactory.Get_EditorOperations_SingleInstance(); }
        }

        #endregion

        #region Public methods
        #region Add one set

        /// <summary>
        /// The default prepares no context and returns null. Subclasses override this when adding
        /// one set needs preparation.
        /// </summary>
        public virtual AddSetsContext PreAddOneSet()
        {
            return null;
        }

        #endregion

        #region Move Set
        /// <summary>
        /// Check whether a set can be moved via offSet
        /// </summary>
        /// <param name="set"></param>
        /// <param name="offSet"></param>
        /// <returns></returns>
        public virtual bool CanMoveSet(Set set, int offSet)
        {
            // Can't move a set which is not editable
            if (!set.IsEditable)
            {
                return false;
            }

            SetCategory parent = set.Parent as SetCategory;

            // Moving reorders records inside the parent's record set, so the move is rejected when
            // the parent is missing, is a teleport top set, is the root, or is not editable.
            if (parent == null || (parent.TelePortMode && parent.IsTopSet) || parent.IsRoot || !parent.Editable)
            {
                return false;
            }

            // Without a backing record there is no record number to move from.
            if (set.BLRecord == null)
            {
                return false;
            }

            IRecSet targetRecSet = set.BLRecord.RecSet;
            // offSet is both the distance of the first candidate and the scan step. For example, a
            // set at record 3 with offSet -1 checks record 2, then 1, then 0, and stops at the
            // first visible one.
            int targetRecNum = set.BLRecord.RecNum + offSet;

            // Find the first visible neighbor set
            while (targetRecNum >= 0 && targetRecNum < targetRecSet.TotalNum)
            {
                // Hidden records are skipped, so a move only counts as possible if a visible
                // neighbour exists in that direction.
                if (targetRecSet[targetRecNum].UIVisible)
                {
                    return true;
                }
                targetRecNum += offSet;
            }

            // The scan reached either end of the record set without finding a visible record.
            return false;
        }

        /// <summary>
        /// Moves the specified set.
        /// </summary>
        /// <param name="set">The set.</param>
        /// <param name="offSet">The off set.</param>
        public virtual void MoveSet(Set set, int offSet)
        {
            // This method checks nothing itself. It relies on CanMoveSet having returned true for
            // the same set and offSet.
            IRecSet targetRecSet = set.BLRecord.RecSet;
            targetRecSet.Document.SetModifyFlag();
            int targetRecNum = set.BLRecord.RecNum + offSet;

            // Find the first visible neighbor set
            while (targetRecNum >= 0 && targetRecNum < targetRecSet.TotalNum)
            {
                if (targetRecSet[targetRecNum].UIVisible)
                {
                    break;
                }
                targetRecNum += offSet;
            }

            // MoveRecord takes a source index and a relative distance. For example, a set at
            // record 5 with offSet -1, record 4 hidden and record 3 visible gives MoveRecord(5,
            // -2). The parent is then refreshed so the UI shows the new order.
            targetRecSet.MoveRecord(set.BLRecord.RecNum, targetRecNum - set.BLRecord.RecNum);
            (set.Parent as SetCategory).Refresh(false);
        }
        #endregion

        #region Copy and assign set

        #region By context
        /// <summary>
        /// Check whether the set can be prepared for copy and assign.
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public virtual bool CanPreCopyAndAssginSet(Set set)
        {
            // Only shareable categories with a non-embedded set type qualify. New sets never
            // qualify and teleport sets always do. Other sets must be clean unless reduced
            // shareable-set mode is on, and then the service's CanAddOneSet check on the set's
            // parent category makes the final decision.
            bool can = false;
            SetCategory category = set.Parent as SetCategory;
            if (!set.IsEditable)
            {
                return can;
            }
            if (IsShareable && ConfigEditorUtility.IsBLEmbeddedRecord(set.SetType) == false)
            {
                if (set.IsNew)
                {
                    return can;
                }
                else if (set.TelePortMode)
                {
                    can = true;
                }
                else
                {
                    if (!RuntimeInfo.IsReduceShareableSetMode)
                    {
                        can = !set.IsDirty;
                        if (!can)
                            return can; 
                    }
                    can = ConfigEditorServiceFactory.Instance.CanAddOneSet(category, null);
                }
            }
            return can;
        }

        /// <summary>
        /// Prepare data for copy and assgn set
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public CopyAndAssignSetContext PreCopyAndAssginSetContext(Set set)
        {
            // The default context copies only, marks the copy as a top set, and points back to
            // this category and the source set.
            CopyAndAssignSetContext context = new CopyAndAssignSetContext();
            string setType = set.SetType;
            context.ReferencedSetCategory = this;
            context.ReferencedSet = set;
            context.Option = CopyAndAssignSetOption.CopyOnly;
            string sequence = ConfigEditorUtility.GetSetSequenceNumber(setType);
            // The leading space lets the " Copy <sequence>" suffix follow the original name
            // directly. GetProperCopiedName combines the two into the proposed name.
            string orginDisplay = string.Format(CultureInfo.CurrentCulture, " {0} {1}", Resources.RMC_Title_Copy, sequence);
            context.Name = ConfigEditorUtility.GetProperCopiedName(set.Name, orginDisplay, 120);
            context.IsTopSet = true;
            return context;
        }

        /// <summary>
        /// No preparation is needed, so this always reports success.
        /// </summary>
        public bool PreCopyAndAssginSet(Set set)
        {
            return true;
        }

        /// <summary>
        /// Check if the CopyAndAssgin
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual bool CanCopyAndAssginSet(CopyAndAssignSetContext context)
        {
            // The context must name a source set, and this category must be a shareable top set
            // with a non-blank target name. Teleport source sets allow CopyOnly and
            // ReplaceAndRemove. Other sets also allow AssignOnly, and any other option is
            // rejected.
            bool can = false;
            if (context == null)
                return can;
            if (context.ReferencedSet == null)
                return can;
            //Need judge if the set can be copied and assigned
            if (IsShareable && IsTopSet)
            {
                if (String.IsNullOrWhiteSpace(context.Name))
                    return can;
                if (context.ReferencedSet.TelePortMode)
                {
                    switch (context.Option)
                    {
                        case CopyAndAssignSetOption.CopyOnly:
                        case CopyAndAssignSetOption.ReplaceAndRemove:
                            can = true;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (context.Option)
                    {
                        case CopyAndAssignSetOption.CopyOnly:
                        case CopyAndAssignSetOption.AssignOnly:
                        case CopyAndAssignSetOption.ReplaceAndRemove:
                            can = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            return can;
        }
        /// <summary>
        /// Execute the copy and assign set operation.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public bool CopyAndAssginSet(CopyAndAssignSetContext context)
        {
            // Returns true only after a successful copy. It returns false when the category is not
            // shareable, when the set type is embedded, or when the copy helper raises its failure
            // flag. Other failures are thrown as exceptions.
            bool can = false;
            Set set = context.ReferencedSet;
            SetCategory category = context.ReferencedSetCategory;

            // First, check whether the generated name already exists
            if (context.Name != null)
            {
                // An existing summary with the same set type and target name aborts the operation
                // with an exception before anything is copied.
                RecordSummary preExistedSummary = ConfigEditorServiceFactory.Instance.GetSetSummary(set.SetType, context.Name);
                if (preExistedSummary != null)
                {
                    throw new LegacyCommonException(CommonErrorCode.Common_Warning_ExecuteFailedWithGivenReason, Resources.RMC_Title_CopySet);
                }
            }
            //Need judge if the set can be copied and assigned
            if (IsShareable && ConfigEditorUtility.IsBLEmbeddedRecord(set.SetType) == false)
            {
                // The out flag is checked before the result, so result is not inspected when the
                // helper reports failure.
                SaveAsResult result = ConfigEditorUtility.CopyShareableTopSet(category,context.ReferencedSet, context.Name, context.Option,out bool bCopyAndAssginSetFail);

                if (bCopyAndAssginSetFail)
                    return can;
                if (result.IsSuccess)
                {
                    can = true;
                    // GetNewlyCreatedTopSet picks the new top set out of the result summaries,
                    // using the source set for reference.
                    var resultSet = ConfigEditorServiceFactory.Instance.GetNewlyCreatedTopSet(result.Summaries, set);
                    switch (context.Option)
                    {
                        case CopyAndAssignSetOption.CopyOnly:
                            // For a teleport copy, the new set is loaded and added to the view
                            // cache so it appears in the list. A non-teleport copy needs no
                            // further step here.
                            if (set.TelePortMode && resultSet != null)
                            {
                                var newSet = ConfigEditorServiceFactory.Instance.LoadTeleportSet(resultSet.ID.ToString());
                                List<Set> newSets = new List<Set>() { newSet };
                                ViewCacheNotifier.Instance.NotifyViewCacheAddItems(newSets);
                            }
                            break;
                        case CopyAndAssignSetOption.AssignOnly:
                            // AssignOnly updates the source set's timestamps from the result,
                            // assigns the new set to the category and clears the category's
                            // pending save data. If anything was assigned, the last set in
                            // category.Sets becomes active.
                            ConfigEditorServiceFactory.Instance.UpdateTimeStamp(set, result.Summaries,null);
                            var assignedSets = ConfigEditorServiceFactory.Instance.AssignSets(category, new List<Set>() { resultSet } );
                            ConfigEditorServiceFactory.Instance.ClearSaveData(category);
                            if (assignedSets.Any())
                            {
                                category.ActiveSet = category.Sets.Last();
                            }
                            break;
                        case CopyAndAssignSetOption.ReplaceAndRemove:
                            if (resultSet != null)
                            {
                                if (set.TelePortMode)
                                {
                                    //Save oldSet ID into IDList.
                                    var oldSet = ConfigEditorServiceFactory.Instance.LoadTeleportSet(set.ID.ToString());
                                    List<Guid> idLists = new List<Guid>();
                                    idLists.Add(oldSet.ID.Value);
                                    //Notify viewCache deletes the items.
                                    ViewCacheNotifier.Instance.NotifyViewCacheDeleteItems<Set>(idLists);
                                    // we had copied this set and we need to add this to view cache
                                    var newSetList = new List<Set>() { oldSet };
                                    ViewCacheNotifier.Instance.NotifyViewCacheAddItems(newSetList);

                                    var newSet = ConfigEditorServiceFactory.Instance.LoadTeleportSet(resultSet.ID.ToString());
                                    var newUISets = new List<Set>() { newSet };
                                    ViewCacheNotifier.Instance.NotifyViewCacheAddItems(newUISets);
                                }
                                else
                                {
                                    // For non-teleport sets, the replace follows the same steps as
                                    // AssignOnly.
                                    ConfigEditorServiceFactory.Instance.UpdateTimeStamp(set, result.Summaries,null);
                                    var removeSets = ConfigEditorServiceFactory.Instance.AssignSets(category, new List<Set>() { resultSet });
                                    ConfigEditorServiceFactory.Instance.ClearSaveData(category);
                                    if (removeSets.Any())
                                    {
                                        category.ActiveSet = category.Sets.Last();
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    } 
                   
                }
                else
                {
                    string errMessage = String.Empty;
                    Configuration configuration = null;
                    // When GetResourceValue returns the ErrorId unchanged, no localized text
                    // exists for it, and the raw ErrorMsg is used instead.
                    errMessage = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(result.ErrorId,null);
                    if (errMessage == result.ErrorId)
                    {
                        errMessage = result.ErrorMsg;
                    }
                    if (result.ErrConfigurationViewSummary != null)
                    {
                        configuration = result.ErrConfigurationViewSummary.ToUiModel();
                    }
                    string gfiErrorMessage = string.Empty;
                    // If the failure concerns a configuration, its name, last modified date and
                    // radio count are appended, each on its own line.
                    if (configuration != null)
                    {
                        gfiErrorMessage = string.Format(CultureInfo.CurrentCulture, "{0}\r\n{1}:[{2}]\r\n{3}:[{4}]\r\n{5}:[{6}]",
                       errMessage, Resources.RMC_Configuration_Name, configuration.Name,
                       Resources.RMC_Configuration_LastModifiedDate, configuration.LastModifiedDate,
                       Resources.RMC_Configuration_RadioCount, configuration.RadioCount);
                    }
                    else
                    {
                        gfiErrorMessage = string.Format(CultureInfo.CurrentCulture, "{0}",
                       errMessage);
                    }
                    // An empty message does not throw; the method then falls through and returns
                    // false.
                    if (!string.IsNullOrEmpty(gfiErrorMessage))
                    {
                        throw new LegacyCommonException(gfiErrorMessage);
                    }
                }
            }
            return can;
        }

        #endregion

        #region By Original AddRecordUiOption
        /// <summary>
        /// By default copying from other documents is disabled and the two copy methods below do
        /// nothing. Subclasses override all four together.
        /// </summary>
        public virtual bool PreCanCopySetFrom()
        {
            return false;
        }

        public virtual bool CanCopySetFrom(IList<Set> selectSetList)
        {
            return false;
        }

        public virtual void CopySetFromDBNodes(SetCategory setCategor, IList<DBNode> TopDBNodesFromServer)
        {
        }

        public virtual void CopySetFrom(SetCategory setCategor, IList<Set> selectSetList, Dictionary<Guid,byte[]> OriginalTimeStamp_Dic)
        {
        }

        #endregion
        #endregion


        /// <summary>
        /// Called to judge if paste sets from xml file.
        /// </summary>
        public virtual bool SelectSetToPasteFrom(XElement setXElement, AddSetsContext context)
        {
            // By default the category declines to paste sets from XML.
            return false;
        }

        /// <summary>
        /// By default embedded sets need no added references.
        /// </summary>
        public virtual bool NeedAddReferForEmbeddedSets()
        {
            return false;
        }

        /// <summary>
        /// The result is the smaller of the record set's new-record threshold and its add
        /// threshold. For example, limits of 50 and 20 allow 20 sets. Without a record set the
        /// limit is 0, so nothing can be added.
        /// </summary>
        public virtual int GetPossbileAddMultipleSetsNumThreshold()
        {
            if (RecSet == null)
            {
                return 0;
            }

            int numThresOfRecSet = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(RecSet);
            int numThresForAdd = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForAdd(RecSet);

            return Math.Min(numThresOfRecSet, numThresForAdd);
        }

        public virtual int GetPossbileAddOneSetCopiesNumThreshold(IRecord targetRecord)
        {
            // The same minimum rule as above applies, but the add limit comes from the local-copy
            // threshold of one record. Whether that record needs a force-load copy affects the
            // local-copy threshold.
            int numThresOfRecSet = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(RecSet);

            bool isNeedForceLoad = ConfigEditorUtility.IsNeedCopyForceLoadSet(targetRecord);
            int numThresForAdd = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForLocalCopy(targetRecord, isNeedForceLoad);

            return Math.Min(numThresOfRecSet, numThresForAdd);
        }

        /// <summary>
        /// Tie-out is judged against this category's record set.
        /// </summary>
        public override bool IsFieldTiedOut(string fieldName, string setCategoryName = null)
        {
            return ConfigEditorUtility.IsFieldTiedOut(RecSet, fieldName, setCategoryName);
        }

        public override bool IsFieldAllowDisplay(string setCategoryName, string fieldName)
        {
            return RfGuiPathHandler.IsFieldAllowDisplay(setCategoryName, fieldName);
        }

        public override List<string> GetChildFields(string fieldName, string setType)
        {
            return RfGuiPathHandler.GetChildFields(fieldName, setType);
        }

        public override string GetFieldUiLabel(string fieldName, string setType)
        {
            return RfGuiPathHandler.GetFieldUiLabel(fieldName, setType);
        }

        public override IList<PreloadFieldInfo> GetPreloadFieldNameList()
        {
            // The list starts from the visible preload fields for this category. Entries are
            // dropped when the field is tied out, or when a record set exists and does not contain
            // the field.
            IList<PreloadFieldInfo> preloadFieldInfos = PreloadFieldsHandler.GetPreloadVisibleFields(Name);
            for (int i = 0; i < preloadFieldInfos.Count; i++)
            {
                if (this.IsFieldTiedOut(preloadFieldInfos[i].FieldName, Name) ||
                    ((RecSet != null) && !RecSet.Exists(Name, preloadFieldInfos[i].FieldName)))
                {
                    preloadFieldInfos.Remove(preloadFieldInfos[i]);
                    // After Remove, the next element shifts into slot i, so i is stepped back to
                    // examine it. For example, removing index 2 from [a,b,c,d] moves d to index 2,
                    // and the loop then checks index 2 again.
                    i--;
                }
            }
            return preloadFieldInfos;
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Newly added records are expected at the end of the record set, so the last addNum
        /// records are collected and handed to ConfigEditorUtility for naming. For example,
        /// TotalNum 10 and addNum 3 collect records 7, 8 and 9. If addNum exceeds TotalNum, the
        /// first index is negative and nothing is collected.
        /// </summary>
        protected void InitAddedSetName(IRecSet recSet, int addNum)
        {
            List<IRecord> addedRecords = new List<IRecord>();
            for (int i = 0; i < addNum; i++)
            {
                int recNum = recSet.TotalNum - addNum + i;
                if (recNum < 0 || recNum >= recSet.TotalNum)
                {
                    break;
                }
                addedRecords.Add(recSet[recNum]);
            }

            ConfigEditorUtility.InitAddedSetName(addedRecords);
        }
        #endregion
    }

    /// <summary>
    /// AddOneSet creates a separate document for each set it adds, and the ActiveSet setter frees
    /// the previous set's document when the selection moves to another document.
    /// </summary>
    internal class SetCategoryTelePortTop : SetCategoryOpBase
    {
        #region Properties
        public override Set ActiveSet
        {
            get
            {
                return base.ActiveSet;
            }

            // The old set is released only when it had a record and the new value has no record or
            // sits in a different document. Switching between sets of the same document keeps
            // everything loaded.
            set
            {
                Set oldActiveSet = base.ActiveSet;
                base.ActiveSet = value;

                // Need reset the underlying document (pool owner) if the record is not the active radio.
                if (oldActiveSet != null && oldActiveSet.BLRecord != null && 
                    (value == null || value.BLRecord == null || value.BLRecord.Document != oldActiveSet.BLRecord.Document))
                {
                    oldActiveSet.ClearFields();

                    if (oldActiveSet.BLRecord != null)
                    {
                        // The document is captured before BLRecord is cleared, so the background
                        // task still holds it after the record link is dropped.
                        IBLDocument doc = oldActiveSet.BLRecord.Document;
                        oldActiveSet.BLRecord = null;
                        //release viewModel related to record
                        Task.Run(() =>
                        {
                            // The task waits 10 seconds before disposing the document. Any
                            // exception from disposal is caught and ignored so it cannot escape
                            // the background task.
                            try
                            {
                                System.Threading.Thread.Sleep(10000);
                                //free doc.
                                doc.Dispose();
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                }
            }
        }
        #endregion
        #region Method

        #region inherit from SetCategoryOpBase
        public override bool CanAddOneSet(AddSetsContext context)
        {
            //The top set is the only of TelePort configuration
            return true;
        }
        public override void AddOneSet(AddSetsContext context = null)
        {
            // Application license names are pushed into feature operations before the new document
            // is created.
            List<string> appLicenses = ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames();
            RMCBLLFactory.Get_FeatureOperations_SingleInstance().SetApplicationLicenses(appLicenses);

            IBLDocument doc = ConfigOperation.NewOneTopRecordInSetMode(Name, ConfigEditorUtility.CurPacType);
            doc.SetModifyFlag();

            Set newSet = ConfigModelBuilder.BuildTelePortSet(doc);
            
            var record = ConfigEditorUtility.GetTelePortTopRecord(doc);
            // The new top record's set is named through InitAddedSetName with a count of 1. That
            // name is then copied onto the UI set. Assigning ActiveSet last runs the setter above,
            // which may free the previously active document.
            InitAddedSetName(record.RecSet, 1);
            newSet.Name = (record.RecSet[0][ConfigEditorConst.SetName]).StrValue();
            ActiveSet = newSet;
        }
        /// <summary>
        /// Adding several sets at once is not offered: the check returns false and the operations
        /// throw.
        /// </summary>
        public override bool CanPreAddMultipleSets()
        {
            return false;
        }

        public override AddSetsContext PreAddMultipleSets()
        {
            throw new NotImplementedException();
        }

        public override bool CanAddMultipleSets(AddMultipleSetsContext context)
        {
            return false;
        }

        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Removing the teleport top set is not offered.
        /// </summary>
        public override bool CanRemoveSet(IList<Set> setList)
        {
            return false;
        }

        public override void RemoveSet(IList<Set> setList)
        {
            throw new NotImplementedException("No this operation for TelePort topSet");
        }

        /// <summary>
        /// Unlike the other Can* checks in this class, this one throws NotImplementedException
        /// instead of returning false.
        /// </summary>
        public override bool CanForceRemoveSet(IList<Set> setList)
        {
            throw new NotImplementedException();
        }

        public override void ForceRemoveSet(IList<Set> setList)
        {
            throw new NotImplementedException("ForceRemoveSet function is not implemented for SetCategoryTelePort topSet");
        }


        /// <summary>
        /// Adding copies of one set is not offered: the check returns false and the operations
        /// throw.
        /// </summary>
        public override bool CanPreAddOneSetCopies(Set set)
        {
            return false;
        }

        public override AddSetCopiesContext PreAddOneSetCopiesContext(Set set)
        {
            throw new NotImplementedException();
        }

        public override bool PreAddOneSetCopies(Set set)
        {
            throw new NotImplementedException();
        }

        public override bool CanAddOneSetCopies(AddSetCopiesContext context)
        {
            return false;
        }

        public override int AddOneSetCopies(AddSetCopiesContext context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No copies are ever added here, so there is nothing to auto-save.
        /// </summary>
        public override bool IsAutoSaveAfterAddedOneSetCopies()
        {
            return false;
        }
        #endregion

        #region CopyAndAssign Copy a set from other document.
        /// <summary>
        /// Copying sets from another document is disabled for the teleport top set.
        /// </summary>
        public override bool CanCopySetFrom(IList<Set> selectSetList)
        {
            return false;
        }
        #endregion
        #endregion
    }
}
