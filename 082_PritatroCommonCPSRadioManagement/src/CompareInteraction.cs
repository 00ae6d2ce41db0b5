/*
 * Tells the CompareSummary output pane that a comparison has started or finished. Both methods
 * queue their work on the WPF dispatcher with BeginInvoke and return at once, and do nothing when
 * there is no current Application.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal static class CompareInteraction
    {
        internal static void CompareStarted()
        {
            #region // VS Analysis 108042 : Possible null reference argument

            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(delegate()
                {
                    // Any exception from the notification is swallowed, so a failed pane update
                    // never reaches the comparison.
                    try
                    {
                        var item = new KeyValuePair<DockPanelNames, OutputPaneBackgroundWorkStatus>(DockPanelNames.CompareSummary, OutputPaneBackgroundWorkStatus.COMPARING);
                        InteractionFactory.GetInstance().NotifyOutputPaneBackgroundWork(item);
                    }
                    catch
                    {
                        // ignored
                    }
                }));
            }

            #endregion
        }

        internal static void CompareFinished()
        {
            #region // VS Analysis 108042 : Possible null reference argument

            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(delegate()
                {
                    try
                    {
                        // ResultsCount is read when the queued delegate runs on the UI thread, not
                        // when CompareFinished is called; the count is sent before the
                        // COMPARE_FINISHED status.
                        var summary = CompareResultSummariesContext.GetInstance();
                        var item = new KeyValuePair<DockPanelNames, int>(DockPanelNames.CompareSummary, summary.ResultsCount);
                        InteractionFactory.GetInstance().NotifyOutputPaneItemChanged(item);

                        var backgroundFinishItem = new KeyValuePair<DockPanelNames, OutputPaneBackgroundWorkStatus>(DockPanelNames.CompareSummary, OutputPaneBackgroundWorkStatus.COMPARE_FINISHED);
                        InteractionFactory.GetInstance().NotifyOutputPaneBackgroundWork(backgroundFinishItem);
                    }
                    catch
                    {
                        // ignored
                    }
                }));
            }

            #endregion
        }
    }
}
