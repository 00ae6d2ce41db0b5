/*
 * Resets to their default values, in one editor operation, the resettable spell-check results that
 * share the serial number of the user's selection. CanExecute takes the full result list and the
 * selection and requires reduce-shareable-set mode and a selection with a single serial number. It
 * then enables the command when any result for that serial passes CheckCanReset. ExecuteCmd
 * applies the same filter, stops on stale results through CheckIsOutOfDate and asks for
 * confirmation. BatchResetFields then writes each item's DefaultValue into the active set. Error
 * notices are posted to the UI dispatcher, so they show after the current call returns.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using System;
using System.Windows;
using Pritatro.Common.CustomException;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class ResetAllFieldsInSpellcheckViewCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            ObservableCollection<SpellCheckResultItem> selectedResultItemList;
            bool canResetAny = false;

            // paras must be exactly [all results, selected results], both non-null and non-empty
            // IList<SpellCheckResultItem>; any other shape disables the command.
            if (paras == null || paras.Length != 2 ||
                paras[0] == null || !(paras[0] is IList<SpellCheckResultItem>) || !((paras[0] as IList<SpellCheckResultItem>).Any()) ||
                paras[1] == null || !(paras[1] is IList<SpellCheckResultItem>) || !((paras[1] as IList<SpellCheckResultItem>).Any()))
            {
                return false;
            }

            // Callers must pass ObservableCollection instances: the check above accepts any IList,
            // but these as-casts give null for other list types.
            var allAvailableResultItems = paras[0] as ObservableCollection<SpellCheckResultItem>;
            selectedResultItemList = paras[1] as ObservableCollection<SpellCheckResultItem>;

            // Reset-all is offered only in reduce-shareable-set mode, whatever the selection.
            if (!RuntimeInfo.IsReduceShareableSetMode)
            {
                return false;
            }

            string radioSN = string.Empty;

            // Every selected item must share one serial number, e.g. A, A passes and A, B
            // disables. A leading item with an empty serial number is not used as the reference;
            // the next item's number is used instead.
            foreach (SpellCheckResultItem resultItem in selectedResultItemList)
            {
                if (string.IsNullOrEmpty(radioSN))
                {
                    radioSN = resultItem.SerialNumber;
                }
                else if (radioSN != resultItem.SerialNumber)
                {
                    return false;
                }
            }

            // The scope widens from the selection to every available result with the first
            // selected item's serial, and a single resettable item among them is enough to enable.
            var allAvailableResultItemsInCurSN = allAvailableResultItems.Where(x => x.SerialNumber == selectedResultItemList[0].SerialNumber).ToList();

            foreach (SpellCheckResultItem resultItem in allAvailableResultItemsInCurSN)
            {
                if (CheckCanReset(resultItem))
                {
                    canResetAny = true;
                    break;
                }
            }

            return canResetAny;
        }

        /// <summary>
        /// Relies on the paras shape that CanExecute checked. It returns true only when
        /// BatchResetFields wrote at least one field.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            bool bResetAllSucceed = false;
            ObservableCollection<SpellCheckResultItem> allAvailableResultItems = paras[0] as ObservableCollection<SpellCheckResultItem>;
            ObservableCollection<SpellCheckResultItem> selectedResultItemList = paras[1] as ObservableCollection<SpellCheckResultItem>;

            // The serial filter and CheckCanReset are combined here, so only resettable items of
            // that serial number are passed on.
            var allAvailableResultItemsInCurSN = allAvailableResultItems.Where(x => x.SerialNumber == selectedResultItemList[0].SerialNumber && CheckCanReset(x)).ToList();

            // Any() is tested first because CheckIsOutOfDate reads index 0. Stale results end the
            // run before the confirmation dialog appears.
            if (allAvailableResultItemsInCurSN.Any() && CheckIsOutOfDate(allAvailableResultItemsInCurSN))
            {
                if (InteractionFactory.GetInstance().ShowConfirmationDialog(Resources.RMC_SpellCheck_ResetAllConfirmation, Resources.RMC_Confirmation))
                {
                    bResetAllSucceed = BatchResetFields(allAvailableResultItemsInCurSN);

                    if (bResetAllSucceed)
                    {
                        // After a successful reset, if the active configuration still has invalid
                        // fields that CanResetInvaildFields accepts, a failed-to-reset-all notice
                        // is posted; the method still returns true.
                        Configuration config = RuntimeInfo.ActiveDataContext as Configuration;
                        if (config != null && ConfigEditorUtility.CanResetInvaildFields(config.Invalids.SourceCollection as IList<InvalidResultItem>))
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(Resources.RMC_SpellCheck_Error_FailedToResetAllFields, Resources.Validator_MessageBox_Caption);
                            }));
                        }
                    }
                }
            }

            return bResetAllSucceed;
        }

        /// <summary>
        /// Precondition: the list is non-empty, since index 0 is read. The set is written only when
        /// navigation to the first item's field succeeds and a Configuration is the active data
        /// context. The result is true only if at least one field was written.
        /// </summary>
        protected bool BatchResetFields(IList<SpellCheckResultItem> allAvailableResultItemsInCurSN)
        {
            bool bResetAllSucceed = false;
            Set setNode = null;
            bool bNvRamPropSet = false;


            if (ConfigEditorUtility.NavigateToFieldInConfigEditor(allAvailableResultItemsInCurSN[0])
                && RuntimeInfo.ActiveDataContext is Configuration)
            {
                RfGuiPath selectedFieldItemPath = ConfigGuiPathHandler.GenerateRFGuiRootPath();
                // Focus moves to the root path of the radio feature tree, not to the individual
                // field.
                InteractionFactory.GetInstance().FocusOnRadioFeautreField(selectedFieldItemPath);

                try
                {
                    // The top-level set of the active set category is preferred, with the
                    // category's active set as the fallback. With neither, the method returns
                    // false and the finally block has nothing to notify.
                    SetCategory setCatNode = (RuntimeInfo.ActiveDataContext as Configuration).ActiveSetCategory;

                    setNode = ConfigEditorUtility.GetTopLevelSet(setCatNode);
                    if (setNode == null && setCatNode != null)
                    {
                        setNode = setCatNode.ActiveSet;
                    }

                    if (setNode == null)
                    {
                        return false;
                    }

                    IList<KeyValuePair<BL.Core.Interface.IField, object>> fieldsValueToSet = new List<KeyValuePair<BL.Core.Interface.IField, object>>();
                    foreach (SpellCheckResultItem resultItem in allAvailableResultItemsInCurSN)
                    {
                        // Each item's stored BL path is resolved under the set's record; items
                        // whose field does not resolve are skipped without a notice.
                        string absPath = ConfigEditorUtility.GetFieldAbsPathForConfigView(setNode.BLRecord, resultItem.OriginalBLFullPath);

                        BL.Core.Interface.IField field = setNode.BLRecord.GetField(absPath);
                        if (field != null)
                        {
                            // IsNeedCheckGUIPath is asked until it first returns true; the flag
                            // then stays set and is passed to OnResetSet.
                            if (!bNvRamPropSet)
                            {
                                bNvRamPropSet = ConfigEditorUtility.IsNeedCheckGUIPath(setNode, field);
                            }
                            fieldsValueToSet.Add(new KeyValuePair<BL.Core.Interface.IField, object>(field, resultItem.DefaultValue));
                        }
                    }

                    // The document is marked modified, then all collected defaults are applied in
                    // a single editor operation, e.g. three resolved items become one operation,
                    // not three.
                    if (fieldsValueToSet.Any())
                    {
                        if (setNode.BLRecord != null)
                        {
                            setNode.BLRecord.Document.SetModifyFlag();
                        }

                        RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(setNode.BLRecord.RecSet.Document, fieldsValueToSet);

                        bResetAllSucceed = true;
                    }
                }
                catch (Exception ex)
                {
                    // A CommonException is rethrown to the caller. Any other exception is
                    // absorbed, reported by a posted dialog, and leaves the result false.
                    if (ex is CommonException)
                    {
                        throw;
                    }

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Interaction.ShowNotificationDialog(Resources.RMC_SpellCheck_Error_FailedToResetField, Resources.Validator_MessageBox_Caption);
                    }));
                }
                finally
                {
                    // The set editor is notified on success, on failure and on a rethrow, but only
                    // once a set has been resolved.
                    if (setNode != null)
                    {
                        SetEditorUpdateNotifier.OnResetSet(setNode, bNvRamPropSet);
                    }
                }
            }
            return bResetAllSucceed;
        }

        /// <summary>
        /// Returns true only when nothing is stale. If the first item is out of date, the reportor
        /// marks its related items as out of date. Otherwise any item already flagged IsOutOfDate
        /// fails the check. Precondition: the list is non-empty.
        /// </summary>
        protected bool CheckIsOutOfDate(IList<SpellCheckResultItem> resultItemList)
        {
            if(ConfigEditorUtility.IsOutOfData(resultItemList[0]))
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Interaction.ShowNotificationDialog(Resources.RMC_SpellCheck_Error_OutOfDate, Resources.Validator_MessageBox_Caption);
                }));
                SpellCheckReportor.GetInstance().MakeOutOfDateWithRelatedItems(resultItemList[0]);
                return false;
            }

            foreach (SpellCheckResultItem resultItem in resultItemList)
            {
                if(resultItem.IsOutOfDate)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Interaction.ShowNotificationDialog(Resources.RMC_SpellCheck_Error_OutOfDate, Resources.Validator_MessageBox_Caption);
                    }));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An item is resettable only if it allows reset, has a non-empty path, is not
        /// radio-specific, is not navigated in Tuning or RCM mode, has CheckResult NotSatisfied and
        /// is not out of date.
        /// </summary>
        protected bool CheckCanReset(SpellCheckResultItem resultItem)
        {
            bool canResetItem = true;

            if (!resultItem.CanResetValue)
            {
                canResetItem = false;
            }
            else if (string.IsNullOrEmpty(resultItem.Path)) // It is the root path of radio feature tree, can't be set
            {
                canResetItem = false;
            }
            else if (resultItem.IsRadioSpecific)
            {
                canResetItem = false;
            }
            else if (resultItem.NavigateMode == NavigateModeType.Tuning || resultItem.NavigateMode == NavigateModeType.RCM) // The navigate mode is Tuning or RCM, can't be set
            {
                canResetItem = false;
            }
            else if (resultItem.CheckResult != ResultType.NotSatisfied)
            {
                canResetItem = false;
            }
            else if(resultItem.IsOutOfDate)
            {
                canResetItem = false;
            }

            return canResetItem;
        }
    }
}
