/*
 * Pastes previously copied radio identity records onto one selected radio, running the transfer on
 * a background thread. CanExecute requires the radio-central role check to pass and exactly one
 * selected radio. It also needs a non-empty shared copy whose first key differs from the target's
 * DeviceUuid, and a job status that allows a new job. ExecuteCmd checks modify access, then calls
 * LocalService.PasteRadioIdentity. On invalid data or fields that could not be pasted, it opens
 * the copy/paste warning dialog with a CopyPasteWarningContext carrying what
 * SubmitRadioPasteValueCommand uses in its second step. Otherwise the transferred radio is copied
 * onto the selection and a success message follows.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PasteRadioIdentityCommand : CommandBase
    {
        // Judge function whether command can execute with paras.
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }

            //Validate number
            //Only one line have been selected and the line is radio in non batch mode.
            var rs = paras[0] as System.Collections.ICollection;
            if (rs == null || rs.Count != 1)
            {
                return false;
            }

            var radio = (rs.Cast<RadioBase>()).ToList()[0];

            // Nothing can be pasted until CopyRadioIdentityCommand has stored at least one record.
            if (CommonBase.Global.CopiedRadioIdentityRecordsToCopy == null || CommonBase.Global.CopiedRadioIdentityRecordsToCopy.Any() == false)
            {
                return false;
            }

            // The first record's key identifies the source radio, so pasting a radio onto itself
            // is refused.
            if (radio.DeviceUuid == CommonBase.Global.CopiedRadioIdentityRecordsToCopy.First().Key)
            {
                return false;
            }

            if (!UIValidateService.CanCreateJob(radio.JobStatus))
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var rs = paras[0] as System.Collections.ICollection;
            var radioToPaste = (rs.Cast<RadioBase>()).ToList()[0];

            // The access check runs on the calling thread before any worker or waiting indicator
            // is created.
            LocalService.CheckAccessForRadioResource(radioToPaste.SerialNumber, "modify");

            // Filled through the out parameters inside DoWork and captured by its closure.
            RadioBase transferredRadio = null;
            Radio validateRadio = null;
            List<FieldPasteWarningInfo> fieldCannotPastedList = null;
            // Read once so the worker uses the list present at execution time, even if a later
            // copy replaces the shared slot.
            var copiedRadioIdentityRecordsToCopy = CommonBase.Global.CopiedRadioIdentityRecordsToCopy;
            if (copiedRadioIdentityRecordsToCopy != null)
            {
                // Stays false when the warning dialog opens or an exception is caught, so the
                // completion handler then skips the success message.
                var tranferSuccess = false;
                var bw = new BackgroundWorker();
                bw.DoWork += (sender, e) =>
                {
                    try
                    {
                        bool result;          // Step 1: transfer radio identity
                        List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> transferRadioIdentityForServer;
                        result = LocalService.PasteRadioIdentity(copiedRadioIdentityRecordsToCopy, radioToPaste, out transferRadioIdentityForServer, out transferredRadio, out validateRadio, out fieldCannotPastedList);

                        // A false result or any non-pastable field sends the user to the warning
                        // dialog instead of finishing the paste; HasInvalidData records whether
                        // the result was false.
                        if (!result || (fieldCannotPastedList != null && fieldCannotPastedList.Any()))
                        {
                            var copyPasteWarningContext = new CopyPasteWarningContext
                            {
                                HasInvalidData = !result,
                                ValidateRadio = validateRadio,
                                ToPasteradio = radioToPaste,
                                TransferRadioIdentityForServer = transferRadioIdentityForServer,
                            };
                            if (fieldCannotPastedList != null)
                            {
                                copyPasteWarningContext.FieldCannotPastedList = new ObservableCollection<FieldPasteWarningInfo>(fieldCannotPastedList);
                            }
                            // Without a current WPF Application the dialog is opened directly from
                            // the worker thread; otherwise it is posted to the UI dispatcher.
                            if (Application.Current != null)
                            {
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    InteractionFactory.GetInstance()
                                        .ShowCopyPasteWarningViewDialog(copyPasteWarningContext);
                                }));
                            }
                            else
                            {
                                InteractionFactory.GetInstance()
                                    .ShowCopyPasteWarningViewDialog(copyPasteWarningContext);
                            }
                        }
                        else if (transferredRadio != null)
                        {
                            // Reached only with a true result and no non-pastable fields; the
                            // transferred radio is copied onto the selected radio object.
                            radioToPaste.CopyFrom(transferredRadio);
                            tranferSuccess = true;
                        }
                        else if (transferRadioIdentityForServer == null || !transferRadioIdentityForServer.Any())
                        {
                            // No transferred radio and no pending server changes still counts as
                            // success; server changes without a radio end with no message at all.
                            tranferSuccess = true;
                        }
                    }
                    // Catch the exception and show it in UI
                    catch (CommonException ex)
                    {
                        Interaction.HideWaitingIndicator();
                        // For warning and IO codes, a non-blank exception message is replaced by
                        // the common transfer-failed text, while a blank one falls back to the
                        // ErrorId resource after the transfer error prefix.
                        if (ex.ErrorCode == (int)CommonErrorCode.WarningMessage ||
                            ex.ErrorCode == (int)CommonErrorCode.IOErrorCode)
                        {
                            var exMessage = ex.Message;

                            if (!string.IsNullOrWhiteSpace(exMessage))
                            {
                                var errorMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.TransferModelOrRadioFailed.ToString());
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    Interaction.ShowNotificationDialog(errorMessage, Resources.Validator_MessageBox_Caption);
                                }));
                            }
                            else
                            {
                                var errorMessage = ResourcesWrapper.GetResourceValue(ex.ErrorId);
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    Interaction.ShowNotificationDialog(Resources.RMC_RadioIdentityTransfer_Error + " " + errorMessage, Resources.Validator_MessageBox_Caption);
                                }));
                            }
                        }
                        else
                        {
                            var errorMessage = ResourcesWrapper.GetResourceValue(ex.ErrorId);
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(Resources.RMC_RadioIdentityTransfer_Error + " " + errorMessage, Resources.Validator_MessageBox_Caption);
                            }));
                        }
                    }
                    catch (Exception)
                    {
                        // Any other exception is shown as the generic transfer-failed message,
                        // without its own text.
                        var errorMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.TransferModelOrRadioFailed.ToString());
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Interaction.ShowNotificationDialog(errorMessage, Resources.Validator_MessageBox_Caption);
                        }));
                    }
                };

                // Hides the indicator, shows success only when a branch above set tranferSuccess,
                // and disposes the worker.
                bw.RunWorkerCompleted += (sender, e) =>
                {
                    Interaction.HideWaitingIndicator();
                    if (tranferSuccess)
                    {
                        InteractionFactory.GetInstance().ShowNotificationDialog(Resources.RM_Title_RadioIdentityTransfer_Success, Resources.RMC_Title_RadioIdentityTransfer);
                    }
                    bw.Dispose();
                };

                bw.RunWorkerAsync();
                Interaction.ShowWaitingIndicator();
            }

            // Returns the selected radio object at once; its values change later, when DoWork
            // copies the transferred radio onto it.
            return radioToPaste;
        }
    }
}
