using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RFResourceRepository;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using RMCBLL;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using System.Windows;
using System.Windows.Threading;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Manages DMR3 site sets. Removing a site also deletes the records that refer to it through
    /// AS_ANN_SITE. Adding any number of sites runs on a BackgroundWorker behind a progress dialog.
    /// The UI thread waits on an event while it keeps pumping the dispatcher. The single-add path
    /// creates records directly. Both add paths give a new RF site one channel when its
    /// DMR3Channels set is empty.
    /// </summary>
    internal class SetCategoryDMR3Sites : SetCategoryWeakTypeNormal
    {
        /// <summary>
        /// Created fresh on each AddMultipleSets call and shared by the worker, which advances
        /// Rate, and the dialog, which shows it.
        /// </summary>
        private ProgressContext progressContext;

        public SetCategoryDMR3Sites(IRecSet recSet)
            : base(recSet)
        {
        }

        /// <summary>
        /// Referring AS_ANN_SITE records are deleted before the base removal, while the site
        /// records are still present to list their references; other reference kinds are left to
        /// the base class.
        /// </summary>
        public override void RemoveSet(IList<Set> setList)
        {
            foreach (Set rc in setList)
            {
                IList<IRefField> refFields = rc.BLRecord.ListAllReferFields();
                foreach (IRefField field in refFields)
                {
                    if (field.Name == "AS_ANN_SITE")
                    {
                        (field.Parent.RecSet).DelRecord(field.Parent as IRecord);
                    }
                }
            }
            base.RemoveSet(setList);
        }
        
        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            int numAdded = 0;
            // The event connects the worker's finally block to the waiting loop below; it is
            // disposed only after that wait ends.
            using (AutoResetEvent resetEvent = new AutoResetEvent(false))
            {
                this.progressContext = new ProgressContext();
                this.progressContext.Title = PCRRFResources.RMC_Title_AddingSites;
                this.progressContext.IsShowProgressBar = false;
                this.progressContext.PercentVisible = true;

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (sender, e) =>
                {
                    using (Pritatro.Common.LogUtility.PerformanceMeasurement.PerformanceMeasure
                    .StartNewAutomatic(new OperationInfo(global::Pritatro.Common.LogUtility.PerformanceMeasurement.OperationType.AddSite, "Add Sites")))
                    {
                        try
                        {
                            // A missing count or a count below 1 adds nothing, and numAdded stays
                            // 0.
                            if (context.AddSetsNumber.HasValue)
                            {
                                if (context.AddSetsNumber.Value >= 1)
                                {
                                    numAdded = 0;
                                    while (numAdded < context.AddSetsNumber.Value)
                                    {
                                        try
                                        {
                                            this.RecSet.Document.SetModifyFlag();
                                            IRecord rc = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecordWithInputData(this.RecSet, new List<KeyValuePair<string, object>> {
                                    new KeyValuePair<string, object>(context.SetKey, context.DisplayNameToKeyMapList[context.SelectedSetType])});

                                            // Only RF-site records get a default channel, and only
                                            // when their DMR3Channels set is still empty.
                                            if (context.DisplayNameToKeyMapList[context.SelectedSetType] == TALVINOR.RadioFeatures.Consts.SLIST_TYPE_Lov.RFSITE.Key)
                                            {
                                                IRecSet channels = rc.GetRecSetFromSelf("DMR3Channels");
                                                if (!channels.Any())
                                                {
                                                    RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(channels);
                                                    this.InitAddedSetName(channels, 1);
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // A failed add stops the loop, so numAdded counts only
                                            // the records added before the failure.
                                            break;
                                        }
                                        // With an integer count this is integer division: for 3
                                        // sites each step adds 33, giving 99, and the finally
                                        // block raises it to 100.
                                        this.progressContext.Rate += (100 / context.AddSetsNumber.Value);
                                        numAdded++;
                                    }

                                    // Naming runs once for all numAdded new records, after the
                                    // loop ends.
                                    this.InitAddedSetName(this.RecSet, numAdded);
                                    // Refresh and selection touch UI-bound state, so they are
                                    // marshalled to the UI thread; the last set becomes active,
                                    // which is normally the newest site.
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        this.Refresh();
                                        this.ActiveSet = this.Sets.Last();
                                    }));
                                }
                            }
                        }
                        finally
                        {
                            // Completing the bar is skipped when the user cancelled, so a
                            // cancelled dialog is not shown as finished.
                            if (this.progressContext != null && !this.progressContext.IsCancelled && this.progressContext.Rate < 100)
                            {
                                this.progressContext.Rate = 100;
                            }

                            // Set in finally, so the waiting loop ends even when an exception
                            // escapes the try.
                            resetEvent.Set();
                        }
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

                // The worker is already running when the dialog opens.
                InteractionFactory.GetInstance().ShowProgressDialog(this.progressContext);
                // The worker's Invoke of Refresh needs the UI thread. Waiting in 50 ms slices and
                // pumping Background-priority dispatcher work in between lets that Invoke run, so
                // the wait does not block the worker. numAdded is final when the loop exits,
                // because the event is set after the worker's loop.
                while (!resetEvent.WaitOne(50))
                {
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                }
            }

            return numAdded;
        }

        /// <summary>
        /// Serves as the single-add path, run synchronously. The context must be an
        /// AddSetWithWeakTypeContext, because it is used without a null check.
        /// </summary>
        protected override void AddRecords(AddSetsContext context)
        {
            AddSetWithWeakTypeContext contextWithType = context as AddSetWithWeakTypeContext;

            if (contextWithType.SetCount > 0)
            {
                // These debug entries record the set key, the selected type and every
                // display-name-to-key pair whenever at least one set is requested.
                LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:AddSet", FormattableString.Invariant($"SetKey '{contextWithType.SetKey}' missed in contextWithType.DisplayNameToKeyMapList."));
                LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:AddSet", FormattableString.Invariant($"SelectedSetType '{contextWithType.SelectedSetType}' missed in contextWithType.DisplayNameToKeyMapList."));
                foreach (var key in contextWithType.DisplayNameToKeyMapList.Keys)
                {
                    LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:AddSet", FormattableString.Invariant($"key '{key}' value '{contextWithType.DisplayNameToKeyMapList[key]}' in contextWithType.DisplayNameToKeyMapList."));
                }
            }

            // Each record takes the key mapped from the selected display name as its SetKey value;
            // a selected type missing from the map makes the indexer throw.
            for (int i = 0; i < contextWithType.SetCount; i++)
            {
                this.RecSet.Document.SetModifyFlag();
                IRecord rc = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecordWithInputData(this.RecSet, new List<KeyValuePair<string, object>> {
                                    new KeyValuePair<string, object>(contextWithType.SetKey, contextWithType.DisplayNameToKeyMapList[contextWithType.SelectedSetType])});

                if (contextWithType.DisplayNameToKeyMapList[contextWithType.SelectedSetType] == TALVINOR.RadioFeatures.Consts.SLIST_TYPE_Lov.RFSITE.Key)
                {
                    IRecSet channels = rc.GetRecSetFromSelf("DMR3Channels");
                    if (!channels.Any())
                    {
                        RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(channels);
                        this.InitAddedSetName(channels, 1);
                    }
                }
            }
        }

    }
}
