/*
 * Adds a single set to the set category held in an AddSetsContext, then tells the set editor about
 * it. CanExecute and ExecuteCmd both defer to ConfigEditorService and pass the context's original
 * category. After a successful add, categories listed in RefreshSetCategories are redrawn on a
 * worker thread behind a progress dialog. Every other category is notified directly.
 * GetActionBLDocument and RefreshAferRollBack find the category's BL document and redraw the
 * category after a rollback.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class AddOneSetCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Names are compared exactly, with case, against OriginalSetCategory.Name. A match routes
        /// the editor notification through RefreshSetEditorWithPopup instead of calling it
        /// directly.
        /// </summary>
        private List<string> RefreshSetCategories = new List<string>() { "DMR3Sites", "SiteAnnouncement" };

        /// <summary>
        /// Verify AddOneSet button is enabled in SetEditor
        /// paras[0]= context;  paras[1]=count
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }

            // paras[0] is cast directly, so any other type throws InvalidCastException. paras[1],
            // if present, must be a boxed int.
            AddSetsContext context = (AddSetsContext)paras[0];
            int count = 1;
            if (paras.Length > 1)
            {
                count = (int)paras[1];
            }
            System.Console.WriteLine(FormattableString.Invariant($"{nameof(count)}: <{count}>"));
            return ConfigEditorService.CanAddOneSet(context.OriginalSetCategory, context);
        }

        /// <summary>
        /// Perform AddOneSet command operation
        /// paras[0]= context;  paras[1]=count
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }

            AddSetsContext context = (AddSetsContext)paras[0];

            try
            {
                // The set is added before the editor is notified. If the service throws, no
                // notification is sent.
                ConfigEditorService.AddOneSet(context.OriginalSetCategory, context);
                // A null category skips the list check and takes the direct notification path with
                // a null argument.
                if (context.OriginalSetCategory != null && RefreshSetCategories.Any(x => x == context.OriginalSetCategory.Name))
                {
                    RefreshSetEditorWithPopup(context);
                }
                else
                {
                    SetEditorUpdateNotifier.OnAddedSet(context.OriginalSetCategory);
                }
            }
            catch (CommonException)
            {
                // A CommonException is rethrown unchanged, so its own error code reaches the
                // caller.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including one rethrown from the refresh worker, becomes an
                // ADDSET_FAILED error and keeps the original exception as its inner exception.
                throw new LegacyCommonException(CommonErrorCode.COMMONRES_ERROR_ADDSET_FAILED, Resources.RMC_Title_AddSet, ex);
            }
            return true;
        }

        /// <summary>
        /// Runs OnAddedSet on the UI dispatcher while a refresh progress dialog is shown. It blocks
        /// the calling thread until the worker finishes, then rethrows any exception the worker
        /// caught.
        /// </summary>
        private void RefreshSetEditorWithPopup(AddSetsContext context)
        {
            Exception innerException = null;
            // The worker signals resetEvent and clears frame.Continue when it finishes. The
            // calling thread uses both to know when to stop waiting.
            AutoResetEvent resetEvent = new AutoResetEvent(false);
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
                        // Invoke is synchronous, so the worker stays blocked until the UI thread
                        // has finished OnAddedSet.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            SetEditorUpdateNotifier.OnAddedSet(context.OriginalSetCategory);
                        });
                        // Progress goes to 90 after the notification. The finally block then moves
                        // it to 100.
                        progressContext.Rate = 90;
                    }
                    catch (Exception ex)
                    {
                        innerException = ex;
                    }
                    finally
                    {
                        // The finally block runs after success or failure alike. Unless the user
                        // cancelled, the dialog always ends at 100, so a failed notification still
                        // completes the progress bar.
                        if (progressContext != null && !progressContext.IsCancelled && progressContext.Rate < 100)
                        {
                            progressContext.Rate = 100;
                        }
                        // Set comes before Continue is cleared. By the time the nested frame
                        // exits, the event is already signalled, so the following WaitOne returns
                        // at once.
                        resetEvent.Set();
                        frame.Continue = false;
                    }
                };

                // The worker disposes itself once it has completed.
                bw.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                {
                    if (e == null)
                    { return; }

                    ((BackgroundWorker)sender).Dispose();
                };
                bw.RunWorkerAsync();
                // The dialog is shown only after the worker has started, so the worker may already
                // be done when this returns.
                InteractionFactory.GetInstance().ShowRefreshProgressDialog(progressContext);

                // Rate is already 100 when the worker finished during the dialog, and the wait is
                // skipped. Otherwise PushFrame keeps the dispatcher pumping, which lets the
                // worker's Invoke run. Blocking here on WaitOne alone would hold the UI thread
                // that the Invoke needs.
                if (progressContext.Rate < 100)
                {
                    Dispatcher.PushFrame(frame);
                    resetEvent.WaitOne();
                }
            }
            finally
            {
                // The event is disposed only after the wait above, so the worker's Set has already
                // happened by then.
                resetEvent?.Dispose();
            }

            // An exception caught on the worker thread is raised on the calling thread. ExecuteCmd
            // then wraps it unless it is a CommonException.
            if (innerException != null) { throw innerException; }
        }

        /// <summary>
        /// Implements the interface to get the action document during the execute.
        /// This command may be invoked when performing RollBack/Redo
        /// paras[0]=context
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override IBLDocument GetActionBLDocument(params object[] paras)
        {
            // Returns null when the context has no category or the category has no BL document.
            // Otherwise it returns the category's own document.
            IBLDocument document = null;
            SetCategory xCategory = null;
            AddSetsContext context = (AddSetsContext)paras[0];
            xCategory = context.OriginalSetCategory;
            if (xCategory != null && xCategory.BLDocument != null)
            {
                document = xCategory.BLDocument;
            }
            return document;
        }
        /// <summary>
        ///  Implements the interface to refresh the view after the document rolls back. 
        ///  This method will be called by the UndoRedo framework after document rolls back.
        ///  paras[0]=context
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override void RefreshAferRollBack(params object[] paras)
        {
            SetCategory xCategory = null;
            AddSetsContext context = (AddSetsContext)paras[0];
            xCategory = context.OriginalSetCategory;
            if (xCategory != null && xCategory.BLDocument != null)
            {
                // Redraws only when the category still has a BL document. A category without one
                // is left as it is.
                xCategory.Refresh(false);
            }
        }
    }
}
