/*
 * Adds one set of a type chosen from several, carried in an AddSetWithWeakTypeContext, and reports
 * success back through the context's isHandled flag. ExecuteCmd adds the set through
 * ConfigEditorService, then notifies the set editor. For categories listed in
 * RefreshSetCategories, the notification runs on a worker behind a progress dialog, while the
 * caller pumps the dispatcher until the worker signals. The BL document lookup and the
 * post-rollback refresh read only the context's original category.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using System;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using BL.Core.Interface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{

    class AddOneSetWithWeakTypeCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Matched exactly against the category name. The listed categories are refreshed through
        /// the progress dialog.
        /// </summary>
        private List<string> RefreshSetCategories = new List<string>() { "DMR3Sites", "SiteAnnouncement" };

        /// <summary>
        /// paras[0]=context
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override bool CanExecute(params object[] paras)
        {
            AddSetWithWeakTypeContext context = (AddSetWithWeakTypeContext)paras[0];
            // All four must hold: a positive count, a category, a non-empty set key and a selected
            // type. If any fails, for example SetCount 0, the command stays disabled. This check
            // does not consult ConfigEditorService.
            if (context.SetCount > 0 && context.OriginalSetCategory != null && !string.IsNullOrEmpty(context.SetKey) && !string.IsNullOrEmpty(context.SelectedSetType))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// paras[0]= context
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            AddSetWithWeakTypeContext context = (AddSetWithWeakTypeContext)paras[0];

            try
            {
                // Add first, then notify. A failure in the add skips both the notification and the
                // isHandled flag.
                ConfigEditorService.AddOneSet(context.OriginalSetCategory, context);
                if (context.OriginalSetCategory != null && RefreshSetCategories.Any(x => x == context.OriginalSetCategory.Name))
                {
                    RefreshSetEditorWithPopup(context);
                }
                else
                {
                    SetEditorUpdateNotifier.OnAddedSet(context.OriginalSetCategory);
                }
                // Set only after the add and notification succeed. PreAddOneSetCommand returns
                // this flag as its own result, so any exception leaves it false.
                context.isHandled = true;
            }
            catch (CommonException)
            {
                // A CommonException passes through unchanged.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure becomes an ADDSET_FAILED error and keeps the original as its
                // inner exception.
                throw new LegacyCommonException(CommonErrorCode.COMMONRES_ERROR_ADDSET_FAILED, Resources.RMC_Title_AddSet, ex);
            }
            return true;
        }

        /// <summary>
        /// Runs OnAddedSet on the UI dispatcher behind a refresh progress dialog. It waits by
        /// polling the event and draining the dispatcher instead of using a nested frame.
        /// </summary>
        private void RefreshSetEditorWithPopup(AddSetWithWeakTypeContext context)
        {
            Exception innerException = null;
            AutoResetEvent resetEvent = new AutoResetEvent(false);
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
                        Application app = Application.Current;

                        // Without a current Application, the notification is skipped entirely.
                        // Progress still advances, and the wait still ends.
                        if (app != null)
                        {
                            app.Dispatcher.Invoke(() =>
                            {
                                SetEditorUpdateNotifier.OnAddedSet(context.OriginalSetCategory);
                            });
                        }
                        // Progress goes to 90 here and to 100 in finally, unless the user
                        // cancelled.
                        progressContext.Rate = 90;
                    }
                    catch (Exception ex)
                    {
                        innerException = ex;
                    }
                    finally
                    {
                        if (progressContext != null && !progressContext.IsCancelled && progressContext.Rate < 100)
                        {
                            progressContext.Rate = 100;
                        }
                        // Signalled on every path, including failure, so the polling loop below
                        // always terminates.
                        resetEvent.Set();
                    }
                };

                bw.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                {
                    if (e == null)
                    { return; }

                    ((BackgroundWorker)sender).Dispose();
                };
                bw.RunWorkerAsync();
                // The dialog is shown after the worker starts. If the worker completes first, Rate
                // is already 100 and no wait happens.
                InteractionFactory.GetInstance().ShowRefreshProgressDialog(progressContext);

                if (progressContext.Rate < 100)
                {
                    // Waits in 50 ms slices. Between slices, an empty Background-priority Invoke
                    // lets the dispatcher first run queued higher-priority work, such as the
                    // worker's Invoke of OnAddedSet. Without this, a UI-thread caller would block
                    // the very call it is waiting for.
                    while (!resetEvent.WaitOne(50))
                    {
                        Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                    }
                }
            }
            finally
            {
                // Disposed only after the wait loop has seen the signal.
                resetEvent?.Dispose();
            }

            // A failure captured on the worker is rethrown on the calling thread. ExecuteCmd then
            // wraps it unless it is a CommonException.
            if (innerException != null) { throw innerException; }
        }

        /// <summary>
        /// Get the action BL document
        /// paras[0]=context
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override IBLDocument GetActionBLDocument(params object[] paras)
        {
            // Null unless the context's category exists and has a BL document.
            IBLDocument document = null;
            SetCategory xCategory = null;
            AddSetWithWeakTypeContext context = (AddSetWithWeakTypeContext)paras[0];
            xCategory = context.OriginalSetCategory;
            if (xCategory != null && xCategory.BLDocument != null)
            {
                document = xCategory.BLDocument;
            }
            return document;
        }

        /// <summary>
        /// Refresh the UI after roll back
        /// paras[0]=context
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override void RefreshAferRollBack(params object[] paras)
        {
            SetCategory xCategory = null;
            AddSetWithWeakTypeContext context = (AddSetWithWeakTypeContext)paras[0];
            xCategory = context.OriginalSetCategory;
            if (xCategory != null && xCategory.BLDocument != null)
            {
                // Refreshed with false only when a BL document is attached.
                xCategory.Refresh(false);
            }
        }
    }
}
