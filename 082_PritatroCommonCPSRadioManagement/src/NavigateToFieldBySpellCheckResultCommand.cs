/*
 * Moves the user from a spell check result item to the field it points at, or shows a notification
 * when that cannot be done. The item must first pass a chain of early exits: a bad argument, the
 * view-access check, a radio-specific or pathless item, a stale item and a passed result. Only
 * then does its NavigateMode pick an editor route or a dialog. Every return gives false, so the
 * command never reports a change.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using System.Windows;

    internal class NavigateToFieldBySpellCheckResultCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var isChanged = false;
            // Exactly one argument of type SpellCheckResultItem is accepted; anything else ends
            // the command with no effect.
            if (paras == null || paras.Length != 1 || paras[0] == null || !(paras[0] is SpellCheckResultItem))
            {
                return isChanged;
            }

            // Resource check
            SpellCheckResultItem item = paras[0] as SpellCheckResultItem;
            if (item == null)
            {
                return isChanged;
            }

            // The view-access check on the item's configuration runs before any dialog or
            // navigation happens.
            this.LocalService.CheckAccessForConfigurationResource(item.ConfigUuid.ToString(), "view");

            if (item.IsRadioSpecific || string.IsNullOrEmpty(item.Path))
            {
                return isChanged;
            }

            // An item already flagged out of date only gets the notification, shown directly on
            // the current thread.
            if (item.IsOutOfDate)
            {
                Interaction.ShowNotificationDialog(
                   Resources.RMC_SpellCheck_Error_OutOfDate,
                   Resources.Validator_MessageBox_Caption);
                return isChanged;
            }

            // An item found stale at this point has its notification queued on the UI dispatcher.
            // The reportor is then asked to mark it and its related items out of date.
            if (ConfigEditorUtility.IsOutOfData(item))
            {
                Application.Current.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        Interaction.ShowNotificationDialog(
                            Resources.RMC_SpellCheck_Error_OutOfDate,
                            Resources.Validator_MessageBox_Caption);
                    }));

                SpellCheckReportor.GetInstance().MakeOutOfDateWithRelatedItems(item);
                return isChanged;
            }

            // Passed results are not navigated.
            if (item.CheckResult == ResultType.Passed)
            {
                return isChanged;
            }

            switch (item.NavigateMode)
            {
                case NavigateModeType.ConfigureationEditor:
                    // Items in a shareable set are shown in both views; other items are shown only
                    // in the configuration editor.
                    if (item.IsShareableSet)
                    {
                        ConfigEditorUtility.NavigateToFieldInBothView(item);
                    }
                    else
                    {
                        ConfigEditorUtility.NavigateToFieldInConfigEditor(item);
                    }

                    break;

                case NavigateModeType.SetEditor:
                    ConfigEditorUtility.NavigateToFieldInConfigEditor(item);
                    break;

                // For the clone-set dialog mode, an item in a shareable set opens in the set
                // editor. Otherwise the item's own description is shown if it has one, and the
                // generic not-compatible message is shown if it does not.
                case NavigateModeType.CloneSetDialog:
                    if (item.IsShareableSet)
                    {
                        ConfigEditorUtility.NavigateToFieldInSetEditor(item);
                    }
                    else if (!string.IsNullOrEmpty(item.Description))
                    {
                        Interaction.ShowNotificationDialog(
                           item.Description,
                           Resources.RMC_Title_SpellCheck);
                    }
                    else
                    {
                        Interaction.ShowNotificationDialog(
                           Resources.RMC_SpellCheck_ConfigurationIsNotCompatibled,
                           Resources.RMC_Title_SpellCheck);
                    }

                    break;

                case NavigateModeType.ErrorDialog:
                    Interaction.ShowNotificationDialog(
                           Resources.RMC_SpellCheck_ConfigurationIsNotCompatibled,
                           Resources.RMC_Title_SpellCheck);
                    break;

                default: break;
            }

            return isChanged;
        }
    }
}
