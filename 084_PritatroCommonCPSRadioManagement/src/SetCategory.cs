/*
 * Specialised set categories for a radio configuration editor, each overriding how sets (records)
 * are added, copied or removed in one category. The PCR-contacts category only changes its copy
 * rules. The site-announcement category adds many records on a background worker while the calling
 * thread shows a progress dialog and keeps the dispatcher running, then rethrows any captured
 * error. The site-select category adds embedded records whose reference field points at sets
 * picked from a browse list, and removes them again, in teleport mode together with the referenced
 * alias records. The teleport variant creates each new set as a top-level record in a fresh
 * document.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.Common.LogUtility.PerformanceMeasurement;
    using Pritatro.Common.Utility;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using TALVINOR.RadioFeatures.Consts;
    using RFResourceRepository;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// Copies of a set are allowed only when the set is editable and the local-copy check on its BL
    /// record agrees, and copies are not auto-saved.
    /// </summary>
    class SetCategoryPcrContactsNormal : SetCategorNormal
    {
        #region Constructor
        public SetCategoryPcrContactsNormal(BL.Core.Interface.IRecSet recSet)
            : base(recSet)
        {
        }
        #endregion

        #region override functions
        /// <summary>
        /// A read-only set returns false without consulting ConfigEditorUtility; otherwise the
        /// answer comes from CanAddLocalSetCopies on the set's BL record.
        /// </summary>
        public override bool CanPreAddOneSetCopies(Set set)
        {
            bool canAddCopy = false;

            if (!set.IsEditable)
            {
                return canAddCopy;
            }

            canAddCopy = ConfigEditorUtility.CanAddLocalSetCopies(set.BLRecord);

            return canAddCopy;
        }

        public override bool IsAutoSaveAfterAddedOneSetCopies()
        {
            return false;
        }
        #endregion
    }

    class SetCategorySiteAnnouncement : SetCategorNormal
    {
        /// <summary>
        /// Created anew by each AddMultipleSets call; the worker thread writes its Rate and the
        /// calling thread reads it after the dialog returns.
        /// </summary>
        private ProgressContext progressContext;

        #region Constructor

        public SetCategorySiteAnnouncement(BL.Core.Interface.IRecSet recSet)
            : base(recSet)
        {
        }
        #endregion

        #region override functions

        /// <summary>
        /// The worker thread removes any placeholder and appends the records, then signals
        /// resetEvent, while the calling thread shows the progress dialog and, if needed, waits for
        /// that signal. UI refreshes are marshalled back through Application.Current.Dispatcher,
        /// and any worker exception is stored and rethrown here after resetEvent is disposed. The
        /// result is the number of records actually appended, capped by the category threshold.
        /// </summary>
        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            int addSetsNumber = 0;
            this.RecSet.Document.SetModifyFlag();

            // Written only on the worker thread and rethrown on the calling thread once waiting is
            // done.
            Exception innerException = null;

            using (var resetEvent = new AutoResetEvent(false))
            {
                this.progressContext = new ProgressContext();
                this.progressContext.Title = RFResourceRepository.PCRRFResources.RMC_Title_AddingSites;
                // No bar or percentage is shown; completion is reported by setting Rate to 100.
                this.progressContext.IsShowProgressBar = false;
                this.progressContext.PercentVisible = false;

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (sender, e) =>
                {
                    using (PerformanceMeasure.StartNewAutomatic(new OperationInfo(OperationType.Op_AddRecords, "Add Sites"), null))
                    {
                        try
                        {
                            // When the set allows at most one original record and holds exactly
                            // one, that record is removed first so the appended records replace
                            // it; a failed removal raises InvalidOperationException, which the
                            // general catch below answers with UndoAllOperations.
                            if (1 == this.RecSet.MaxNumOriginal
                                && 1 == this.RecSet.TotalNum)
                            {
                                var isRemoveSetOK = ConfigEditorUtility.RemoveSet(this.RecSet, this.RecSet[0].UUID);
                                if (!isRemoveSetOK)
                                {
                                    throw new InvalidOperationException("shall provide necessary Error code");
                                }
                            }

                            try
                            {
                                // Example: 10 requested with a threshold of 6 gives addSetsNumber
                                // = 6, and that count is used both for appending and for naming.
                                int maxNumThresOfTotalRecords = this.GetPossbileAddMultipleSetsNumThreshold();
                                addSetsNumber = Math.Min(context.AddSetsNumber.Value, maxNumThresOfTotalRecords);

                                RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(this.RecSet, addSetsNumber);
                                // Refresh must run on the UI thread; it runs before
                                // InitAddedSetName so the new records appear in Sets before they
                                // are named.
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    this.Refresh();
                                });

                                this.InitAddedSetName(this.RecSet, addSetsNumber);
                            }
                            catch
                            {
                                // Any failure while appending, refreshing or naming is replaced by
                                // a LegacyCommonException carrying the add-multiple-sets error
                                // code and this category's UIName.
                                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ERR_CONFIG_EDITOR_ADD_MULTIPLE_SETS_FAILED, this.UIName);
                            }
                            finally
                            {
                                // Refreshes again even after a failure so the UI shows whatever
                                // records were actually appended.
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    this.Refresh();
                                });
                            }
                        }
                        catch (CommonException comEx)
                        {
                            // A CommonException is stored without undoing; any other exception
                            // first rolls back all document operations.
                            innerException = comEx;
                        }
                        catch (Exception ex)
                        {
                            this.RecSet.Document.UndoAllOperations();
                            innerException = ex;
                        }
                        finally
                        {
                            // Marks progress complete unless the user cancelled or it already
                            // reached 100, then sets resetEvent so the waiting calling thread can
                            // continue.
                            if ((null != this.progressContext) && !this.progressContext.IsCancelled && this.progressContext.Rate < 100)
                            {
                                this.progressContext.Rate = 100;
                            }

                            resetEvent.Set();
                        }
                    }
                };

                // The worker disposes itself once its work has finished.
                bw.RunWorkerCompleted += (sender, e) =>
                {
                    if (null != e)
                    {
                        bw.Dispose();
                    }
                };

                bw.RunWorkerAsync();

                // Called on the calling thread while the worker is still running.
                InteractionFactory.GetInstance().ShowProgressDialog(this.progressContext);

                // If the dialog returned before completion, the thread waits in 50 ms slices; each
                // slice pushes an empty Background-priority action through the dispatcher so
                // queued work, including the worker's Dispatcher.Invoke refreshes, can run instead
                // of blocking.
                if (this.progressContext.Rate < 100)
                {
                    while (!resetEvent.WaitOne(50))
                    {
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                    }
                }
            }

            if (null != innerException)
            {
                throw innerException;
            }

            return addSetsNumber;
        }

        /// <summary>
        /// After one record is added, Refresh makes it the last entry of Sets, and every entry of
        /// its AnnouncingSites multi-selection field is then selected. A null record from
        /// AddOneRecord leaves the category unchanged.
        /// </summary>
        protected override void AddRecords(AddSetsContext context)
        {
            BL.Core.Interface.IRecord record = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(base.RecSet);

            if (record != null)
            {
                this.Refresh();
                var announcingSitesMultiSelection = this.Sets.Last().Fields["AnnouncingSites"] as MultiSelectionList_SingleRefField;
                announcingSitesMultiSelection.RaisePropertyChanged();
                announcingSitesMultiSelection.AddAllCommand.Execute(null);
            }
        }
        #endregion
    }

    /// <summary>
    /// Each record in the embedded record set holds a reference field, named by refFieldName, that
    /// points at a record of referRecSet; adding means picking such records from a browse list.
    /// </summary>
    class SetCategorySiteSelect : SetCategorNormal
    {
        /// <summary>
        /// The record set whose records can be picked and referenced; its Name is also used as the
        /// set type when browsing.
        /// </summary>
        readonly BL.Core.Interface.IRecSet referRecSet;
        /// <summary>
        /// The same record set that is passed to the base constructor as RecSet.
        /// </summary>
        readonly BL.Core.Interface.IRecSet embeddedRecSet;
        readonly string refFieldName;
        #region Constructor

        public SetCategorySiteSelect(BL.Core.Interface.IRecSet embeddedRecSet, BL.Core.Interface.IRecSet referLoadRecSet, string refFieldName, bool isTelePortMode)
            : base(embeddedRecSet)
        {
            this.embeddedRecSet = embeddedRecSet;
            this.referRecSet = referLoadRecSet;
            this.refFieldName = refFieldName;
        }
        #endregion

        #region override functions
        /// <summary>
        /// With no context, or a context that is not an AddSetWithReferContext, the BL
        /// CanAddOneRecord check decides. With a refer context, at least one selected set is
        /// required and the count must not exceed the BL threshold; for example 3 selected with a
        /// threshold of 2 returns false.
        /// </summary>
        public override bool CanAddOneSet(AddSetsContext context)
        {
            if (!this.Editable)
            {
                return false;
            }

            if (null == context)
            {
                return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(this.embeddedRecSet);
            }
            else if (context is AddSetWithReferContext)
            {
                var tempAddedRecordContext = context as AddSetWithReferContext;
                if (null == tempAddedRecordContext
                    || null == tempAddedRecordContext.SelectedSets
                    || !tempAddedRecordContext.SelectedSets.Any())
                {
                    return false;
                }

                int maxNumThres = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(this.embeddedRecSet);
                if (tempAddedRecordContext.SelectedSets.Count > maxNumThres)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(this.embeddedRecSet);
            }
        }

        /// <summary>
        /// Acts only for an AddSetWithReferContext with a non-empty selection. For each selected
        /// set it appends an embedded record, wraps the new reference field in a UI field and
        /// points it at that set, then refreshes, activates the last set and names the new records.
        /// On failure it refreshes and restores the previously active set, rethrowing
        /// CommonException as is and wrapping any other exception.
        /// </summary>
        public override void AddOneSet(AddSetsContext context = null)
        {
            if (context is AddSetWithReferContext)
            {
                var oldActiveSet = this.ActiveSet;
                var tempAddedRecordContext = context as AddSetWithReferContext;
                if (tempAddedRecordContext.SelectedSets.Any())
                {
                    this.RecSet.Document.SetModifyFlag();
                    try
                    {
                        foreach (var selectedSet in tempAddedRecordContext.SelectedSets)
                        {
                            RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(this.embeddedRecSet);

                            // Relies on AddOneRecord having appended the new record as the last
                            // element of embeddedRecSet.
                            var addedRecField = this.embeddedRecSet.Last()[refFieldName];
                            var refField = ConfigUIModelFactoryProxy.Instance.CreateUiField(addedRecField, base.TelePortMode, true) as RefFieldBase;

                            refField.SelectSet(selectedSet);
                        }

                        this.Refresh();

                        this.ActiveSet = this.Sets.Last();
                        this.InitAddedSetName(RecSet, tempAddedRecordContext.SelectedSets.Count);
                    }
                    catch (CommonException)
                    {
                        this.Refresh();

                        this.ActiveSet = oldActiveSet;
                        throw;
                    }
                    catch (Exception)
                    {
                        this.Refresh();

                        this.ActiveSet = oldActiveSet;
                        throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ERR_CONFIG_EDITOR_ADD_SET_FAILED, Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Title_AddSet);
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the preload-visible fields of the referenced set type and drops any field
        /// that is tied out or that RecSet does not have for that type.
        /// </summary>
        public override IList<PreloadFieldInfo> GetPreloadFieldNameList()
        {
            var operatedFields = PreloadFieldsHandler.GetPreloadVisibleFields(this.referRecSet.Name);
            for (int index = 0; index < operatedFields.Count; index++)
            {
                if (IsFieldTiedOut(operatedFields[index].FieldName, this.referRecSet.Name)
                        || (null != base.RecSet && !base.RecSet.Exists(this.referRecSet.Name, operatedFields[index].FieldName)))
                {
                    operatedFields.Remove(operatedFields[index]);
                    // Compensates for Remove shifting the later items down by one; without it,
                    // removing item 2 would skip the item that moved from 3 into 2.
                    index--;
                }
            }

            return operatedFields;
        }

        /// <summary>
        /// PreAddOneSet and PreAddMultipleSets return the same picker context, so both end in
        /// AddOneSet with a multi-selection.
        /// </summary>
        public override AddSetsContext PreAddMultipleSets()
        {
            return this.PrePickListContext(this, this.embeddedRecSet, refFieldName);
        }

        public override AddSetsContext PreAddOneSet()
        {
            return this.PrePickListContext(this, this.embeddedRecSet, refFieldName);
        }

        public override void RemoveSet(IList<Set> setList)
        {
            List<string> changedSetIds;
            // The list of removed IDs is not needed by this override.
            this.RemoveSet(this, this.embeddedRecSet, setList, out changedSetIds);
        }

        public override bool CanRemoveSet(IList<Set> setList)
        {
            return this.CanRemoveSet(this, this.embeddedRecSet, setList);
        }

        /// <summary>
        /// This category does not support moving sets, copying and assigning them, or adding
        /// copies.
        /// </summary>
        public override bool CanMoveSet(Set set, int offSet)
        {
            return false;
        }

        public override bool CanPreCopyAndAssginSet(Set set)
        {
            return false;
        }

        public override bool CanCopyAndAssginSet(CopyAndAssignSetContext context)
        {
            return false;
        }


        public override bool CanPreAddOneSetCopies(Set set)
        {
            return false;
        }

        public override bool CanAddOneSetCopies(AddSetCopiesContext context)
        {
            return false;
        }

        #endregion

        #region private functions

        /// <summary>
        /// Collects the ID and the SS_SYSTEM reference value of each SetNormal in setList and
        /// deletes the embedded records by ID. Only if that deletion succeeds are the referenced
        /// DMR3Systems records also deleted, in teleport mode, and the category refreshed.
        /// lstDelSets returns the IDs that were submitted for deletion.
        /// </summary>
        private void RemoveSet(SetCategory setCategory, BL.Core.Interface.IRecSet embeddedRecSet, IList<Set> setList, out List<string> lstDelSets)
        {
            List<string> delAliasSetIDs = new List<string>();
            lstDelSets = new List<string>();

            Set parentSet = ConfigEditorUtility.GetTopLevelSet(setCategory);
            // Looked up from the top-level set before any deletion, even when teleport mode later
            // leaves it unused.
            BL.Core.Interface.IRecSet dmrAliasRecSet = parentSet.BLRecord.GetRecSetOfTopLevel("DMR3Systems");
            foreach (var setNormal in setList.OfType<SetNormal>())
            {
                if (null != setNormal)
                {
                    delAliasSetIDs.Add((setNormal.Fields["SS_SYSTEM"].Node as BL.Core.Interface.IRefField).Value);
                    lstDelSets.Add(setNormal.ID.Value.ToString());
                }
            }

            bool isRemoveOk = ConfigEditorUtility.RemoveSets(embeddedRecSet, lstDelSets);

            if (isRemoveOk)
            {
                if (base.TelePortMode)
                {
                    ConfigEditorUtility.RemoveSets(dmrAliasRecSet, delAliasSetIDs);
                }

                setCategory.Refresh();
            }
        }

        /// <summary>
        /// Gathers the GUIDs already referenced by existing embedded records, skipping values that
        /// do not parse as GUIDs. It then clones the category as a top-level browse view whose sets
        /// come from a BrowseSetViewCache over the referenced set type, with those GUIDs passed in.
        /// The returned context starts with an empty SelectedSets, to be filled by the picker and
        /// passed to AddOneSet.
        /// </summary>
        public AddSetsContext PrePickListContext(SetCategory setCategory, BL.Core.Interface.IRecSet embeddedRecSet, string refFieldName)
        {
            IList<Guid> importedAliasOriginalGUIDList = new List<Guid>();

            foreach (var embeddedRec in embeddedRecSet.Children.OfType<BL.Core.Interface.IRecord>())
            {
                string importedAliasGuidStr = ((BL.Core.Interface.IRefField)embeddedRec[refFieldName]).Value;
                Guid importedAliasGuid;
                if (Guid.TryParse(importedAliasGuidStr, out importedAliasGuid))
                {
                    importedAliasOriginalGUIDList.Add(importedAliasGuid);
                }
            }

            var topLevelSetCategory = (SetCategory)setCategory.Clone();
            topLevelSetCategory.IsTopSet = true;

            if (base.TelePortMode)
            {
                topLevelSetCategory.Sets = new BrowseSetViewCache(new List<string>() { referRecSet.Name }, null, null, importedAliasOriginalGUIDList);
            }
            else
            {
                // Outside teleport mode the browse view is also given the current configuration's
                // UUID; new Guid throws FormatException if that string is not a valid GUID.
                topLevelSetCategory.Sets = new BrowseSetViewCache(new List<string>() { referRecSet.Name }, null, new Guid(referRecSet.Document.CurConfiguration.UUID), importedAliasOriginalGUIDList);
            }

            return new AddSetWithReferContext
            {
                SetCategory = topLevelSetCategory,
                OriginalSetCategory = setCategory,
                SelectedSets = new ObservableCollectionFast<Set>(),
                ReferFieldName = refFieldName,
                ReferSetType = referRecSet.Name
            };
        }

        /// <summary>
        /// Returns false if the category is read-only, setList is empty, the first entry's SetType
        /// differs from this category's name, any SetNormal lacks an ID, no SetNormal entries are
        /// present, or the BL layer refuses the deletion. Only the first entry's type is compared.
        /// </summary>
        private bool CanRemoveSet(SetCategory setCategory, BL.Core.Interface.IRecSet embeddedRecSet, IList<Set> setList)
        {
            if (!setCategory.Editable)
            {
                return false;
            }

            if (!setList.Any())
            {
                return false;
            }

            if (setList[0].SetType != setCategory.Name)
            {
                return false;
            }

            List<string> lstDelSets = new List<string>();
            foreach (var set in setList.OfType<SetNormal>())
            {
                if (null != set)
                {
                    if ((!set.ID.HasValue) || string.IsNullOrEmpty(set.ID.Value.ToString()))
                    {
                        return false;
                    }

                    lstDelSets.Add(set.ID.Value.ToString());
                }
            }

            if (!lstDelSets.Any())
            {
                return false;
            }

            if (!RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteRecords(embeddedRecSet, lstDelSets))
            {
                return false;
            }

            return true;
        }
        #endregion
        public override bool NeedAddReferForEmbeddedSets()
        {
            return true;
        }
    }

    /// <summary>
    /// Adding ignores the context and creates one new top-level record in its own BL document,
    /// marks that document modified, builds a teleport set from it, names it and makes it the
    /// active set.
    /// </summary>
    class SetCategorySiteSelectTeleport : SetCategoryTelePortTop
    {
        #region override functions

        public override void AddOneSet(AddSetsContext context = null)
        {
            var blDocument = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().NewOneTopRecordInSetMode(this.Name, ConfigEditorUtility.CurPacType);
            blDocument.SetModifyFlag();
            var set = ConfigModelBuilder.BuildTelePortSet(blDocument);

            var rec = ConfigEditorUtility.GetTelePortTopRecord(blDocument);
            // The name is initialised on the record set that holds the new top record, for one
            // added record.
            this.InitAddedSetName((rec).RecSet, 1);

            this.ActiveSet = set;
        }

        #endregion
    }
}
