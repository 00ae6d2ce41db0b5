/*
 * Adds a user-chosen number of sets to one set category and reports when fewer could be added.
 * CanExecute and ExecuteCmd rely on ConfigEditorService with the AddMultipleSetsContext's original
 * category. ExecuteCmd compares the number actually added with the requested AddSetsNumber and
 * shows a notification on a shortfall. RefreshSetEditorWithPopup notifies the set editor through a
 * worker and a progress dialog for the categories in RefreshSetCategories. The remaining members
 * expose the category's BL document and refresh the category after a rollback.
 */
using Pritatro.Common.CustomException;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class BatchAddSetsCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Exact-match category names whose editor notification goes through the progress-dialog
        /// refresh.
        /// </summary>
        private List<string> RefreshSetCategories = new List<string>() { "DMR3Sites", "SiteAnnouncement" };

        public override bool CanExecute(params object[] paras)
        {
            // A missing context or category disables the command instead of throwing.
            AddMultipleSetsContext context = paras[0] as AddMultipleSetsContext;
            if (context == null || context.OriginalSetCategory == null)
                return false;
            return ConfigEditorService.CanAddMultipleSets(context.OriginalSetCategory, context);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            AddMultipleSetsContext context = (AddMultipleSetsContext)paras[0];
            try
            {
                // The service returns how many sets it actually added, which can be fewer than
                // requested.
                int count = ConfigEditorService.AddMultipleSets(context.OriginalSetCategory, context);
                if (context.OriginalSetCategory != null && RefreshSetCategories.Any(x => x == context.OriginalSetCategory.Name))
                {
                    RefreshSetEditorWithPopup(context);
                }
                else
                {
                    SetEditorUpdateNotifier.OnAddedSet(context.OriginalSetCategory);
                }
                // Example: a request for 10 sets where the service adds 6 gives 6 < 10. The
                // message then names the category's UIName and the count 6.
                if (count < context.AddSetsNumber.Value)
                {
                    string description = string.Format(CultureInfo.CurrentCulture, Resources.RMC_BatchAddSets_MaximumSetsAreReached, context.OriginalSetCategory.UIName, count);
                    if (Application.Current != null)
                    {
                        // BeginInvoke only queues the dialog on the UI dispatcher. The command
                        // returns true without waiting for the user to close it.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Interaction.ShowNotificationDialog(description, Resources.RMC_Title_AddSets);
                        }));
                    }
                    else
                    {
                        // Without a running Application, the dialog is shown directly on the
                        // current thread.
                        Interaction.ShowNotificationDialog(description, Resources.RMC_Title_AddSets);
                    }
                }
                return true;
            }
            catch (CommonException)
            {
                // A CommonException keeps its own code. Everything else is reported as
                // ADDSETS_FAILED.
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.COMMONRES_ERROR_ADDSETS_FAILED, Resources.RMC_Title_AddSet);
            }
        }

        /// <summary>
        /// Notifies the set editor on the UI dispatcher from a BackgroundWorker while a refresh
        /// progress dialog runs. It blocks until the worker finishes, then rethrows any failure the
        /// worker caught.
        /// </summary>
        private void RefreshSetEditorWithPopup(AddMultipleSetsContext context)
        {
            Exception innerException = null;
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            // The worker clears frame.Continue to end the nested dispatcher loop started below.
            DispatcherFrame frame = new DispatcherFrame();
            ProgressContext progressContext = null;

            try
            {
                progressContext = new ProgressContext()
                {
                    Title = RFResourceRepository.PCRRFResources.RMC_Title_RefreshView,
                    Description = RFResourceRepository.PCRRFResources.RMC_Description_RefreshView
                };

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += delegate (object sender, DoWorkEventArgs e)
                {
                    try
                    {
                        // The synchronous Invoke keeps the worker blocked until the UI thread has
                        // run OnAddedSet.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            SetEditorUpdateNotifier.OnAddedSet(context.OriginalSetCategory);
                        });
                        progressContext.Rate = 90;
                    }
                    catch (Exception ex)
                    {
                        innerException = ex;
                    }
                    finally
                    {
                        // Unless cancelled, progress ends at 100 even after an exception, so the
                        // dialog is never left partly full.
                        if (progressContext != null && !progressContext.IsCancelled && progressContext.Rate < 100)
                        {
                            progressContext.Rate = 100;
                        }
                        // Signalling before ending the frame ensures that the WaitOne after
                        // PushFrame finds the event already set.
                        resetEvent.Set();
                        frame.Continue = false;
                    }
                };

                bw.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                {
                    if (e == null)
                    { return; }

                    ((BackgroundWorker)sender).Dispose();
                };
                bw.RunWorkerAsync();
                // The dialog is shown after the worker starts. A fast worker may already have
                // driven Rate to 100.
                InteractionFactory.GetInstance().ShowRefreshProgressDialog(progressContext);

                if (progressContext.Rate < 100)
                {
                    // PushFrame keeps the dispatcher processing messages so the worker's Invoke
                    // can run. Control returns here only once the worker clears frame.Continue.
                    Dispatcher.PushFrame(frame);
                    resetEvent.WaitOne();
                }
            }
            finally
            {
                resetEvent?.Dispose();
            }

            // The worker's exception is raised on the caller. ExecuteCmd then turns it into
            // ADDSETS_FAILED unless it is a CommonException.
            if (innerException != null) { throw innerException; }
        }

        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            // Null unless the category exists and carries a BL document.
            BL.Core.Interface.IBLDocument document = null;
            SetCategory xCategory = null;
            AddMultipleSetsContext context = (AddMultipleSetsContext)paras[0];
            xCategory = context.OriginalSetCategory;
            if (xCategory != null && xCategory.BLDocument != null)
            {
                document = xCategory.BLDocument;
            }
            return document;
        }

        public override void RefreshAferRollBack(params object[] paras)
        {
            SetCategory xCategory = null;
            AddMultipleSetsContext context = (AddMultipleSetsContext)paras[0];
            xCategory = context.OriginalSetCategory;
            if (xCategory != null && xCategory.BLDocument != null)
            {
                // Only a category with a BL document is refreshed, with false as the argument.
                xCategory.Refresh(false);
            }
        }
    }
}
