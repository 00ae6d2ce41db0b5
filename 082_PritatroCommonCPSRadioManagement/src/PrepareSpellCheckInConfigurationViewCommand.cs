/*
 * Starts a spell check for a configuration that was loaded from a radio. ExecuteCmd refuses while
 * the active set or its category has unsaved edits. It then clones the configuration's BL document
 * on a BackgroundWorker while a progress dialog is shown on the calling thread. An AutoResetEvent
 * ties the two together: if the dialog closes before the clone finishes, the run is marked
 * cancelled and the command waits for the worker before checking the outcome. The spell check then
 * runs on the clone through SpellCheckReportor.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using RMCBLL;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using BL.Core.Interface;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using Pritatro.CommonCPS.Common.CommonUtility;

    internal class PrepareSpellCheckInConfigurationViewCommand : CommandBase
    {
        /// <summary>
        /// The worker sets Rate and the calling thread reads it and sets IsCancelled; a new
        /// instance is created on each execution.
        /// </summary>
        private ProgressContext progressContext;

        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1 || !(paras[0] is Configuration))
            {
                return false;
            }

            Configuration config = paras[0] as Configuration;
            if (config == null)
            {
                return false;
            }

            // Only configurations loaded from a radio can be checked, and a root category with no
            // sets also disables the command.
            if (!config.IsLoadedByRadio)
            {
                return false;
            }

            var root = ConfigEditorUtility.GetRootSetCategory(config);
            if (root.Children.Count == 0)
            {
                return false;
            }

            // The radio is found through the first set under the root category, where the
            // feature-sets field holds the RadioBase as its Data. A mismatched radio disables the
            // command.
            var probeRadio = (root.Children[0] as Set).Fields.Where(rc => rc.Name == ConfigEditorConst.SetFeatureSets).Select(rc => rc as DataField).FirstOrDefault().Data as RadioBase;
            if (probeRadio.MismatchFlags)
            {
                return false;
            }

            // A check that is running or still cancelling disables the command, so checks never
            // overlap.
            if (SpellCheckReportor.GetInstance().IsRunning || SpellCheckReportor.GetInstance().IsCancelling)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            Configuration config = paras[0] as Configuration;
            string errorMessage = Resources.RMC_SpellCheck_Error_SaveSetBeforeRunning;

            // CPS2 mode uses its own wording for the save-first message.
            if (RuntimeInfo.OperationMode == OperationMode.CPS2)
            {
                errorMessage = Resources.CPS2_SpellCheck_Error_SaveSetBeforeRunning;
            }

            if (config.ActiveSetCategory != null)
            {
                // Unsaved edits in the active set, or else in the category itself, stop the
                // command with the save-first message.
                if (config.ActiveSetCategory.ActiveSet != null && config.ActiveSetCategory.ActiveSet.IsDirty)
                {
                    Interaction.ShowNotificationDialog(errorMessage, Resources.Validator_MessageBox_Caption);
                    return false;
                }
                else if (config.ActiveSetCategory.IsDirty)
                {
                    Interaction.ShowNotificationDialog(errorMessage, Resources.Validator_MessageBox_Caption);
                    return false;
                }
            }

            IBLDocument cloneDoc = null;

            using (AutoResetEvent resetEvent = new AutoResetEvent(false))
            {
                // The context is created before the worker starts, so the worker and the dialog
                // share this one instance.
                this.progressContext = new ProgressContext
                {
                    Title = Resources.RMC_Action_SpellCheck,
                    IsShowProgressBar = false // Default to false, let user set is if needed
                };

                // Start a new thread to handle it
                var bw = new BackgroundWorker();

                bw.DoWork += (sender, e) =>
                {
                    try
                    {
                        // Show a progress bar, close the window only when the action has been stopped
                        this.progressContext.Rate = 50;

                        // Clone BLDocument. The spell check task will run on cloned document
                        cloneDoc = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).CloneBLDocument(config.BLDocument);
                    }
                    finally
                    {
                        // After do work
                        if (this.progressContext != null)
                        {
                            // Setting Rate to 100 in finally marks the work as ended even when the
                            // clone throws, in which case cloneDoc stays null. A run that is
                            // already marked cancelled is left below 100.
                            if (!this.progressContext.IsCancelled && this.progressContext.Rate < 100)
                            {
                                this.progressContext.Rate = 100;
                            }
                        }

                        // The event is released after either outcome, so the thread waiting after
                        // the dialog closes is let go in both cases.
                        resetEvent.Set();
                    }
                };

                bw.RunWorkerCompleted += (sender, e) =>
                {
                    if (e == null)
                    {
                        return;
                    }

                    // Errors thrown in DoWork arrive here through e.Error. A CommonException is
                    // shown with the message looked up by its ErrorId; any other exception is
                    // shown with its own text, and both messages go through the dispatcher.
                    if (e.Error != null && Application.Current != null)
                    {
                        Exception error = e.Error;

                        var commonException = error as CommonException;
                        if (commonException != null)
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(
                                    Resources.RMC_SpellCheck_Error + "\r\n" + ResourcesWrapper.GetResourceValue(commonException.ErrorId, null),
                                    Resources.Validator_MessageBox_Caption);
                            }));
                        }
                        else
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(
                                    Resources.RMC_SpellCheck_Error + " " + e.Error.Message,
                                    Resources.Validator_MessageBox_Caption);
                            }));
                        }
                    }

                    // The worker disposes itself once completion has been handled.
                    bw.Dispose();
                };

                bw.RunWorkerAsync();

                // The code below reads Rate once this call returns, to tell whether the clone
                // finished before the dialog closed.
                InteractionFactory.GetInstance().ShowProgressDialog(this.progressContext);

                // Need to wait until the thread return
                if (this.progressContext.Rate < 100)
                {
                    // The dialog closed before the clone finished: the user cancelled it.
                    this.progressContext.IsCancelled = true;
                    // An AutoResetEvent stays signalled if the worker set it first. In that case
                    // this wait returns at once; otherwise it blocks until the worker's finally
                    // block runs.
                    resetEvent.WaitOne();
                }
            }

            // A failed clone leaves cloneDoc null, and a cancelled one is marked above; either
            // way the check does not start.
            if (cloneDoc == null || this.progressContext.IsCancelled)
            {
                return false;
            }

            // Prepare and execute spell check task
            if (!SpellCheckReportor.GetInstance().BatchSpellCheck(config, cloneDoc))
            {
                // If the check does not start and a summaries context exists, the
                // another-task-running notice is shown and false is returned. If no such context
                // exists, the command throws.
                if (SpellCheckSummariesContext.GetInstance() != null)
                {
                    Interaction.ShowNotificationDialog(
                       Resources.RMC_SpellCheck_AnotherTaskIsRunning,
                       Resources.Validator_MessageBox_Caption);
                    return false;
                }
                else
                {
                    throw new LegacyCommonException();
                }
            }

            return true;
        }
    }
}
