/*
 * Submits the values gathered in a CopyPasteWarningContext to finish a radio identity paste,
 * running the server call on a background thread. When the context holds pending changes,
 * LocalService.SubmitRadioPasteValue receives them with the target and validation radios, and a
 * returned radio is copied onto the target. With no pending changes the step counts as done.
 * Errors are posted to the UI dispatcher as notification dialogs, and the completion handler hides
 * the waiting indicator and shows the success message only when the transfer succeeded.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SubmitRadioPasteValueCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // paras[0] is read as the CopyPasteWarningContext; a null or empty argument array
            // throws before any worker is created.
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            RadioBase radioModified = null;
            var context = paras[0] as CopyPasteWarningContext;
            // Set only for a non-null service result or when nothing was pending, so a null result
            // ends with neither a success nor an error message.
            var tranferSuccess = false;
            var bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                try
                {
                    // Step 2: submit the values the user entered for the pasted radio
                    if (context.TransferRadioIdentityForServer != null
                            && context.TransferRadioIdentityForServer.Any())
                    {
                        radioModified = LocalService.SubmitRadioPasteValue(context.ToPasteradio, context.ValidateRadio, context.TransferRadioIdentityForServer);

                        // A null result leaves the target radio unchanged.
                        if (radioModified != null)
                        {
                            context.ToPasteradio.CopyFrom(radioModified);
                            tranferSuccess = true;
                        }
                    }
                    else
                    {
                        tranferSuccess = true;
                    }
                }
                // Catch the exception and show it in UI
                catch (CommonException ex)
                {
                    Interaction.HideWaitingIndicator();
                    // For warning and IO codes, a non-blank exception message is replaced by the
                    // common transfer-failed text, while a blank one uses the resource looked up
                    // by ErrorId; both get the transfer error prefix.
                    if (ex.ErrorCode == (int)CommonErrorCode.WarningMessage ||
                        ex.ErrorCode == (int)CommonErrorCode.IOErrorCode)
                    {
                        var exMessage = ex.Message;

                        if(!string.IsNullOrWhiteSpace(exMessage))
                        {
                            var errorMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.TransferModelOrRadioFailed.ToString());
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(Resources.RMC_RadioIdentityTransfer_Error + " " + errorMessage, Resources.Validator_MessageBox_Caption);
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
                    // Any other exception ends as the transfer error prefix followed by the common
                    // transfer-failed text.
                    var errorMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.TransferModelOrRadioFailed.ToString());
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Interaction.ShowNotificationDialog(Resources.RMC_RadioIdentityTransfer_Error + " " + errorMessage, Resources.Validator_MessageBox_Caption);
                    }));
                }
            };

            // Runs once DoWork has ended, hiding the indicator and disposing the worker; the
            // success message depends on tranferSuccess.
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
            // Returns the target radio at once; its values update later if DoWork copies the
            // server result onto it.
            return context.ToPasteradio;
        }
    }
}
