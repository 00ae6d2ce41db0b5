/*
 * Discards pending codeplug changes on the selected radios, with a DiscardCodeplugBatchOp doing
 * the work. CanExecute needs an allowed role, reduce-shareable-set mode, and radios that are each
 * in sync, able to take a new job, not awaiting a cruncher switchover, and carrying a positive
 * UIChangeIndicator. ExecuteCmd splits the radios by two ChangeIndicator bits. If any radio has
 * one set, only those radios are offered in a selection dialog; otherwise one yes/no dialog covers
 * the whole list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// DiscardCodeplugCommand
    /// </summary>
    internal class DiscardCodeplugCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(""))
            {
                return false;
            }

            // Outside reduce-shareable-set mode the command is always disabled, before paras is
            // looked at.
            if (!RuntimeInfo.IsReduceShareableSetMode)
            {
                return false;
            }

            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }

            ObservableCollection<RadioBase> radios = paras[0] as ObservableCollection<RadioBase>;

            if (null == radios || 0 == radios.Count)
            {
                return false;
            }

            return CanExecuteEnumerateRadios(radios);
        }

        /// <summary>
        /// Enumerate each radio to judge whether can execute current command
        /// </summary>
        /// <param name="radios">observable collection of radio</param>
        /// <returns></returns>
        private bool CanExecuteEnumerateRadios(ObservableCollection<RadioBase> radios)
        {
            // Any single radio failing a check disables the command for the whole selection; an
            // empty list never reaches this loop.
            for (int i = 0; i < radios.Count; ++i)
            {
                RadioBase radio = radios[i];

                if (true == radio.IsOutOfSync)
                {
                    return false;
                }

                if (!UIValidateService.CanCreateJob(radio.JobStatus))
                {
                    return false;
                }

                if (UIValidateService.IsRadioSwitchoverRequired(radio.JobStatus, radio.CruncherStatus))
                {
                    return false;
                }

                // Each radio needs a UIChangeIndicator above zero, so a value of 0 disables the
                // command. This is a different field from the ChangeIndicator that IsCFSChanged
                // reads.
                if (radio.UIChangeIndicator <= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// DiscardCodeplugCommand execution
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            try
            {
                if (paras == null || !paras.Any())
                {
                    throw new ArgumentNullException("paras");
                }

                // ArgumentNullException is not a CommonException, so neither throw here is caught
                // by the handler below; it reaches the caller.
                if (!(paras[0] is ObservableCollection<RadioBase> radios) || !radios.Any())
                {
                    throw new ArgumentNullException("paras");
                }

                List<RadioPair> radioPairsNeedConfirmations = new List<RadioPair>();
                List<RadioBase> radiosNoConfirmNeeded = new List<RadioBase>();

                foreach (RadioBase radio in radios)
                {
                    // Radios with either flag set are paired with the pending-features warning
                    // text for the selection dialog.
                    if (IsCFSChanged(radio))
                    {
                        radioPairsNeedConfirmations.Add(
                            new RadioPair(radio,
                                Resources.RMC_Warning_PendingFeatures));
                    }
                    else
                    {
                        radiosNoConfirmNeeded.Add(radio);
                    }
                }

                if (radioPairsNeedConfirmations.Any())
                {

                    // The dialog title depends on whether the PAC identifier is PCR; any other
                    // value gets the ASTRO title.
                    string title = RuntimeInfo.PACIdentifier == PACIdentifier.PCR
                        ? Resources.RMC_DiscardChanges_SeleteRadios_PCR
                        : Resources.RMC_DiscardChanges_SeleteRadios_ASTRO;

                    // The third argument passes whether any radio needs no confirmation.
                    SelectRadiosContext context = new SelectRadiosContext(radioPairsNeedConfirmations,
                        title,
                        radiosNoConfirmNeeded.Any());
                    Interaction.ShowSelectRadiosDialog(context);

                    // If the dialog is not confirmed, nothing is discarded, including the radios
                    // that needed no confirmation. When it is confirmed, the pairs the user kept
                    // are discarded, followed by all confirmation-free radios.
                    if (context.IsConfirmed)
                    {
                        var radiosToDiscard = new List<RadioBase>(context.SelectedRadioPairs.Select(pair => pair.Radio));
                        radiosToDiscard.AddRange(radiosNoConfirmNeeded);

                        DiscardCodeplugBatchOp op = new DiscardCodeplugBatchOp(radiosToDiscard);
                        ExecuteBatchOp(op);
                        return true;
                    }
                }
                else
                {
                    if (Interaction.ShowConfirmationDialog(Resources.Confirm_DiscardCodeplugChanges,
                                                       Resources.DiscardCodeplugChanges))
                    {
                        DiscardCodeplugBatchOp op = new DiscardCodeplugBatchOp(radios.ToList());
                        ExecuteBatchOp(op);
                        return true;
                    }
                }
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                // The error is logged and shown with the text for its ErrorId; the method then
                // returns false, as it does when the user cancels.
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.Error);
                Interaction.ShowNotificationDialog(Resources.RMC_DiscardCodeplugForDevice_Error + " " + ResourcesWrapper.GetResourceValue(ex.ErrorId), Resources.Validator_MessageBox_Caption);
            }

            return false;
        }

        /// <summary>
        /// bool IsCFSChanged
        /// </summary>
        /// <param name="radio"></param>
        /// <returns></returns>
        private bool IsCFSChanged(RadioBase radio)
        {

            // A radio needs confirmation when bit 0x10 or bit 0x20 of ChangeIndicator is set. For
            // example, 0x21 has 0x20 set and returns true, while 0x0C has neither and returns
            // false.
            const int FILTERED_CONFERENCE_FEATURES_STATUS = 0X10;
            const int FILTERED_DPG_STATUS = 0X20;

            return ((radio.ChangeIndicator & FILTERED_CONFERENCE_FEATURES_STATUS) != 0) ||
                ((radio.ChangeIndicator & FILTERED_DPG_STATUS) != 0);
        }
    }
}
