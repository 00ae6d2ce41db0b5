/*
 * Starts a background RF field search for an RFSearchSummariesContext and keeps a keyword history
 * ordered most recent first. ExecuteCmd validates the context and updates and saves the history.
 * It then hands the search to RFSearchReportor on a BackgroundWorker while a waiting indicator is
 * shown. A static flag shared by all instances blocks a second search until the worker finishes.
 * Errors are reported through a notification posted to the UI dispatcher.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SearchRfCommand : CommandBase
    {
        /// <summary>
        /// Set before the worker starts and cleared both in DoWork's finally block and on
        /// completion; while it is true, ExecuteCmd returns false at once.
        /// </summary>
        static bool isSearching = false;

        /// <summary>
        /// To execute the command.
        /// </summary>
        /// <param name="paras">The parameters for the command.</param>
        /// <returns>Execut command result.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (isSearching)
            {
                return false;
            }

            if (paras == null || paras.Length != 1 || paras[0] == null)
            {
                return false;
            }

            if (!(paras[0] is RFSearchSummariesContext))
            {
                return false;
            }

            var context = paras[0] as RFSearchSummariesContext;
            var target = context.TargetNode;
            if (target == null)
            {
                return false;
            }

            // A Set target must be in teleport mode; targets of other node types are not checked
            // further.
            if (target is Set set)
            {
                if (!set.TelePortMode)
                {
                    return false;
                }
            }

            // Keywords that are empty or only whitespace show a notification and abort. Any other
            // keyword is stored untrimmed.
            if (string.IsNullOrEmpty(context.SearchKeywords) || string.IsNullOrEmpty(context.SearchKeywords.Trim()))
            {
                Interaction.ShowNotificationDialog(Resources.RMC_RFSearch_KeywordIsEmpty, Resources.Validator_MessageBox_Caption);
                return false;
            }

            // A new keyword goes to the front, and if that makes 11 entries, the oldest one at the
            // end is dropped. A known keyword at index 3 is moved to index 0 and the history is
            // saved. A keyword already at index 0 leaves the history unsaved.
            if (!context.HistorySearchKeyWord.Contains(context.SearchKeywords))
            {
                context.HistorySearchKeyWord.Insert(0, context.SearchKeywords);
                // Keep history size is 10
                if (context.HistorySearchKeyWord.Count > 10)
                {
                    context.HistorySearchKeyWord.RemoveAt(context.HistorySearchKeyWord.Count - 1);
                }
                SaveSearchHistory(context);
            }
            else
            {
                var index = context.HistorySearchKeyWord.IndexOf(context.SearchKeywords);
                if (index != 0)
                {
                    context.HistorySearchKeyWord.Move(index, 0);
                    SaveSearchHistory(context);
                }
            }

            // The flag and the indicator are set on the calling thread before the worker starts,
            // so a repeated call sees the search as already running.
            isSearching = true;
            Interaction.ShowWaitingIndicator();

            var bw = new BackgroundWorker();
            bw.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                try
                {
                    RFSearchReportor.GetInstance().BatchSearchField(context);
                }
                catch (CommonException commonEx)
                {
                    // Errors are logged and the indicator is hidden from the worker thread. The
                    // notification is posted to the UI dispatcher with BeginInvoke;
                    // CommonException messages are looked up by ErrorId, while other exceptions
                    // use their Message.
                    Interaction.HideWaitingIndicator();
                    Logger.Error(commonEx, Resources.RMC_RFSearch_Error);

                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        Interaction.ShowNotificationDialog(Resources.RMC_RFSearch_Error + " " + ResourcesWrapper.GetResourceValue(commonEx.ErrorId), Resources.Validator_MessageBox_Caption);
                    }));
                }
                catch (Exception ex)
                {
                    Interaction.HideWaitingIndicator();
                    Logger.Error(ex, Resources.RMC_RFSearch_Error);

                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                    Interaction.ShowNotificationDialog(Resources.RMC_RFSearch_Error + " " + ex.Message, Resources.Validator_MessageBox_Caption);
                    }));
                }
                finally
                {
                    isSearching = false;
                }
            };
            bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
            {
                // Completion hides the indicator again, disposes the worker and clears the flag.
                Interaction.HideWaitingIndicator();
                bw.Dispose();
                isSearching = false;
            };
            bw.RunWorkerAsync();

            // True means the search was started, not that it finished.
            return true;
        }

        /// <summary>
        /// Copies the history into a StringCollection, stores it in the user settings and saves
        /// them.
        /// </summary>
        private void SaveSearchHistory(RFSearchSummariesContext context)
        {
            var collection = new StringCollection();
            collection.AddRange(context.HistorySearchKeyWord.ToArray());
            UserConfig.Settings.SetEditorSearchKeyWords = collection;
            UserConfig.Settings.Save();
        }
    }
}
