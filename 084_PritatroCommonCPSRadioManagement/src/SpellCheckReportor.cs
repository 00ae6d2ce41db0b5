/*
 * The spell check runs on a single shared instance. Start accepts a batch only when no run or
 * cancellation is in progress, and it clears earlier results on the caller's thread. It then walks
 * the batch on a Task.Run worker, one radio per index. For each radio, CheckRadio loads the radio,
 * its summary and its working codeplug's configuration from the server and asks the feature
 * operation factory for a spell check. ToUiModel turns each message into a result item. Progress,
 * count text and results go to SpellCheckSummariesContext as the batch goes on. The two volatile
 * flags are the only state shared between the caller and the worker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Spell check reportor: runs one batch spell check at a time on a worker thread, checking each
    /// radio's working configuration against the radio, and posts the results to the shared
    /// SpellCheckSummariesContext.
    /// </summary>
    public class SpellCheckReportor
    {
        /// <summary>
        /// This instance is created on the first GetInstance call and reused after that.
        /// </summary>
        private static SpellCheckReportor _singletonInstance;
        /// <summary>
        /// Set by Start before the worker is queued and cleared in the worker's finally block. It
        /// is read from both threads, hence volatile.
        /// </summary>
        private volatile bool _isRunning;
        /// <summary>
        /// Set only while a run is going. The worker loop reads it before each radio and clears it
        /// on exit.
        /// </summary>
        private volatile bool _isCancelling;

        private SpellCheckReportor()
        {
        }

        public static SpellCheckReportor GetInstance()
        {
            if (_singletonInstance == null)
            {
                _singletonInstance = new SpellCheckReportor();
            }

            return _singletonInstance;
        }

        public bool IsRunning => _isRunning;

        public bool IsCancelling => _isCancelling;

        /// <summary>
        /// Checks the working configuration of each radio. False when another check is running.
        /// </summary>
        public bool BatchSpellCheck(IList<RadioBase> radios)
        {
            // ToList gives the worker its own list, so later changes to radios do not move the
            // indexes. A radio whose ID has no value throws inside the worker, where the error is
            // logged and the batch skips to the next radio.
            var list = radios.ToList();
            return Start(list.Count, i => CheckRadio(list[i].ID.Value, null));
        }

        /// <summary>
        /// Checks the (cloned) document of a configuration loaded by radio. False when another
        /// check is running.
        /// </summary>
        public bool BatchSpellCheck(Configuration config, IBLDocument doc)
        {
            // The count is 1 and the index is ignored. If RadioID is not a GUID, the parse fails
            // on the worker, where it is logged.
            return Start(1, i => CheckRadio(new Guid(config.RadioID), doc));
        }

        /// <summary>
        /// This has no effect when nothing is running. The radio being checked still finishes, and
        /// the loop stops before the next one.
        /// </summary>
        public void CancelSpellChcek()
        {
            if (_isRunning)
            {
                _isCancelling = true;
            }
        }

        public void ClearSpellCheckResults()
        {
            var context = SpellCheckSummariesContext.GetInstance();
            (context.SpellCheckResults.SourceCollection as IList).Clear();
            context.Progress = 0;
            context.CountText = string.Empty;
        }

        /// <summary>
        /// Marks the item, and every result of the same radio and configuration, out of date.
        /// </summary>
        public void MakeOutOfDateWithRelatedItems(SpellCheckResultItem item)
        {
            item.IsOutOfDate = true;
            foreach (SpellCheckResultItem related in SpellCheckSummariesContext.GetInstance().SpellCheckResults.SourceCollection)
            {
                if (related.ConfigUuid == item.ConfigUuid && related.SerialNumber == item.SerialNumber)
                {
                    related.IsOutOfDate = true;
                }
            }
        }

        private bool Start(int count, Func<int, IList<SpellCheckResultItem>> check)
        {
            // A cancelled run that has not yet reached its finally block also blocks a new start.
            if (_isRunning || _isCancelling)
            {
                return false;
            }

            _isRunning = true;
            // Results are cleared before the worker starts, so a run never mixes items from the
            // previous batch.
            ClearSpellCheckResults();
            var context = SpellCheckSummariesContext.GetInstance();
            var results = context.SpellCheckResults.SourceCollection as ObservableCollectionMT<SpellCheckResultItem>;
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    for (int i = 0; i < count && !_isCancelling; i++)
                    {
                        try
                        {
                            results.AddRange(check(i));
                            context.CountText = string.Format(CultureInfo.CurrentCulture, Resources.RMC_SpellCheck_Count, results.Count);
                        }
                        catch (Exception e)
                        {
                            // A failing radio adds no item and does not stop the batch.
                            LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(e, LoggingLevel.Error);
                        }

                        // Progress advances whether or not the radio failed. For example, with
                        // count 4 it reads 25.0 after the first radio and 100.0 after the last. On
                        // cancel it stays at the last value reached.
                        context.Progress = (i + 1) * 100.0 / count;
                    }
                }
                finally
                {
                    // Both flags are cleared here even if the loop throws, so a later Start is
                    // accepted again.
                    _isRunning = false;
                    _isCancelling = false;
                    // The view re-checks whether cancelling is possible on any change.
                    context.InvokeRaisePropertyChanged("Progress");
                }
            });
            // True means the worker was queued, not that the check has finished.
            return true;
        }

        private static IList<SpellCheckResultItem> CheckRadio(Guid radioId, IBLDocument doc)
        {
            var accessor = ServerAccessor.GetInstance(true);
            Radio emRadio = accessor.GetRadioByDeviceUuid(radioId, true);
            RadioBase uiRadio = accessor.GetRadioSummary(emRadio.Uuid).ToUiModel(true, false);
            // The working codeplug's configuration is loaded even when a document is given,
            // because its name labels every result.
            string configUuid = emRadio.WorkingCodeplug.ConfigurationUuid.Value.ToString();
            var emConfig = accessor.LoadConfiguration(configUuid);
            var pair = new KeyValuePair<Radio, Codeplug>(emRadio, emRadio.WorkingCodeplug);
            var operation = (IConfigOperation)RadioFeatureOperationFactory.GetInstance();
            SpellCheckResult result = doc != null ? operation.SpellCheck(doc, pair) : operation.SpellCheck(emConfig, pair);

            var items = new List<SpellCheckResultItem>();
            // Null ResultItems counts as no messages, which leads to the single passed item below.
            foreach (CPSMessage msg in result.ResultItems ?? new List<CPSMessage>())
            {
                items.Add(ToUiModel(msg, uiRadio, configUuid, emConfig.Name, result.ComplementRecordUuids));
            }

            // A radio with no messages gets one passed result.
            if (!items.Any())
            {
                items.Add(new SpellCheckResultItem(null, uiRadio, false)
                {
                    ConfigUuid = configUuid,
                    Configuration = emConfig.Name,
                    CheckResult = ResultType.Pass,
                });
            }

            return items;
        }

        private static SpellCheckResultItem ToUiModel(CPSMessage msg, RadioBase radio, string configUuid, string configName, IList<string> complementUuids)
        {
            RfGuiPath guiPath = msg.Item != null ? RfGuiPathHandler.GetGuiPath(msg.Item) : null;
            // The first array path entry names the top set. For example, "A:B" splits into
            // ["A","B"]: A is tested as a shareable set type and B against the complement UUIDs.
            // With no path, the split yields [""].
            string topSet = guiPath?.ArrayFieldPath != null && guiPath.ArrayFieldPath.Any() ? guiPath.ArrayFieldPath[0] : string.Empty;
            string[] topSetParts = topSet.Split(':');
            var field = msg.Item as IField;
            // The text is looked up by message code and filled with the message parameters when
            // there are any.
            string description = PacResourceFactory.Instance().GetStringByErrorAndResourceID(msg.MsgCode.ToString(), null);
            if (msg.parameters != null && msg.parameters.Length > 0)
            {
                description = string.Format(CultureInfo.CurrentCulture, description, msg.parameters);
            }

            var item = new SpellCheckResultItem(guiPath, radio, ConfigEditorUtility.IsShareableSet(topSetParts[0]))
            {
                ConfigUuid = configUuid,
                Configuration = configName,
                Description = description,
                IsRadioSpecific = field != null && field.IsRadioSpecific,
                IsComplementSet = topSetParts.Length == 2 && complementUuids != null && complementUuids.Contains(topSetParts[1]),
                NavigateMode = NavigateModeType.ConfigureationEditor,
            };

            // An error on a field is NotSatisfied and may offer a reset to the default value. An
            // error without a field is Fail, and any other level is Pass.
            if (msg.MessageLevel == MessageLevel.Error && field != null)
            {
                item.CheckResult = ResultType.NotSatisfied;
                item.CanResetValue = field.CanReset() && !item.IsSupportResetField;
                if (item.CanResetValue)
                {
                    item.DefaultValue = ConfigEditorUtility.GetDefaultValue(field);
                }
            }
            else
            {
                item.CheckResult = msg.MessageLevel == MessageLevel.Error ? ResultType.Fail : ResultType.Pass;
            }

            return item;
        }
    }
}
