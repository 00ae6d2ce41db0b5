/*
 * Exports the codeplug of one selected radio to a file the user picks. CanExecute gates the
 * command on the run mode, on there being exactly one selected radio and on the radio service's
 * export rules. ExecuteCmd checks view access, builds a default file name, asks for a path, and
 * then runs validation and the export on a BackgroundWorker. The worker shares the exportSuccess
 * flag with its completion handler, which hides the waiting indicator and shows the success
 * message only when the export call returned without throwing. Errors are shown in dialogs posted
 * to the UI dispatcher and are also passed to ExceptionService.
 */
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ExportCodeplugCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // In RadioCentral customer mode, or in maintenance mode with non-admin roles, export
            // is allowed only for the PCR PAC. Every other PAC returns false here before the
            // selection is examined.
            if ((RuntimeInfo.IsRadioCentralCustomerMode || RadioCentralRoleMonitor.IsMaintenanceModeWithNonAdminRoles())
                && RuntimeInfo.PACIdentifier != PACIdentifier.PCR)
            {
                return false;
            }

            // paras[0] must be an ICollection of RadioBase; a null or non-ICollection argument
            // gives a null list and so returns false.
            var devices = (paras[0] as ICollection)?.Cast<RadioBase>().ToList();
            if (devices != null && devices.Count == 1)
            {
                var device = devices[0];
                // Only IsOutOfSync == true rejects the radio, so a null IsOutOfSync counts as in
                // sync.
                return (device.IsOutOfSync != true) && ServiceContainer.Instance.RadioService.CanExportCodeplug(device.RadioStatus, device.HasPBA);
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("ExportCodeplug", "view");
            // The selected radios are passed through Clone, so the worker uses these objects
            // rather than the ones bound to the grid. Only the first one is exported.
            var devices = (paras[0] as ICollection).Cast<RadioBase>().ToList().Select(d => d.Clone() as RadioBase).ToList();
            if (devices == null || !devices.Any())
            {
                return null;
            }

            var device = devices[0];
            // The radio record is reloaded by serial number. This reloaded record is the one
            // validated and handed to ExportCodeplug together with the selected device.
            var radio = ServiceContainer.Instance.RadioService.GetRadioBySerialNumber(device.SerialNumber, true);
            var filePath = ServiceContainer.Instance.RadioService.GetFileNameForExportCodeplug(device.SerialNumber,
                device.TemplateName, device.ConfigurationName, device.HasPBA);
            // The default name is built from the serial number, template, configuration and PBA
            // flag. Invalid characters are replaced and the file suffix is added before the name
            // is offered in the save dialog.
            filePath = Utility.ReplaceInvalidCharacters(filePath);
            filePath = ServiceContainer.Instance.RadioService.AddFileSuffix(filePath);
            filePath = Interaction.ShowSaveFileDialogForExportRadio(filePath);

            // A null or empty path means the dialog was cancelled. Nothing runs, and the command
            // still returns false.
            if (!string.IsNullOrEmpty(filePath))
            {
                // DoWork writes this flag and RunWorkerCompleted reads it. It stays false whenever
                // an exception is caught, so the success dialog is skipped.
                var exportSuccess = false;

                var bw = new BackgroundWorker();
                bw.DoWork += (sender, e) =>
                {
                    try
                    {
                        var validationResult = new Dictionary<string, string>();
                        var isValid = this.UIValidateService.ValidateAllRadioFields(radio, validationResult);
                        var failedFieldPair = string.Empty;
                        // Only the first failure message is passed on. If validation passes, or
                        // fails with an empty dictionary, failedFieldPair stays empty.
                        if (!isValid && validationResult.Any())
                        {
                            failedFieldPair = validationResult.First().Value;
                        }

                        ServiceContainer.Instance.RadioService.ExportCodeplug(device, filePath, radio, failedFieldPair);

                        exportSuccess = true;
                    }
                    catch (Pritatro.Common.CustomException.CommonException ex)
                    {
                        this.Interaction.HideWaitingIndicator();

                        // These two error codes are reported with the device-deleted resource
                        // message.
                        if (ex.ErrorCode == 0x1770 || ex.ErrorCode == 2119)
                        {
                            // DoWork runs off the UI thread, so dialogs are queued on the
                            // application dispatcher with BeginInvoke.
                            Application.Current.Dispatcher.BeginInvoke(new Action(() => { this.Interaction.ShowNotificationDialog(Resources.Device_Deleted_By_Other_User_Refresh_Try_Again, Resources.Validator_MessageBox_Caption); }));
                        }
                        else if((ex.ErrorCode == 1 || ex.ErrorCode == 2050)
                                    && !String.IsNullOrWhiteSpace(ex.Message))
                        {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => { this.Interaction.ShowNotificationDialog(Resources.RMC_ExportCodeplug_Error + " " + ex.Message, Resources.Validator_MessageBox_Caption); }));
                        }
                        else
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() => { this.Interaction.ShowNotificationDialog(Resources.RMC_ExportCodeplug_Error + " " + ResourcesWrapper.GetResourceValue(ex.ErrorId, null), Resources.Validator_MessageBox_Caption); }));
                        }

                        ExceptionService.Receive(ex, false); //Handled exception, no need to show dialog
                    }
                    catch (Exception exception)
                    {
                        // Any exception that is not a CommonException shows its message after the
                        // generic export error text.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.Interaction.ShowNotificationDialog(Resources.RMC_ExportCodeplug_Error +
                                                                    " " + exception.Message,
                                Resources.Validator_MessageBox_Caption);
                        }));
                        ExceptionService.Receive(exception, false);
                    }
                };
                // RunWorkerCompleted runs after DoWork, on the starting thread's synchronization
                // context such as the WPF dispatcher. It hides the indicator whether or not the
                // export succeeded, then disposes the worker.
                bw.RunWorkerCompleted += (sender, e) =>
                {
                    this.Interaction.HideWaitingIndicator();
                    if (exportSuccess)
                    {
                        this.Interaction.ShowNotificationDialog(Resources.Message_Export_successful,
                            Resources.RMC_Title_ExportRadio);
                    }

                    bw.Dispose();
                };
                bw.RunWorkerAsync();
                this.Interaction.ShowWaitingIndicator();
            }
            // The result is false whether or not an export was started; the outcome is reported
            // only through dialogs.
            return false;
        }
    }
}
