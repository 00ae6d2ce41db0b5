/*
 * Manages the embedded list of sites picked for a site-selection set, where each record references
 * a site belonging to the system named by the owning set's SS_SYSTEM reference. Adding opens a
 * pick list of that system's sites, filtered by site type with already referenced sites left out.
 * Each pick becomes a new record filled with the site's alias and ID and, for DMR3 lines, its
 * channel plan. Refresh copies those values again from the referenced sites, through the refresh
 * handler in TelePort mode or from the DMR3Systems record set otherwise. Moving and copying sets
 * are disabled, and removal goes through the editor-operations checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using RMCBLL;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.RefershSets;
using IStrField = BL.Core.Interface.IStrField;
using IListField = BL.Core.Interface.IListField;


namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    partial class SetCategorySiteSelectSite : SetCategorNormal
    {
        /// <summary>
        /// Set type of the referenced sites; it selects the preload fields, scopes the browse view
        /// and locates the sites under a system record.
        /// </summary>
        private readonly string referRecSetType;
        private readonly IRecSet embeddedRecSet;
        /// <summary>
        /// Name of the reference field in each embedded record that points at a picked site.
        /// </summary>
        private readonly string refFieldName;
        private readonly IRefreshSetInSetMode _refreshSetInSetMode;

        public SetCategorySiteSelectSite(IRecSet embeddedRecSet, string referRecSetType, string refFieldName, IRefreshSetInSetMode refreshSetInSetMode = null)
            : base(embeddedRecSet)
        {
            this.embeddedRecSet = embeddedRecSet;
            this.referRecSetType = referRecSetType;
            this.refFieldName = refFieldName;
            // When no handler is passed in, a default one is built and told which record set type
            // the references point to.
            this._refreshSetInSetMode = refreshSetInSetMode ?? new RefreshSetInSetMode(null, null)
            {
                ReferenceRecordSetType = referRecSetType
            };
        }

        public override void Refresh(bool refreshSets = false)
        {

            // The system reference lives on the set two levels up: the parent of this category's
            // parent collection field.
            var refField = ((((CollectionField)Parent).Parent as SetNormal).Fields["SS_SYSTEM"].Node) as IRefField;

            if (refField != null)
            {
                // In TelePort mode the handler refreshes the references; otherwise values are
                // copied from the system's site records in the document.
                if (TelePortMode)
                {
                    var handle = this._refreshSetInSetMode;

                    handle?.Invoke(this.embeddedRecSet, this.refFieldName);

                }
                else
                {
                    this.RefreshSetInConfigurationModel(this.embeddedRecSet, refField.Value,
                   "DMR3Systems", this.refFieldName);
                }
                

            }

            // Runs after the reference data is updated, so the rebuilt sets show the new values;
            // it also runs when there is no system reference.
            base.Refresh(refreshSets);

        }

        public override bool CanAddOneSet(AddSetsContext context)
        {
            // Outside TelePort mode a site can be added only once the system reference resolves to
            // an existing DMR3Systems record; any exception during this check counts as not
            // addable.
            if (!TelePortMode)
            {
                try
                {
                    var refField = ((((CollectionField)Parent).Parent as SetNormal).Fields["SS_SYSTEM"].Node) as IRefField;

                    if (refField == null)
                    {
                        return false;
                    }

                    var dmr3SystemRecSet = ((INodePath)RecSet).GetRecSetOfTopLevel("DMR3Systems");
                    var refRecord = dmr3SystemRecSet.GetRecord(refField.Value);
                    if (refRecord == null)
                    {
                        return false;
                    }
                                           
                }
                catch
                {
                    return false;
                }
            }

            if (!Editable)
            {
                return false;
            }

            // Without a context only the general record limit is checked; with one, the size of
            // the picked selection is checked as well.
            if (context == null)
            {
                return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(embeddedRecSet);
            }
            else
            {
                return this.CanAddOneSetExecute(context);
            }
        }

        private bool CanAddOneSetExecute(AddSetsContext context)
        {
            if (context is AddSetWithReferContext)
            {
                var dialogContext = context as AddSetWithReferContext;
                if (dialogContext == null || dialogContext.SelectedSets == null ||
                    !dialogContext.SelectedSets.Any())
                {
                    return false;
                }

                // Number of records still allowed: with 2 left, picking 3 sites returns false and
                // picking 2 returns true.
                int leftNumOfRecorder = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(this.embeddedRecSet);
                if (dialogContext.SelectedSets.Count > leftNumOfRecorder)
                {
                    return false;
                }

                return true;
            }

            // Any other context kind falls back to the single-record check.
            return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(embeddedRecSet);
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            // Only the pick-list context adds records; other contexts and empty selections do
            // nothing.
            if (context is AddSetWithReferContext)
            {
                // Kept so the previous active set can be restored if adding fails.
                var lastActiveSet = this.ActiveSet;
                var dialogContext = context as AddSetWithReferContext;
                if (dialogContext.SelectedSets.Any())
                {
                    // The document is marked modified before any record is added.
                    RecSet.Document.SetModifyFlag();
                    AddSet(lastActiveSet, dialogContext);
                }
            }
        }

        private void AddSet(Set lastActiveSet, AddSetWithReferContext contextWithRefer)
        {
            try
            {
                foreach (var addedSet in contextWithRefer.SelectedSets)
                {
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(embeddedRecSet);
                    // The record just appended is the last child, so each pass of the loop fills
                    // the record it created.
                    IField addField = embeddedRecSet.Last()[this.refFieldName];                   
                    // The reference is set through a UI field wrapper, whose SelectSet applies the
                    // picked site to the new record.
                    var refField = ConfigUIModelFactoryProxy.Instance.CreateUiField(addField, TelePortMode, true, null) as RefFieldBase;
                    refField.SelectSet(addedSet);
                    var strField = embeddedRecSet.Last()["DSS_SITENAME"] as IStrField;
                    strField.Value = addedSet.Alias;
                    RefreshDmr3Sites(addedSet);
                    RefreshChannelPlanList(addedSet);                   
                }

                // Sets are rebuilt once after all records are added; the newest becomes active and
                // the added sets are named from the number of picks.
                base.Refresh();
                this.ActiveSet = this.Sets.Last();
                this.InitAddedSetName(RecSet, contextWithRefer.SelectedSets.Count);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // Both failure paths refresh and reactivate the previous set; a CommonException
                // passes through unchanged, and anything else is replaced by an OperationFailed
                // error titled for adding a set.
                Refresh();
                ActiveSet = lastActiveSet;
                throw;
            }
            catch (System.Exception)
            {
                Refresh();
                ActiveSet = lastActiveSet;
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.OperationFailed,
                    Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Title_AddSet);
            }
        }

        private void RefreshDmr3Sites(Set selectSet)
        {
            var dmr3SiteId = -1;
            // The site ID arrives either as text from a database wrapper or as an integer node;
            // text that does not parse yields 0.
            if (selectSet.PreloadFields["SLIST_SITEID"] is DbNodeWrapperField)
            {
                int.TryParse((selectSet.PreloadFields["SLIST_SITEID"] as DbNodeWrapperField).BLValue, out dmr3SiteId);
            }
            else
            {
                dmr3SiteId = (selectSet.PreloadFields["SLIST_SITEID"].Node as IIntegerField).Value;
            }

            // Only a positive ID is written, so 0 or a negative value leaves the new record's
            // DSS_SITEID as it was created.
            if (dmr3SiteId > 0)
            {
                var newDMR3SSSiteNode = embeddedRecSet.Last()["DSS_SITEID"] as IIntegerField;
                newDMR3SSSiteNode.Value = dmr3SiteId;
            }
        }

        private void RefreshChannelPlanList(Set selectSet)
        {
            // Channel plans are filled only when either DMR3 flag is set in the document's product
            // line.
            if ((RecSet.Document.ProductLine & ProductFamily.DMR3_IMPRESIISDK) == ProductFamily.DMR3_IMPRESIISDK ||
                (RecSet.Document.ProductLine & ProductFamily.DMR3_VISTA) ==
                ProductFamily.DMR3_VISTA)
            {
                string planName = string.Empty;
                string planBand = string.Empty;
                var chaPlanGUID = (selectSet.PreloadFields["DMR3_CHAN_PLAN_LIST"] as DbNodeWrapperField).BLValue;
                // "NONE" marks a site with no plan; any other value must be a GUID, because the
                // Guid constructor throws otherwise and the exception reaches AddSet's handlers.
                if (chaPlanGUID != "NONE")
                {
                    // Name and band come from the server query and are written into the new
                    // record's plan fields.
                    this.QueryChannelPlanNameAndTypeFromServer(new Guid(chaPlanGUID), ref planName, ref planBand);
                    var chaPlanNameNode = embeddedRecSet.Last()["DSS_CPLANNAME"] as IStrField;

                    chaPlanNameNode.Value = planName;
                    var chaPlanPlanBandNode = embeddedRecSet.Last()["DSS_CPLANBAND"] as IListField;
                    chaPlanPlanBandNode.Value = planBand;

                }

            }
        }

        public override IList<PreloadFieldInfo> GetPreloadFieldNameList()
        {
            // Starts from the visible preload fields of the referenced set type and drops any that
            // are tied out or do not exist in that type.
            IList<PreloadFieldInfo> preloadFieldList = PreloadFieldsHandler.GetPreloadVisibleFields(referRecSetType);

            for (int i = 0; i < preloadFieldList.Count; i++)
            {
                if (this.IsFieldTiedOut(preloadFieldList[i].FieldName, this.referRecSetType)
                    || (this.RecSet != null && !this.RecSet.Exists(referRecSetType, preloadFieldList[i].FieldName)))
                {
                    preloadFieldList.Remove(preloadFieldList[i]);
                    // After Remove, the next item shifts into index i, so i steps back to check
                    // it: removing index 2 of 5 moves the old index 3 to index 2.
                    i--;
                }
            }

            return preloadFieldList;
        }

        /// <summary>
        /// Adding one set and adding several open the same pick list.
        /// </summary>
        public override AddSetsContext PreAddMultipleSets()
        {
            return this.PrePickListContext(this, embeddedRecSet, this.refFieldName);
        }

        public override AddSetsContext PreAddOneSet()
        {
            return this.PrePickListContext(this, embeddedRecSet, this.refFieldName);
        }

        public override void RemoveSet(IList<Set> setList)
        {
            List<string> removedSetsList;
            this.RemoveSet(this, embeddedRecSet, setList, out removedSetsList);
        }

        public override bool CanRemoveSet(IList<Set> setList)
        {
            return  this.CanRemoveSet(this, embeddedRecSet, setList);
        }

        /// <summary>
        /// Site selections cannot be moved, copied-and-assigned or duplicated; each of these checks
        /// returns false.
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

        /// <summary>
        /// Returns true: records here are added by referring to picked sets.
        /// </summary>
        public override bool NeedAddReferForEmbeddedSets()
        {
            return true;
        }

        private void RemoveSet(SetCategory setCategory, IRecSet embeddedRecSet, IList<Set> setList,
            out List<string> lstDelSets)
        {
            var uuidList = new List<string>();
            lstDelSets = new List<string>();
            // Only SetNormal entries contribute IDs; any other entries are ignored.
            foreach (var removedSet in setList.OfType<SetNormal>())
            {
                if (removedSet != null)
                {
                    lstDelSets.Add(removedSet.ID.Value.ToString());
                    uuidList.Add(removedSet.ID.Value.ToString());
                }
            }

            // The category refreshes only when the removal reports success.
            if (ConfigEditorUtility.RemoveSets(embeddedRecSet, lstDelSets))
            {
                setCategory.Refresh();
            }
           
        }

        public AddSetsContext PrePickListContext(SetCategory setCategory, IRecSet embeddedRecSet,
            string refFieldName)
        {
            // GUID of the system whose sites may be picked.
            var refGuuid = ((((CollectionField)Parent).Parent as SetNormal).Fields["SS_SYSTEM"].Node as IRefField).Value;
            IList<Guid> existedRecordUuidList = new List<Guid>();

            // Sites already referenced by embedded records are collected so the pick list leaves
            // them out; values that are not GUIDs are skipped.
            foreach (var record in embeddedRecSet.Children.OfType<IRecord>())
            {
                string refRecordID = ((IRefField)record[refFieldName]).Value;                
                Guid uuid;
                if (Guid.TryParse(refRecordID, out uuid))
                {
                    existedRecordUuidList.Add(uuid);
                }
            }

            //set the category
            var tempSetCategory =  UpdateSetCategory(setCategory, refGuuid, existedRecordUuidList);

            // SelectedSets starts empty for the picker to fill; OriginalSetCategory is this
            // category, and SetCategory is the filtered clone shown for browsing.
            var setsContext = new AddSetWithReferContext
            {
                SelectedSets = new ObservableCollectionFast<Set>(),
                OriginalSetCategory = setCategory,
                SetCategory = tempSetCategory,
                ReferFieldName = refFieldName,
                ReferSetType = referRecSetType
            };
            return setsContext;
        }

        private SetCategory UpdateSetCategory(SetCategory setCategory, string uuid, IList<Guid> filterOutSetList)
        {
            // A clone is filtered so that this category's own sets stay unchanged.
            var cloneSetCategory = (SetCategory)setCategory.Clone();
            cloneSetCategory.IsTopSet = true;

            if (TelePortMode)
            {
                Guid guid;
                // A system GUID that does not parse gives an empty list instead of a browse view.
                if (Guid.TryParse(uuid, out guid))
                {
                    cloneSetCategory.Sets = new BrowseSetViewCache(new List<string> { referRecSetType }, null, guid, filterOutSetList);
                }
                else
                {
                    cloneSetCategory.Sets = new ObservableCollection<Set>();
                }
            }
            else
            {
                // Normal mode builds its view with new Guid, which throws on a system GUID that
                // does not parse.
                this.UpdateSetCategoryNormalMode(setCategory, uuid, filterOutSetList, cloneSetCategory);
            }

          
            return cloneSetCategory;
            
        }

        private void UpdateSetCategoryNormalMode(SetCategory setCategory, string uuid, IList<Guid> filterOutSetList, SetCategory cloneSetCategory)
        {
            var productFamily = setCategory.RecSet.Document.ProductLine;

            // Keeps sites whose SLIST_TYPE matches the product line: RFSITE for DMR3 lines and
            // GWSITE for the listed DMR1 lines. DMR3 is tested first, and a null type or any other
            // line hides the site.
            Func<Set, bool> filterSiteType =
                recordSet =>
                {
                    var siteType = (recordSet.PreloadFields["SLIST_TYPE"] as DbNodeWrapperField).BLValue;
                    if (siteType != null)
                    {
                        if ((productFamily & ProductFamily.DMR3_IMPRESIISDK) == ProductFamily.DMR3_IMPRESIISDK || (productFamily & ProductFamily.DMR3_VISTA) == ProductFamily.DMR3_VISTA)
                        {
                            return siteType == SLIST_TYPE_Lov.RFSITE.Key;
                        }

                        if ((productFamily & ProductFamily.DMR1_CAPACITYPLUS) == ProductFamily.DMR1_CAPACITYPLUS || (productFamily & ProductFamily.DMR1_CAPACITYMAX) == ProductFamily.DMR1_CAPACITYMAX 
                            || (productFamily & ProductFamily.DMR1_LTRADIO) == ProductFamily.DMR1_LTRADIO)
                        {
                            return siteType == SLIST_TYPE_Lov.GWSITE.Key;
                        }
                    }
                    return false;
                };
            cloneSetCategory.Sets = new BrowseSetViewCache(
               new List<string> { referRecSetType },
               null, new Guid(uuid), filterOutSetList, filterSiteType);
        }

        private bool CanRemoveSet(SetCategory setCategory, IRecSet embeddedRecSet, IList<Set> setList)
        {
            if (!setCategory.Editable)
            {
                return false;
            }

            if (!setList.Any())
            {
                return false;
            }

            // Only the first set's type is compared with the category name.
            if (setList[0].SetType != setCategory.Name)
            {
                return false;
            }

            List<string> uuidList = new List<string>();

            foreach (var removedSet in setList.OfType<SetNormal>())
            {
                if (removedSet != null)
                {
                    // Any SetNormal without an ID blocks the whole removal.
                    if (removedSet.ID == null || string.IsNullOrEmpty(removedSet.ID.Value.ToString()))
                    {
                        return false;
                    }

                    uuidList.Add(removedSet.ID.Value.ToString());
                }

            }

            // A list with no SetNormal entries cannot be removed.
            if (!uuidList.Any())
            {
                return false;
            }
            
            // The editor operations make the final decision for the collected IDs.
            if (!RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteRecords(embeddedRecSet, uuidList))
            {
                return false;
            }

            return true;
        }

        private void RefreshSetInConfigurationModel(IRecSet embeddedRecSet, string referParentRecSetGUID, string referRecSetSystemType, string refFieldName)
        {
            // With no embedded records there is nothing to update.
            if (embeddedRecSet.Children.Any())
            {
                var referParentRecSet = ((INodePath)this.RecSet).GetRecSetOfTopLevel(referRecSetSystemType);
                var referParentRec = referParentRecSet.GetRecord(referParentRecSetGUID);
                // If the system record is missing, the embedded records are left as they are.
                if (referParentRec != null)
                {
                    // The system record's child of the referenced set type holds all of that
                    // system's sites.
                    var allDMR3SiteInDoc = referParentRec.GetChild(referRecSetType);
                    this.RefreshDMR3SiteSelectionSitesSet(embeddedRecSet, refFieldName, allDMR3SiteInDoc);
                }
            }
        }

        private void RefreshDMR3SiteSelectionSitesSet(IRecSet embeddedRecSet, string refFieldName, INode allDMR3SiteInDoc)
        {
            foreach (var curChildNode in embeddedRecSet.Children.OfType<IRecord>())
            {
                string referRecordID = ((IRefField)curChildNode[refFieldName]).Value;
                // Only references in UUID format are looked up; a reference with no matching site
                // leaves its record unchanged.
                if (ConfigEditorUtility.IsMatchUUIDFormat(referRecordID))
                {
                    var referRecord = allDMR3SiteInDoc.Children.FirstOrDefault(t => (t as IRecord).UUID == referRecordID) as IRecord;
                    if (referRecord != null)
                    {
                        var siteAlias = (referRecord.GetChild("SLIST_SITE_ALIAS") as IStrField).Value;
                        var siteId = (referRecord.GetChild("SLIST_SITEID") as IIntegerField).Value;

                        ((IStrField) curChildNode["DSS_SITENAME"]).Value = siteAlias;
                        ((IIntegerField)curChildNode["DSS_SITEID"]).Value = siteId;
                        // Unlike the flag test used when adding, this compares the product line
                        // for equality with each DMR3 value.
                        if (this.RecSet.Document.ProductLine == ProductFamily.DMR3_IMPRESIISDK ||
                            this.RecSet.Document.ProductLine == ProductFamily.DMR3_VISTA)
                        {
                            var chPlan = referRecord.GetChild("DMR3_CHAN_PLAN_LIST");
                            var refField = chPlan as IRefField;
                            // Plan fields are copied only when the site's plan reference resolves
                            // to a record.
                            if (refField != null && refField.SelRecord != null)
                            {
                                var planName = (refField.SelRecord.GetChild("FLXCHANPLANLISTDLH_LIST_ALIAS") as IStrField).Value;
                                var planBand = (refField.SelRecord.GetChild("DMR3_CHAN_PLAN_BANDTYPE") as IListField).Value;

                                ((IStrField)curChildNode["DSS_CPLANNAME"]).Value = planName;
                                ((IListField)curChildNode["DSS_CPLANBAND"]).Value = planBand;
                            }
                        }
                    }
                }
            }
        }
    }
}
