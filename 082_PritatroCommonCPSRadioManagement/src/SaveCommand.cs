/*
 * Saves the node the UI passes in: a teleport-mode set, a set category or a whole configuration,
 * after role, mode and access checks. Sets and categories go through SaveSetOrSetCategory, which
 * builds save data and may ask the user to confirm. It then saves on a BackgroundWorker while a
 * progress dialog shows and the calling thread waits on an AutoResetEvent. SaveConfiguration
 * either opens a save-as dialog or saves in place with the same worker pattern. Worker errors
 * become notification dialogs, and the saveSuccess field carries the outcome back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The save command to deal with the current selected set, set category or configuration.
    /// 
    /// 1. If confiuration is belongs to more than 1 radio -> save as new config, if it is one radio -> continue.
    /// </summary>
    class SaveCommand : CommandBase
    {
        /// <summary>
        /// Rebuilt for each save; the worker raises its Rate while the progress dialog and the
        /// calling thread read it to tell whether the worker has reached its finally block.
        /// </summary>
        private ProgressContext progressContext = null;
        /// <summary>
        /// Reset to false at the start of every ExecuteCmd and set true by a worker only after its
        /// last save step, so a thrown exception leaves it false.
        /// </summary>
        private bool saveSuccess = false;

        /// <summary>
        /// Checks whether the selected set, set category or configuration can be saved.
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override bool CanExecute(params object[] paras)
        {
            // Any exception, including an empty paras array or an unsupported parameter type, is
            // logged as a warning and disables the command.
            try
            {
                if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
                {
                    return false; // return directly if it is radio central site with "Service" & "Subscriber" role.
                }

                if (paras == null)
                {
                    return false;
                }

                if (paras[0] == null)
                {
                    return false;
                }

                // A Set is saveable only in teleport mode and a SetCategory only outside it, while
                // a Configuration is checked the same way in either mode.
                if (paras[0] is Set)
                {
                    Set oSet = (Set)paras[0];

                    if (oSet.TelePortMode)
                    {
                        return ConfigEditorService.CanSaveSetTeleport(oSet);
                    }
                    else
                    {
                        return false; // Save Set is forbidden in ClusterMode, in this mode, save SetCategory instead.
                    }

                }
                else if (paras[0] is SetCategory)
                {
                    SetCategory setCate = (SetCategory)paras[0];
                    if (!setCate.TelePortMode)
                    {
                        Configuration configuration = ConfigEditorUtility.GetConfiguration(setCate);
                        return ConfigEditorService.CanSaveConfiguration(configuration);
                    }
                    else
                    {
                        return false; // Save is forbidden in telePortMode, in this mode, save Set instead.
                    }
                }
                else if (paras[0] is Configuration)
                {
                    Configuration configuration = (Configuration)paras[0];
                    return ConfigEditorService.CanSaveConfiguration(configuration);
                }
                else
                {
                    // Thrown inside the try, so it ends in the catch below and yields false rather
                    // than reaching the caller.
                    throw new LegacyCommonException(CommonErrorCode.WrongParameterType);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteEventEntry(ex, LoggingLevel.Warning);
                return false;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            bool isLeavingConfigurationEditor = false;
            // The optional second parameter must be a bool; it only decides whether the
            // configuration editor is reopened after a configuration save.
            if (paras.Length > 1)
            {
                isLeavingConfigurationEditor = (bool)paras[1];
            }

            saveSuccess = false;

            if (paras[0] == null)
            {
                // Returns false, since saveSuccess was just reset.
                return saveSuccess;
            }

            if (paras[0] is Set)
            {
                Set set = (Set)paras[0];
                bool isNew = set.IsNew;

                // The access check runs only for sets that already exist, and it runs before
                // anything is saved.
                if (!isNew)
                {
                    // check if it has access permission to modify for updating configurations
                    LocalService.CheckAccessForShareableSetResource(set.ID.ToString(), "modify");
                }

                saveSuccess = SaveSetOrSetCategory(set);
                // After a successful save, a new set is reloaded by ID and pushed into the view
                // cache, while an existing set has its teleport preload fields synced from its
                // edited fields.
                if (saveSuccess)
                {
                    if (isNew)
                    {
                        Set newSet = ConfigEditorService.LoadTeleportSet(set.ID.ToString());
                        var newSetAddToViewCache = new List<Set>() { newSet };
                        ViewCacheNotifier.NotifyViewCacheAddItems(newSetAddToViewCache);
                    }
                    else
                    {
                        ConfigEditorUtility.SyncTeleportPreloadFieldsFormFields(set);
                    }
                }
                // Editors are notified whether or not the save succeeded.
                SetEditorUpdateNotifier.OnSavedSet(set);
            }
            else if (paras[0] is SetCategory)
            {
                SetCategory setCate = (SetCategory)paras[0];

                // For shareable categories, the access check uses the active set. Otherwise it
                // uses the parent set when the category isn't top-level, or else every set in the
                // category, so a top-level category with no sets gets no check.
                if (setCate.IsShareable)
                {
                    if (setCate.ActiveSet != null)
                    {
                        LocalService.CheckAccessForShareableSetResource(setCate.ActiveSet.ID.ToString(), "modify");
                    }
                    else if (!setCate.IsTopSet)
                    {
                        LocalService.CheckAccessForShareableSetResource(setCate.ParentSet.ID.ToString(), "modify");
                    }
                    else
                    {
                        if (setCate.Sets.Any())
                        {
                            foreach (var item in setCate.Sets)
                            {
                                LocalService.CheckAccessForShareableSetResource(item.ID.ToString(), "modify");
                            }
                        }
                    }
                }

                SetCategory realSetCategoryToSave;  // The real setCategory to save

                // A root category isn't saved itself; the first normal category of its
                // configuration is saved in its place, after the root set is synced into that
                // configuration.
                if (setCate.IsRoot)
                {
                    SetCategory firstNormalSetCategory = ConfigEditorUtility.GetFirstNormalSetCategory(setCate.Parent as Configuration);
                    realSetCategoryToSave = firstNormalSetCategory;
                }
                else
                {
                    realSetCategoryToSave = setCate;
                }

                ConfigEditorUtility.SyncRootSetToConfiguration(ConfigEditorUtility.GetConfiguration(realSetCategoryToSave));

                saveSuccess = SaveSetOrSetCategory(realSetCategoryToSave);

                // The set passed to the editors follows the same order of preference as the access
                // check: active set, then parent set, then the first set of a top-level category.
                if (setCate.ActiveSet != null)
                {
                    SetEditorUpdateNotifier.OnSavedSet(setCate.ActiveSet);
                }
                else if (!setCate.IsTopSet)
                {
                    SetEditorUpdateNotifier.OnSavedSet(setCate.ParentSet);
                }
                else if (setCate.Sets.Any())
                {
                    SetEditorUpdateNotifier.OnSavedSet(setCate.Sets[0]);
                }
            }
            else if (paras[0] is Configuration)
            {
                saveSuccess = SaveConfiguration((Configuration)paras[0], isLeavingConfigurationEditor);
            }

            return saveSuccess;
        }

        /// <summary>
        /// Returns false only when there is sync data, the service reports that confirmation is
        /// needed, and the user declines; the &amp;&amp; chain shows the dialog only after the
        /// first two conditions hold.
        /// </summary>
        private bool ConfirmSaveSetImpactedConfiguration(ITreeNode uiTreeNode, BLEditSaveDataArg saveData)
        {
            SaveSetConfirmationContext confirmationContext;
            if ((saveData.SyncData != null) &&
                    ConfigEditorService.NeedShowSaveSetConfirmDialog(uiTreeNode,
                                                                        saveData,
                                                                        out confirmationContext) &&
                    !Interaction.ShowSaveSetConfirmationDialog(confirmationContext))
            {
                return false;
            }

            return true;
        }

        private bool SaveSetOrSetCategory(ITreeNode uiTreeNode)
        {
            // Save data is generated on the calling thread before the worker starts, so the
            // confirmation dialog runs before any change is written.
            var bLSaveData = ConfigEditorService.GenerateSaveData(uiTreeNode, false);
            if (!ConfirmSaveSetImpactedConfiguration(uiTreeNode, bLSaveData))
            {
                return false;
            }

            // The event is set in the worker's finally block, so it is signalled even when a save
            // step throws.
            using (AutoResetEvent resetEvent = new AutoResetEvent(false))
            {
                progressContext = new ProgressContext
                {
                    Title = Resources.RMC_Action_SaveSet,
                    IsShowProgressBar = false
                };

                var bw = new BackgroundWorker();
                bw.DoWork += (sender, e) =>
                {
                    using (PerformanceMeasure.StartNewAutomatic(new OperationInfo(OperationType.Active, "Save Set")))
                    {
                        try
                        {
                            // The rate steps through 40, 60, 70 and 90 around notifying preload
                            // fields (sets only), SaveChange and ClearSaveData; the finally block
                            // lifts it to 100 unless the dialog was cancelled.
                            progressContext.Rate = 40;

                            if (uiTreeNode is Set)
                            {
                                ConfigEditorUtility.NotifyPreloadFieldsRefresh(uiTreeNode as Set);
                            }

                            progressContext.Rate = 60;
                            ConfigEditorService.SaveChange(uiTreeNode);

                            progressContext.Rate = 70;
                            ConfigEditorService.ClearSaveData(uiTreeNode);

                            progressContext.Rate = 90;
                            this.saveSuccess = true;
                        }
                        finally
                        {
                            // A cancelled dialog keeps the rate below 100, which makes the calling
                            // thread wait on resetEvent until this block runs.
                            if ((null != progressContext) && !progressContext.IsCancelled
                                && (progressContext.Rate < 100))
                            {
                                progressContext.Rate = 100;
                            }

                            resetEvent.Set();
                        }
                    }
                };  /*do work*/

                // Exceptions thrown in DoWork arrive here as e.Error and are turned into
                // notifications; the worker is disposed only when e is non-null.
                bw.RunWorkerCompleted += (sender, e) =>
                {
                    if (null == e)
                    {
                        return;
                    }
                    HandleSaveRunWorkerArgs(e);
                    bw.Dispose();
                };  /*run completed worker*/

                bw.RunWorkerAsync();

                // Shown after the worker starts; when it returns, a rate still below 100 means the
                // worker hasn't reached its finally block, so the thread blocks below until it
                // has.
                InteractionFactory.GetInstance().ShowProgressDialog(this.progressContext);

                if (progressContext.Rate < 100)
                {
                    resetEvent.WaitOne(); // block the thread here to wait for the background thread exit
                }
            }
            // Within this method, Rate reaches 100 only in the finally block, after saveSuccess is
            // written, so both paths read the worker's final value.
            return saveSuccess;
        }

        /// <summary>
        /// Either opens a save-as flow, when the configuration is shared or is the radio's current
        /// codeplug, or saves in place on a worker, then decides whether to reopen the editor or go
        /// to the radio view.
        /// </summary>
        private bool SaveConfiguration(Configuration uiConfiguration, bool isLeavingConfigurationEditor)
        {
            Guid newConfigurationID;
            bool isConfigurationValidToApply;
            // The job check applies only when the radio has a last job; a job that can't be
            // created blocks the save only when PACIdentifier is set, which marks the enterprise
            // suite.
            if (uiConfiguration.Radio != null && uiConfiguration.Radio.LastJob != null)
            {
                // check can create job?
                var canCreateJob = UIValidateService.CanCreateJob(uiConfiguration.Radio.LastJob.JobStatus);

                // the current suite is enterprise RM Suite?
                bool isEnterpriseRM = (RuntimeInfo.PACIdentifier != PACIdentifier.Unspecified);

                if (!canCreateJob && isEnterpriseRM)
                {
                    throw new LegacyCommonException(CommonErrorCode.UnexpectedJobStatusMessageBox);
                }
            }

            // If not synced with radio, check if the configuration is valid to apply to radio.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.Unspecified && uiConfiguration != null && uiConfiguration.HasInvalidSettings)
            {
                throw new LegacyCommonException(CommonErrorCode.UnableSaveConfigurationDueToInvalidSetting);
            }

            int radioCount = this.LocalService.GetRadiosCountUsingConfig((Guid)uiConfiguration.ID);
            if (IsNeedSaveAsNewConfiguration(uiConfiguration, radioCount))
            {
                // save as
                var commonContext = new SaveAsConfigurationContext
                {
                    Configuration = uiConfiguration,
                    IsAutoDeletePreviousConfiguration = true,
                    Radios = LocalService.GetRadiosUsingConfigurationWithWorkingCodeplug((Guid)uiConfiguration.ID, uiConfiguration.Radio.Uuid)
                };

                var summary = ServerAccessor.GetInstance().GetConfigurationSummaryById((Guid)uiConfiguration.ID);
                ConfigEditorUtility.SyncRootSetToConfiguration(uiConfiguration);

                // If the name still matches the stored summary, a default save-as name derived
                // from it is proposed; a name the user already changed is proposed as is.
                if (summary.Name == uiConfiguration.Name)
                {
                    commonContext.NewConfigurationName = global::CommonUtility.NameUtility.GetDefaultSaveAsName(uiConfiguration.Name, true);
                }
                else
                {
                    commonContext.NewConfigurationName = uiConfiguration.Name;
                }

                Interaction.ShowSaveAsConfigurationDialog(commonContext);
                // Cancelling counts as not saved; any other outcome returns true, even when the
                // new configuration isn't valid to apply and the user is sent to the radio view.
                if (commonContext.IsCanclled)
                {
                    return false;
                }

                if (!commonContext.IsConfigurationValidToApply)
                {
                    Interaction.NavigateToRadioView();
                    return true;
                }

                if (!isLeavingConfigurationEditor)
                {
                    //Update the current configuration editor as we now use a new configuration.
                    Interaction.ShowConfigurationEditor(commonContext.Configuration.Radio.ToUiModel(true));
                }
                return true;
            }
            else
            {
                // For an in-place save, newConfigurationID and isConfigurationValidToApply default
                // to the current ID and true. The worker overwrites them only for a configuration
                // loaded by a radio, whose save also applies it and can yield a new configuration.
                using (var resetEvent = new AutoResetEvent(false))
                {
                    newConfigurationID = (Guid)uiConfiguration.ID;
                    isConfigurationValidToApply = true;

                    progressContext = new ProgressContext
                    {
                        Title = Resources.RMC_Action_SaveSet,
                        IsShowProgressBar = false
                    };

                    var bw = new BackgroundWorker();
                    bw.DoWork += (sender, e) =>
                    {
                        using (PerformanceMeasure.StartNewAutomatic(new OperationInfo(OperationType.Active,
                                                                                      "Save Configuration")))
                        {
                            try
                            {
                                // The rate steps through 50, 70 and 90 around the save, marking
                                // the document clean and recording success; the finally block
                                // completes it as in SaveSetOrSetCategory.
                                progressContext.Rate = 50;
                                if (!uiConfiguration.IsLoadedByRadio)
                                {
                                    ConfigEditorService.SaveChange(uiConfiguration);
                                }
                                else
                                {
                                    SaveResultForPerConfiguration result = 
                                        ConfigEditorService.SaveChangeAndApplyConfiguration(uiConfiguration);

                                    newConfigurationID = result.NewConfigurationUuid;
                                    isConfigurationValidToApply = result.IsValidToApply;
                                }

                                progressContext.Rate = 70;
                                // mark the document as "clean" before the switch to radio manager
                                uiConfiguration.BLDocument.SetDocumentClean();

                                progressContext.Rate = 90;
                                this.saveSuccess = true;
                            }
                            finally
                            {
                                if ((null != progressContext) && !progressContext.IsCancelled
                                    && (progressContext.Rate < 100))
                                {
                                    progressContext.Rate = 100;
                                }
                                resetEvent.Set();
                            }
                        }
                    };  /*do work*/

                    bw.RunWorkerCompleted += (sender, e) =>
                    {
                        if (null == e)
                        {
                            return;
                        }
                    
                        HandleSaveRunWorkerArgs(e); //move exception handling in the completed worker
                        bw.Dispose();

                    };  /*run completed worker*/

                    bw.RunWorkerAsync();

                    // Shown while the worker runs; the wait below covers a cancelled dialog, so
                    // the ID and validity flag written by the worker are read only after it
                    // finishes.
                    InteractionFactory.GetInstance().ShowProgressDialog(this.progressContext);

                    if (progressContext.Rate < 100)
                    {
                        resetEvent.WaitOne(); // block the thread here to wait for the background thread exit
                    }

                    // When the configuration was not loaded by a radio, or the save failed,
                    // newConfigurationID stays the configuration's own ID.
                    var commonContext = ModelConverter.ToUiModel(ServerAccessor.GetInstance().GetConfigurationSummaryById(newConfigurationID));

                    // If the result can't be applied, the user is told the saved configuration's
                    // name and sent to the radio view, and the editor isn't reopened.
                    if (!isConfigurationValidToApply)
                    {
                        Interaction.ShowSaveConfigWithoutApplyNotificationDialog(commonContext.Name);
                        Interaction.NavigateToRadioView();
                        return saveSuccess;
                    }

                    // Otherwise the editor is reopened for the radio unless the caller is leaving
                    // the editor.
                    if (!isLeavingConfigurationEditor)
                    {
                        Interaction.ShowConfigurationEditor(uiConfiguration.Radio.ToUiModel(true));
                    }
                }
                return saveSuccess;
            }
        }

        /// <summary>
        /// Check if the configuration is used by more than one radio, or is the configuration of the radio's current codeplug.
        /// </summary>
        /// <param name="uiConfiguration"></param>
        /// <param name="radioCount">the radio count which using the configuration.</param>
        /// <returns></returns>
        private bool IsNeedSaveAsNewConfiguration(Configuration uiConfiguration, int radioCount)
        {
            // For example, one radio using a configuration that differs from its current
            // codeplug's configuration gives false and an in-place save. Two radios, or a match
            // with the current codeplug, gives true.
            return radioCount > 1 || uiConfiguration.ID == uiConfiguration.Radio.CurrentCodeplug.ConfigurationUuid;
        }

        /// <summary>
        /// Does nothing without an error or without a running WPF application. Each dialog is
        /// queued on the application dispatcher with BeginInvoke, and each handled case returns so
        /// only one notification is queued.
        /// </summary>
        private void HandleSaveRunWorkerArgs(RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null && (Application.Current != null))
            {
                Exception ex = e.Error;
                var commonException = ex as CommonException;
                if (null != commonException)
                {
                    // Duplicated configuration name, configuration not found and duplicated
                    // shareable set name each map to a fixed message.
                    if (commonException.ErrorCode == (int)CommonErrorCode.DuplicatedConfigurationName)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Interaction.ShowNotificationDialog(
                                Resources.SERVER_CONFIGURATION_NAME_DUPLICATE,
                                Resources.Validator_MessageBox_Caption);
                        }));
                        return;
                    }
                    else if (commonException.ErrorCode == (int)CommonErrorCode.ConfigurationNotFound)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Interaction.ShowNotificationDialog(
                                Resources.SERVER_CONFIGURATION_NOT_FOUND,
                                Resources.Validator_MessageBox_Caption);
                        }));
                        return;
                    }
                    else if (commonException.ErrorCode == (int) CommonErrorCode.DuplicatedShareableSetName)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Interaction.ShowNotificationDialog(
                                Resources.SERVER_CONFIGURATION_SET_NAME_DUPLICATE,
                                Resources.Validator_MessageBox_Caption);
                        }));
                        return;
                    }
                    else if (commonException.ErrorCode == (int)CommonErrorCode.BadRequest ||
                        commonException.ErrorCode == (int)CommonErrorCode.BLRecordValidateFailed)
                    {
                        // Bad-request and validation failures show the generic failure text plus
                        // the exception message; a blank message falls through to the generic
                        // dialog below.
                        if (!string.IsNullOrWhiteSpace(ex.Message))
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(
                                    ResourceHelper.GetCommonErrorMessageByID(
                                        CommonErrorCode.ConfigureServerFailure.ToString()) + ' ' + ex.Message,
                                    Resources.Validator_MessageBox_Caption);
                            }));
                            return; //exception handling done
                        }
                    }
                    // Any other CommonException shows the generic failure text and, on a new line,
                    // the resource looked up by its ErrorId.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Interaction.ShowNotificationDialog(
                                   ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.ConfigureServerFailure.ToString()) + "\r\n" +
                                   ResourcesWrapper.GetResourceValue(commonException.ErrorId),
                                   Resources.Validator_MessageBox_Caption);
                    }));
                }
                else
                {
                    // Exceptions that aren't a CommonException show the generic failure text
                    // followed by their own message.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Interaction.ShowNotificationDialog(
                                   ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.ConfigureServerFailure.ToString()) + ' ' + e.Error.Message,
                                   Resources.Validator_MessageBox_Caption);
                    }));
                }
            }
        }
    }
}
