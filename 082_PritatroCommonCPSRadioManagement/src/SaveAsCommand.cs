/*
 * Runs a "save as" for a configuration set. CanExecute accepts only an allowed role and a single
 * SaveAsSetContext whose referenced set is not a root, whose name is not blank, and whose option
 * suits the set's teleport mode. ExecuteCmd trims the name, rejects a name already used for that
 * set type, and then calls SaveAsTopSet. SaveAsTopSet checks capacity and pending changes for the
 * chosen option, may ask the user to confirm, and calls the server's CopySet. On success the new
 * top set is found and either opened as a teleport set or assigned into the referenced set's
 * parent category, and views are notified; on failure a message is built from resources and the
 * failing configuration's summary and thrown. GetActionBLDocument and RefreshAferRollBack both
 * work through the referenced set's parent SetCategory.
 */
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using static Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Save as Set
    /// </summary>
    internal class SaveAsCommand : ConfigEditorCommandBase
    {
        #region ICommand

        /// <summary>
        /// whether the command can execute
        /// </summary>
        /// <param name="paras">the first parameter should be the set content currently selected</param>
        /// <returns>boolean value</returns>
        public override bool CanExecute(params object[] paras)
        {
            bool result = false;
            // This role check comes before any parameter check, so a disallowed role blocks even a
            // fully valid context.
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(Global.Constants.MOD_ACCESS_INTEGRATE_RADIO))
            {
                return false;
            }
            // Exactly one non-null parameter is accepted; an empty array or extra arguments
            // disable the command.
            if (paras == null || paras.Length != 1 || paras[0] == null)
            {
                return result;
            }

            if (!(paras[0] is SaveAsSetContext))
            {
                return result;
            }

            SaveAsSetContext context = paras[0] as SaveAsSetContext;

            // Referenced Set cannot be null
            if (context.ReferencedSet == null)
            {
                return result;
            }

            // Cannot copy a root set
            if (context.ReferencedSet.IsRoot)
            {
                return result;
            }

            // Must have valid name
            if (string.IsNullOrWhiteSpace(context.Name))
            {
                return result;
            }

            // In teleport mode only OnlyCurrent and CurrentAndSaveUnderTargetCategory are
            // accepted, so OnlyCurrentAndCopyUnderTargetCategory stays false. Outside teleport
            // mode all three named options pass, and any other option value leaves result false.
            if (context.ReferencedSet.TelePortMode)
            {
                // Service/Site/Site Options/Teleport
                if (context.Option == SaveAsSetOption.OnlyCurrent || context.Option == SaveAsSetOption.CurrentAndSaveUnderTargetCategory)
                {
                    result = true;
                }
            }
            else
            {
                if (context.Option == SaveAsSetOption.OnlyCurrentAndCopyUnderTargetCategory || context.Option == SaveAsSetOption.CurrentAndSaveUnderTargetCategory
                    || context.Option == SaveAsSetOption.OnlyCurrent)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Save As
        /// </summary>
        /// <param name="paras">the first parameter should be the save as Set context, including source set content, new set name, etc.</param>
        /// <returns>true if success, false if failed</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // The cast is not checked. A null context or a null ReferencedSet throws
            // NullReferenceException on the next line, which is the same case CanExecute rejects.
            SaveAsSetContext context = paras[0] as SaveAsSetContext;
            // The "target" category is the referenced set's own parent. It is null when that
            // parent is not a SetCategory.
            SetCategory targetSetCategory = context.ReferencedSet.Parent as SetCategory;
            if (!string.IsNullOrWhiteSpace(context.Name))
            {
                // The trimmed name is written back into the context, so the duplicate lookup below
                // and SaveAsTopSet both work with it.
                context.Name = context.Name.Trim();
            }
            // A non-null summary for the same set type and name means the name is taken. That
            // exception is thrown before the try block, so it is not rewrapped as a CONFIG_SAVEAS
            // error.
            var logicalSet = ConfigEditorService.GetSetSummary(context.ReferencedSet.SetType, context.Name);
            if (logicalSet != null)
            {
                throw new LegacyCommonException(CommonErrorCode.GLOBALBLDUPLICATE, RMC_Title_SaveAsSet);
            }

            bool isSuccess;
            try
            {
                bool isConfirm;
                Server.EntityModel.BLEditSaveDataArg saveData;
                // isConfirm is false when the user declines a dialog in SaveAsTopSet. In that case
                // the command returns false without raising an error.
                SaveAsResult saveAsSetRst = SaveAsTopSet(context, out isConfirm, out saveData);
                if (!isConfirm)
                {
                    return false;
                }
                isSuccess = saveAsSetRst.IsSuccess;
                if (isSuccess)
                {
                    // The new set is looked up among the summaries CopySet returned and may be
                    // null. The teleport paths and the CurrentAndSaveUnderTargetCategory path test
                    // for null before using it.
                    Set newlyCreateSet = ConfigEditorService.GetNewlyCreatedTopSet(saveAsSetRst.Summaries, context.ReferencedSet);
                    // Pending edits on the source set are discarded both before and after the
                    // per-option handling. Each call runs DiscardSetCommand only while the set is
                    // still dirty.
                    DiscardSetAllOperations(context.ReferencedSet);
                    switch (context.Option)
                    {
                        case SaveAsSetOption.OnlyCurrent:
                            // Here:
                            // 1. The current set will be saved on to DB.
                            // 2. The new set will be added under the same category.
                            //   Please note for single instance set, such as, security. So only clone the set.
                            if (context.ReferencedSet.TelePortMode)
                            {
                                if (newlyCreateSet != null)
                                {
                                    Set cloneSet = ConfigEditorService.LoadTeleportSet(newlyCreateSet.ID.ToString());

                                    targetSetCategory.ActiveSet = cloneSet;

                                    //open editor after save
                                    Interaction.ShowTelePortSetEditor(cloneSet);
                                    List<Set> lstNotified = new List<Set>() { cloneSet };
                                    ViewCacheNotifier.NotifyViewCacheAddItems(lstNotified);
                                }
                            }
                            else
                            {
                                SetEditorUpdateNotifier.OnSavedSet(context.ReferencedSet);
                            }

                            break;
                        case SaveAsSetOption.OnlyCurrentAndCopyUnderTargetCategory:
                            // Here:
                            // 1. The new set will be saved on to DB.
                            // 2. The new set will be added under the target Set Category.
                            ConfigEditorService.UpdateTimeStamp(context.ReferencedSet, saveAsSetRst.Summaries, saveData);
                            IList<Set> referencedSetList= ConfigEditorService.AssignSets(targetSetCategory, new List<Set>() { newlyCreateSet });
                            // The pending save data is cleared and the active set moved only when
                            // AssignSets returned at least one set. The last entry of Sets then
                            // becomes active.
                            if (referencedSetList.Any())
                            {
                                ConfigEditorService.ClearSaveData(targetSetCategory);
                                targetSetCategory.ActiveSet = targetSetCategory.Sets.Last();
                            }
                            SetEditorUpdateNotifier.OnCopiedSet(targetSetCategory);
                            break;
                        case SaveAsSetOption.CurrentAndSaveUnderTargetCategory:
                            // Here:
                            // 1. The current set will be saved on to DB.
                            // 2. The new set will be added under the target category.
                            if (newlyCreateSet != null)
                            {
                                if (context.ReferencedSet.TelePortMode)
                                {
                                    Set cloneSet = ConfigEditorService.LoadTeleportSet(newlyCreateSet.ID.ToString());

                                    targetSetCategory.ActiveSet = cloneSet;

                                    //open editor after save
                                    Interaction.ShowTelePortSetEditor(cloneSet);
                                    List<Set> lstNotified = new List<Set>() { cloneSet };
                                    ViewCacheNotifier.NotifyViewCacheAddItems(lstNotified);
                                }
                                else
                                {
                                    // The non-teleport path repeats the
                                    // OnlyCurrentAndCopyUnderTargetCategory steps: update
                                    // timestamps, assign the new set, clear save data and activate
                                    // the last set.
                                    ConfigEditorService.UpdateTimeStamp(context.ReferencedSet, saveAsSetRst.Summaries, saveData);
                                    IList<Set> referencedSetList_OnlyCurrentAndCopyUnderTargetCategory = ConfigEditorService.AssignSets(targetSetCategory, new List<Set>() { newlyCreateSet });
                                    if (referencedSetList_OnlyCurrentAndCopyUnderTargetCategory.Any())
                                    {
                                        ConfigEditorService.ClearSaveData(targetSetCategory);
                                        targetSetCategory.ActiveSet = targetSetCategory.Sets.Last();
                                    }
                                    SetEditorUpdateNotifier.OnCopiedSet(targetSetCategory);
                                }
                            }

                            break;
                    }
                    DiscardSetAllOperations(context.ReferencedSet);
                }
                else
                {
                    string errorMessage = string.Empty;

                    Configuration configuration = null;

                    // If GetResourceValue returns the ErrorId unchanged, the resource is treated
                    // as not found and the server's ErrorMsg text is used instead.
                    errorMessage = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(saveAsSetRst.ErrorId, null);
                    if (errorMessage == saveAsSetRst.ErrorId)
                    {
                        errorMessage = saveAsSetRst.ErrorMsg;
                    }

                    if (saveAsSetRst.ErrConfigurationViewSummary != null)
                    {
                        configuration = ModelConverter.ToUiModel(saveAsSetRst.ErrConfigurationViewSummary);
                    }

                    string error = string.Empty;
                    // With a configuration summary, the message is the error text followed by
                    // three CRLF-separated lines of the form "label:[value]", giving name, last
                    // modified date and radio count.
                    if (configuration != null)
                    {
                        error = string.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            "{0}\r\n{1}:[{2}]\r\n{3}:[{4}]\r\n{5}:[{6}]",
                            errorMessage,
                            RMC_Configuration_Name,
                            configuration.Name,
                            RMC_Configuration_LastModifiedDate,
                            configuration.LastModifiedDate,
                            RMC_Configuration_RadioCount,
                            configuration.RadioCount);
                    }
                    else
                    {
                        error = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", errorMessage);
                    }

                    // When no message text results, nothing is thrown and the method returns false
                    // through isSuccess.
                    if (!string.IsNullOrEmpty(error))
                    {
                        throw new LegacyCommonException(error);
                    }
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch
            {
                throw new LegacyCommonException(CommonErrorCode.CONFIG_SAVEAS, RMC_Title_SaveAsSet);
            }

            return isSuccess;
        }

        /// <summary>
        /// Discards only a dirty set, which makes repeated calls harmless once the set is clean.
        /// </summary>
        private void DiscardSetAllOperations(Set set)
        {
            if (set.IsDirty)
            {
                new DiscardSetCommand().Execute(set);
            }
        }

        /// <summary>
        /// Maps the save-as option to a CopySetOptions value, checks capacity and pending changes,
        /// and may show dialogs before calling CopySet. It returns early with IsSuccess false and
        /// isConfirm false when the user declines. saveData carries the source set's save data back
        /// to ExecuteCmd.
        /// </summary>
        private SaveAsResult SaveAsTopSet(SaveAsSetContext saveSetContext, out bool isConfirm, out Server.EntityModel.BLEditSaveDataArg saveData)
        {
            var result = new SaveAsResult();
            isConfirm = false;
            string newName = saveSetContext.Name.Trim();
            SetCategory sourceSetCategory = saveSetContext.ReferencedSet.Parent as SetCategory;
            // The configuration summary holds the UUID and timestamp of the BL document's current
            // configuration. It stays null when no configuration or document exists, and it is
            // passed to CopySet only for options other than Onlycurrent.
            Configuration config = ConfigEditorUtility.GetConfiguration(saveSetContext.ReferencedSet);
            Server.EntityModel.RecordSummary confSummary = null;
            if (config != null)
            {
                if (config.BLDocument != null && config.BLDocument.CurConfiguration != null)
                {
                    confSummary = new Server.EntityModel.RecordSummary()
                    {
                        UUID = config.BLDocument.CurConfiguration.UUID,
                        Timestamp = config.BLDocument.CurConfiguration.Timestamp
                    };
                }
            }

            // Mapping: OnlyCurrent goes to Onlycurrent, OnlyCurrentAndCopyUnderTargetCategory goes
            // to CopyUnderTarget, and CurrentAndSaveUnderTargetCategory goes to SaveUnderSource.
            CopySetOptions option = CopySetOptions.Onlycurrent;
            saveData = null;
            switch (saveSetContext.Option)
            {
                // target is this set.
                case SaveAsSetOption.OnlyCurrent:
                    // This option is confirmed at once, with no capacity check and no dialog.
                    isConfirm = true;
                    option = CopySetOptions.Onlycurrent;

                    saveData = ConfigEditorService.GenerateSaveData(saveSetContext.ReferencedSet, true);
                    // Throws when the pending changes affect a top set other than this one.
                    if (!CheckSaveDataIsOnlyForSpecifiedSet(saveData, saveSetContext.ReferencedSet))
                    {
                        throw new LegacyCommonException(RMC_SetSaveAs_NotOnlyCurrentSetChanged);
                    }

                    break;
                case SaveAsSetOption.OnlyCurrentAndCopyUnderTargetCategory:
                    option = CopySetOptions.CopyUnderTarget;
                    // A category that is full and not single-instance throws. A single-instance
                    // category at its maximum goes on to the replace confirmation instead.
                    bool canAddOneSet = ConfigEditorService.CanAddOneSet(sourceSetCategory, null);
                    bool isSingleInstance = ConfigEditorUtility.IsSetCategorySingleInstance(sourceSetCategory);
                    bool isSingleInstanceReachedMax = ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(sourceSetCategory);
                    if (!canAddOneSet && !isSingleInstance)
                    {
                        throw new LegacyCommonException(RMC_SetSaveAs_MaxSetCountReached);
                    }

                    if (isSingleInstanceReachedMax)
                    {
                        // Declining the replace dialog returns with isConfirm still false, so
                        // ExecuteCmd returns false quietly.
                        if (!InteractionHelper.InteractionFactory.GetInstance().ShowReplaceSetWhenAddConfirmationDialog())
                        {
                            result.IsSuccess = false;
                            return result;
                        }
                    }

                    saveData = ConfigEditorService.GenerateSaveData(saveSetContext.ReferencedSet, true);
                    if (!CheckSaveDataIsOnlyForSpecifiedSet(saveData, saveSetContext.ReferencedSet))
                    {
                        throw new LegacyCommonException(RMC_SetSaveAs_NotOnlyCurrentSetChanged);
                    }

                    // isConfirm is set only after the capacity and change checks have passed.
                    isConfirm = true;
                    break;
                case SaveAsSetOption.CurrentAndSaveUnderTargetCategory:
                    option = CopySetOptions.SaveUnderSource;
                    bool canAddOneSetTarget = ConfigEditorService.CanAddOneSet(sourceSetCategory, null);
                    bool isSingleInstanceTarget = ConfigEditorUtility.IsSetCategorySingleInstance(sourceSetCategory);
                    bool isSingleInstanceReachedMaxTarget = ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(sourceSetCategory);
                    if (!canAddOneSetTarget && !isSingleInstanceTarget)
                    {
                        throw new LegacyCommonException(RMC_SetSaveAs_MaxSetCountReached);
                    }

                    if (isSingleInstanceReachedMaxTarget)
                    {
                        if (!InteractionHelper.InteractionFactory.GetInstance().ShowReplaceSetWhenAddConfirmationDialog())
                        {
                            result.IsSuccess = false;
                            return result;
                        }
                    }

                    saveData = ConfigEditorService.GenerateSaveData(saveSetContext.ReferencedSet, true);
                    if (!CheckSaveDataIsOnlyForSpecifiedSet(saveData, saveSetContext.ReferencedSet))
                    {
                        throw new LegacyCommonException(RMC_SetSaveAs_NotOnlyCurrentSetChanged);
                    }

                    // This is the only option that asks the user to confirm the configurations
                    // affected by saving the source set.
                    isConfirm = ConfirmSaveSetImpactedConfigurations(saveSetContext.ReferencedSet, saveData);
                    if (!isConfirm)
                    {
                        result.IsSuccess = false;
                        return result;
                    }

                    break;
            }

            // CopySet receives the maximum set numbers per product family for the set type. It
            // also gets save data built from the top-level set, which is separate from saveData.
            IList<KeyValuePair<Server.CommonDBConstants.ProductFamily, int>> maxSetMap = ConfigEditorUtility.GetSetNoMvoMaxNumber(saveSetContext.ReferencedSet.SetType);
            BLEditSaveDataArg saveAsSetData = GenerateSaveAsData(saveSetContext.ReferencedSet);
            // The set ID is parsed back into a Guid from its string form, so it must format as a
            // GUID.
            result = SharedServices.ServerAccessor.GetInstance(true, false).CopySet(new Guid(saveSetContext.ReferencedSet.ID.ToString()),
                option, maxSetMap, saveAsSetData, ConfigEditorUtility.IsNeedSync(saveSetContext.ReferencedSet), option == CopySetOptions.Onlycurrent ? null : confSummary, newName, new HashSet<string>());

            return result;
        }

        /// <summary>
        /// Builds save data from the top-level set after ModifyComments has touched every comment
        /// field, so those sections are included.
        /// </summary>
        private BLEditSaveDataArg GenerateSaveAsData(Set set)
        {
            // Root Default Rules Keys default set would do change by BL service.
            // To dissolve this problem, Check all the dirty sections and set comments to different value.
            Set rootTargetSet = ConfigEditorUtility.GetTopLevelSet(set);
            // This must run before GenerateSaveData so that the touched sections appear in the
            // generated data.
            ModifyComments(rootTargetSet);

            return ConfigEditorService.GenerateSaveData(rootTargetSet, true);
        }

        /// <summary>
        /// Each set's Comments is switched to a different value and then restored, so the final
        /// value matches the original; "A" becomes "B" and back, and any other value becomes "A"
        /// and back. The method then recurses into the sets under collection fields and sends
        /// multi-selection list fields to ModifyBLCommentsField.
        /// </summary>
        private void ModifyComments(Set set)
        {
            string originValue = set.Comments;
            if (set.Comments == "A")//Move originValue to other value, Please modify this value if it need dirty also.
            {
                set.Comments = "B";
            }
            else
            {
                set.Comments = "A";
            }

            set.Comments = originValue;

            // Fields that are neither multi-selection lists nor collection fields are left
            // untouched.
            foreach (FieldBase field in set.Fields)
            {
                if (field is IMultiSelectionListEdit)
                {
                    ModifyBLCommentsField(field.Node);
                }
                else if (field is CollectionField)
                {
                    SetCategory setCategory = (field as CollectionField).SetCategory;
                    if (setCategory != null)
                    {
                        foreach (Set subSet in setCategory.Sets)
                        {
                            ModifyComments(subSet);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks BL nodes: a record set recurses into its children, and a record with a string
        /// field named "Comments" gets the same change-and-restore. Null nodes and records without
        /// such a field are skipped.
        /// </summary>
        private void ModifyBLCommentsField(INode blNode)
        {
            const string CommentsName = "Comments";
            if (blNode != null)
            {
                if (blNode is IRecSet)
                {
                    foreach (INode subNode in blNode.Children)
                    {
                        ModifyBLCommentsField(subNode);
                    }
                }
                else if (blNode is IRecord)
                {
                    IStrField strField = ((blNode as IRecord)[CommentsName]) as IStrField;
                    if (strField != null)
                    {
                        string tmpString = strField.Value;
                        if (strField.Value == "A")
                        {
                            // The document's modify flag is set before the value changes, in both
                            // branches.
                            strField.Document.SetModifyFlag();
                            strField.Value = "B";
                        }
                        else
                        {
                            strField.Document.SetModifyFlag();
                            strField.Value = "A";
                        }
                        strField.Value = tmpString;
                    }
                }
            }
        }

        /// <summary>
        /// Host top-set types always pass. Otherwise the check passes when no top set is affected,
        /// or when exactly one is and it equals the referenced set's ID string. For example, one
        /// affected ID belonging to another set gives false, and the caller then throws
        /// NotOnlyCurrentSetChanged.
        /// </summary>
        private bool CheckSaveDataIsOnlyForSpecifiedSet(Server.EntityModel.BLEditSaveDataArg saveData, Set referencedSet)
        {
            bool result = false;
            bool isHsotSetType = ForceLoadSetMap.GetInstance().IsHostTopSetType(referencedSet.SetType, false);
            if (isHsotSetType)
            {
                return true;
            }

            // Any() is evaluated before the null test below, so the list must not be null here.
            if (!saveData.AllChangesImpactedTopSetUuids.Any())
            {
                result = true;
            }

            if (saveData.AllChangesImpactedTopSetUuids != null && saveData.AllChangesImpactedTopSetUuids.Count == 1)
            {
                if (saveData.AllChangesImpactedTopSetUuids[0] == referencedSet.ID.ToString())
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// When no top set is recorded as affected, the set's own ID and entity are added to
        /// saveData, which mutates the caller's object. The method returns false only when a
        /// confirmation dialog is required and the user declines it.
        /// </summary>
        private bool ConfirmSaveSetImpactedConfigurations(Set set, Server.EntityModel.BLEditSaveDataArg saveData)
        {
            if (!saveData.AllChangesImpactedTopSetUuids.Any())
            {
                saveData.AllChangesImpactedTopSetUuids.Add(set.ID.Value.ToString());
                saveData.ChangedAncestorRecordSumaries.Add(set.ToEntity());
            }

            SaveSetConfirmationContext confirmSaveSetContext;

            if (ConfigEditorService.NeedShowSaveSetConfirmDialog(set, saveData, out confirmSaveSetContext)
                && !Interaction.ShowSaveSetConfirmationDialog(confirmSaveSetContext))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// to determine how to get the BLDocument
        /// </summary>
        /// <param name="paras">parameters</param>
        /// <returns>BL document of current configuration</returns>
        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            IBLDocument doc = null;
            // Returns the BL document of the referenced set's parent category, or null when there
            // is no category or no document.
            SetCategory settingCategory = (paras[0] as SaveAsSetContext).ReferencedSet.Parent as SetCategory;

            if (settingCategory != null && settingCategory.BLDocument != null)
            {
                doc = settingCategory.BLDocument;
            }

            return doc;
        }

        /// <summary>
        /// refresh value afer save as BL return value error
        /// </summary>
        /// <param name="paras">parameter</param>
        public override void RefreshAferRollBack(params object[] paras)
        {
            // The category is refreshed only when it exists and has a BL document; otherwise
            // nothing happens.
            SetCategory settingCategory = (paras[0] as SaveAsSetContext).ReferencedSet.Parent as SetCategory;

            if (settingCategory != null && settingCategory.BLDocument != null)
            {
                settingCategory.Refresh(false);
            }
        }

        #endregion ICommand
    }
}
