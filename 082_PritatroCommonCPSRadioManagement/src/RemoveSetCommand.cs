/*
 * Removes a list of sets from a set category, while subclasses supply the three dialogs.
 * CanExecute validates the parameters with CheckParameters and then asks the editor service
 * whether removal is allowed. ExecuteCmd takes the category, the set list and an optional save
 * flag. It confirms with the user, checks access, resolves references to the sets, removes them
 * through the overridable RemoveSets, saves when required and refreshes the set editor. Exceptions
 * other than CommonException are wrapped in a LegacyCommonException with error code 2155.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.Common;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using RFResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Implementation of <see cref="ICommand"/> interface for command of removing sets.
    /// </summary>
    internal abstract class RemoveSetCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Names of categories whose removal refreshes the set editor behind a progress popup
        /// instead of notifying it directly.
        /// </summary>
        List<string> RefreshSetCategories = new List<string>() { "DMR3Sites", "SiteAnnouncement" };

        /// <summary>
        /// Subclasses return true when the user agrees to go on; ShowSetReferenceDialog follows the
        /// same convention.
        /// </summary>
        protected abstract bool ShowRemoveShareableSetConfirmationDialog();

        protected abstract void ShowNotificationDialog();

        protected abstract bool ShowSetReferenceDialog(ObservableCollection<RefRelationSet> allRefRelationSets);

        /// <summary>
        /// To check whether the command can be executed.
        /// </summary>
        /// <param name="paras">The parameters for the command.</param>
        /// <returns><value>True</value> if execution condition is satisfied.</returns>
        public override bool CanExecute(params object[] paras)
        {
            try
            {
                SetCategory setCategory;
                IList<Set> list;
                // A failed parameter check returns false without consulting the editor service.
                bool flag = CheckParameters(paras, out setCategory, out list);
                if (!flag)
                {
                    return flag;
                }
                flag = ConfigEditorService.CanRemoveSet(setCategory, list);
                return flag;
            }
            catch (Exception e)
            {
                // Exceptions are logged and turned into false, so bad parameters disable the
                // command instead of throwing.
                Logger.WriteEventEntry(e, LoggingLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Removes the sets.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        /// <param name="setListToRemove">The set list to remove.</param>
        /// <exception cref="LegacyCommonException">
        /// </exception>
        protected virtual void RemoveSets(SetCategory setCategory, IList<Set> setListToRemove)
        {
            // Subclasses may override this to change how the sets are removed; ExecuteCmd calls it
            // only after references have been handled.
            ConfigEditorService.RemoveSet(setCategory, setListToRemove);
        }

        /// <summary>
        /// To execute the command.
        /// </summary>
        /// <param name="paras">The parameters for the command.</param>
        /// <returns>Execut command result.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            var setCategory = (SetCategory)paras[0];
            var setListToRemove = (IList<Set>)paras[1];

            // Top-level categories that are not shareable need an explicit confirmation, except in
            // reduce-shareable-set mode. Declining returns false before anything changes.
            if ((setCategory.IsTopSet) && (!setCategory.IsShareable) && (!RuntimeInfo.IsReduceShareableSetMode))
            {
                if (!ShowRemoveShareableSetConfirmationDialog())
                {
                    return false;
                }
            }

            //RMCLI-332
            if (setCategory.IsTopSet)
            {
                // For top-level categories, the parent configuration's ID is used as the resource
                // identifier, and modify access is checked before any reference or set is touched.
                var uri = (setCategory.Parent as Configuration).ID.ToString();
                LocalServiceProxy.GetInstance().LocalService.CheckAccessForConfigurationResource(uri, "modify");
            }

            try
            {
                ObservableCollection<RefRelationSet> allRefRelationSets = new ObservableCollection<RefRelationSet>();
                IList<IRefField> shareRefs;
                IList<IRefField> embeddedRefs;
                bool isNotFullReferenceSet;
                var isReferenceReset = false;
                // The service fills allRefRelationSets and the two reference lists. If it asks for
                // a dialog, there are three outcomes. A set that is not fully referenced only
                // shows a notification and aborts. A confirmed reference dialog resets the
                // references. A declined dialog aborts without changes.
                if (ConfigEditorService.NeedShowReferenceConfirmDialog(setCategory, setListToRemove, allRefRelationSets, out shareRefs, out embeddedRefs, out isNotFullReferenceSet))
                {
                    if (isNotFullReferenceSet)
                    {
                        //use notification to tell the user, can't delete shareable set with embeddedVoterMap...
                        ShowNotificationDialog();
                        return false;
                    }
                    else
                    {
                        var result = ShowSetReferenceDialog(allRefRelationSets);

                        if (result)
                        {
                            if (shareRefs != null && shareRefs.Any())
                            {
                                isReferenceReset = true;
                                //to reset the reference of this ref for shareable set and reset others'
                                foreach (var refField in shareRefs)
                                {
                                    // A share reference is reset to the default site only when its
                                    // node is not applicable; an applicable one gets
                                    // ResetReference(false).
                                    var resetToDefaultSite = !((INode)refField).Applicable;
                                    refField.ResetReference(resetToDefaultSite);
                                }
                            }
                            if (embeddedRefs != null && embeddedRefs.Any())
                            {
                                isReferenceReset = true;
                                foreach (var refField in embeddedRefs)
                                {
                                    // Embedded references are always reset to the default site.
                                    refField.ResetReference(true);
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //reset the reference field of the embedded set to default site.
                    if (embeddedRefs != null && embeddedRefs.Any())
                    {
                        // When no dialog is needed, only embedded references are reset here, again
                        // to the default site.
                        isReferenceReset = true;
                        foreach (var refField in embeddedRefs)
                        {
                            refField.ResetReference(true);
                        }
                    }
                }
                var saveSetCategory = false;
                // An optional third parameter forces a save after removal; with only two
                // parameters, whether to save depends on the category alone.
                if (paras.Length > 2)
                {
                    saveSetCategory = (bool)paras[2];
                }
                RemoveSets(setCategory, setListToRemove);
                // isReferenceReset is true only when some reset ran above. After removal, both
                // lists are reset again with the same rules. In the no-dialog path, this means the
                // share references, untouched before, are reset here whenever embedded ones were.
                if (isReferenceReset)
                {
                    if (shareRefs != null && shareRefs.Any())
                    {
                        //to reset the reference of this ref for shareable set and reset others'
                        foreach (var refField in shareRefs)
                        {
                            var resetToDefaultSite = !((INode)refField).Applicable;
                            refField.ResetReference(resetToDefaultSite);
                        }
                    }
                    if (embeddedRefs != null && embeddedRefs.Any())
                    {
                        foreach (var refField in embeddedRefs)
                        {
                            refField.ResetReference(true);
                        }
                    }
                }

                // The category is saved when the caller asked for it, or when it is top-level and
                // its document is not new. It is never saved in reduce-shareable-set mode, and a
                // failed save throws error 2155.
                if (saveSetCategory || (setCategory.IsTopSet && !ConfigEditorUtility.IsWorkingOnNewDocument(setCategory)))
                {
                    if (!RuntimeInfo.IsReduceShareableSetMode) // only save set in non Modification mode.
                    {
                        if (!ConfigEditorService.SaveChange(setCategory))
                        {
                            throw new LegacyCommonException(
                                Pritatro.Common.LegacyCustomException.CommonErrorCode.RMC_CommonError_Code_2155,
                                Resources.RMC_Title_DeleteSets + ": The data is not configuration, setcategory or set.");
                        }
                    }
                }

                // Refresh SetEditor
                if (RefreshSetCategories.Any(x => x == setCategory?.Name))
                {
                    // Categories in RefreshSetCategories are refreshed through the progress popup;
                    // all others notify the editor directly.
                    RefreshSetEditorWithPopup(setCategory);
                }
                else
                {
                    SetEditorUpdateNotifier.OnRemovedSet(setCategory);
                }
            }
            catch (CommonException)
            {
                // CommonException propagates as is. Any other exception, including one rethrown
                // from RefreshSetEditorWithPopup, is wrapped with error code 2155 and kept as the
                // inner exception.
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.RMC_CommonError_Code_2155, Resources.RMC_Title_DeleteSets, ex);
            }
            return true;
        }

        /// <summary>
        /// Runs the editor refresh while a progress dialog is shown. The worker thread marshals
        /// OnRemovedSet back onto the UI dispatcher with a blocking Invoke and sets the rate to 90.
        /// In its finally block it raises the rate to 100 unless cancelled, signals the event and
        /// ends the dispatcher frame.
        /// </summary>
        private void RefreshSetEditorWithPopup(SetCategory setCategory)
        {
            Exception innerException = null;
            using (var resetEvent = new AutoResetEvent(false))
            {
                DispatcherFrame frame = new DispatcherFrame();
                ProgressContext progressContext = null;
                try
                {
                    progressContext = new ProgressContext()
                    {
                        Title = PCRRFResources.RMC_Title_RefreshView,
                        Description = PCRRFResources.RMC_Description_RefreshView
                    };
                    var bw = new BackgroundWorker();
                    bw.DoWork += (sender, e) =>
                        {
                            try
                            {
                                // Invoke blocks the worker until the UI thread has run the
                                // notification, so the UI thread must keep pumping messages for
                                // the worker to finish.
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    SetEditorUpdateNotifier.OnRemovedSet(setCategory);
                                });
                                progressContext.Rate = 90;
                            }
                            catch (Exception ex)
                            {
                                // The exception is stored instead of thrown, because it would
                                // otherwise stay on the worker thread; it is rethrown on the
                                // calling thread at the end.
                                innerException = ex;
                            }
                            finally
                            {
                                if (progressContext != null && !progressContext.IsCancelled && progressContext.Rate < 100)
                                {
                                    progressContext.Rate = 100;
                                }
                                resetEvent.Set();
                                frame.Continue = false;
                            }
                        };

                    bw.RunWorkerCompleted += (sender, e) =>
                    {
                        if (e == null)
                        {
                            return;
                        }

                        bw.Dispose();
                    };
                    bw.RunWorkerAsync();

                    InteractionFactory.GetInstance().ShowRefreshProgressDialog(progressContext);

                    // If the dialog returns before the rate reaches 100, PushFrame keeps the UI
                    // thread processing messages until the worker sets Continue to false. That
                    // lets the pending Invoke run, and WaitOne then waits for the signal from the
                    // worker's finally block.
                    if (progressContext.Rate < 100)
                    {
                        Dispatcher.PushFrame(frame);
                        resetEvent.WaitOne();
                    }
                }
                finally
                {
                    resetEvent?.Dispose();
                }
            }

            if (innerException != null)
            {
                throw innerException;
            }
        }

        /// <summary>
        /// Returns true only when there are at least two parameters, the first is a SetCategory and
        /// the copied list is non-empty. Every non-null set must also have a SetType equal to the
        /// category name and that category as its parent. Null entries are skipped. For a category
        /// named A, sets of type A under it pass, while a single set of type B makes the result
        /// false.
        /// </summary>
        protected static bool CheckParameters(object[] paras, out SetCategory setCategory, out IList<Set> setList)
        {
            if (paras == null || paras.Length < 2)
            {
                setCategory = null;
                setList = null;
                return false;
            }

            setCategory = paras[0] as SetCategory;
            setList = (paras[1] as IList<Set>).ToList(); // make a copy of the list because it can be changed later
            var isSameType = true;
            foreach (var set in setList)
            {
                if (set != null)
                {
                    if (setCategory.Name != set.SetType || set.Parent != setCategory)
                    {
                        isSameType = false;
                        break;
                    }
                }
            }

            return setCategory != null && setList.Any() && isSameType;

        }

        /// <summary>
        /// Gets the action BLDocument.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns></returns>
        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            BL.Core.Interface.IBLDocument blDocument = null;

            SetCategory setCategory = (SetCategory)paras[0];

            // Returns the category's BLDocument, or null when the category or its document is
            // missing.
            if (setCategory != null && setCategory.BLDocument != null)
            {
                blDocument = setCategory.BLDocument;
            }
            return blDocument;
        }

        /// <summary>
        /// Refreshes the afer roll back.
        /// </summary>
        /// <param name="paras">The paras.</param>
        public override void RefreshAferRollBack(params object[] paras)
        {
            SetCategory setCategory = (SetCategory)paras[0];

            if (setCategory != null && setCategory.BLDocument != null)
            {
                // After a rollback the category is refreshed with false passed to Refresh, but
                // only when it has a BLDocument.
                setCategory.Refresh(false);
            }
        }
    }
}
