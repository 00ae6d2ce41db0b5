/*
 * Exports one selected radio to an MNIS XML file chosen by the user, doing the server work on a
 * background thread. CanExecute allows it only outside radio-central mode, for a single radio that
 * is not out of sync, that passes the radio service's codeplug export check, and whose product
 * family is one of the two accepted by AllRadiosAreMNISType. ExecuteCmd clones the selection and
 * suggests a file name built from the serial number. It then starts a BackgroundWorker that
 * re-reads the radio from the server, validates it, writes the file, turns off the server
 * indicator and pushes the refreshed radio into the view cache. Errors become dialogs posted to
 * the UI dispatcher, and the completion handler shows success only when that whole sequence
 * finished.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.CustomException;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ExportMnisxmlCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            //disable forr radio central
            if (RuntimeInfo.RadioCentral)
            {
               return false;
            }
            var colRadiobases = paras[0] as System.Collections.ICollection;
            // radios is null when the parameter is not a collection; the null and Count checks
            // below keep it from being indexed then.
            var radios = colRadiobases?.Cast<RadioBase>().ToList();

            if (colRadiobases != null && colRadiobases.Count == 1)
            {
                // IsOutOfSync is nullable, and a null value counts as in sync because
                // GetValueOrDefault yields false.
                return !radios[0].IsOutOfSync.GetValueOrDefault() &&
                    ServiceContainer.Instance.RadioService
                    .CanExportCodeplug(radios[0].RadioStatus, radios[0].HasPBA) && AllRadiosAreMNISType(radios);
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var pDevices = (paras[0] as System.Collections.ICollection).Cast<RadioBase>().ToList();
            // The background work below passes these Clone results, not the selected objects, to
            // ExportMNISXML.
            var devices = pDevices.Select(d => d.Clone() as RadioBase).ToList();

            // Returns null without showing a dialog when the selection is empty.
            if (devices == null || devices.Count == 0)
            {
                return null;
            }

            var device = devices[0];

            // On some default browser setting,
            // when user exports an xml of model R7 and another one of model APX8000,
            // second file may not be downloaded because its name is the same as
            // previous one.
            // MNIS Bug #10603
            var sn = device.SerialNumber;
            // Invalid characters are replaced so the serial number can serve as the suggested file
            // name.
            sn = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.ReplaceInvalidCharacters(sn);

            var filePath = this.Interaction.ShowSaveFileDialogForExportToMNISXML(sn, device.ProductFamily);

            // When the dialog returns null or an empty path, no worker starts and the method just
            // returns false.
            if (!string.IsNullOrEmpty(filePath))
            {
                // Set only at the end of the try block, so any caught exception leaves it false
                // and the completion handler skips the success dialog.
                var exportSuccess = false;

                var bw = new BackgroundWorker();

                bw.DoWork += (sender, e) =>
                {
                    try
                    {
                        // default is false. need re-get from server.
                        var serverRadio = ServiceContainer.Instance.RadioService.GetRadioBySerialNumber(devices[0].SerialNumber, true);

                        Dictionary<string, string> vr = new Dictionary<string, string>();
                        var result = UIValidateService.ValidateAllRadioFields(serverRadio, vr);
                        string vrContent = string.Empty;
                        // Validation failures do not stop the export: only the first collected
                        // message is passed on, and an empty string when validation passed or
                        // collected nothing.
                        if (!result && vr.Any())
                        {
                            vrContent = vr.First().Value;
                        }

                        ServiceContainer.Instance.RadioService.ExportMNISXML(device, filePath, serverRadio, vrContent);
                        // After the file is written, the server indicator for the device is turned
                        // off and the returned entity is converted to a UI model.
                        var refreshedRadio = ModelConverter.ToUiModel(ServerAccessor.GetInstance(true).TurnOffMNISCPIndicatior(serverRadio.DeviceID), true, false);

                        // Pushes the refreshed radio into the view cache so views holding the old
                        // object get the new server state.
                        this.ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { refreshedRadio });
                        exportSuccess = true;
                    }
                    // Catch the exception and show it in UI
                    catch (CommonException ex)
                    {
                        Interaction.HideWaitingIndicator();
                        // The two modified-on-server codes get a fixed refresh-and-retry message
                        // instead of the exception text.
                        if (ex.ErrorCode == (int)CommonErrorCode.DeviceModifiedOnServer ||
                            ex.ErrorCode == (int)CommonErrorCode.ModelModifiedOnServer)
                        {
                            // DoWork runs off the UI thread, so every dialog is posted to the
                            // application dispatcher rather than shown directly.
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(Resources.Device_Deleted_By_Other_User_Refresh_Try_Again, Resources.Validator_MessageBox_Caption);
                            }));
                        }
                        else if (ex.ErrorCode == (int)CommonErrorCode.WarningMessage ||
                            ex.ErrorCode == (int)CommonErrorCode.IOErrorCode)
                        {
                            var exMessage = ex.Message;

                            // Warning and IO errors show their own message when it has text;
                            // otherwise the text is looked up in the resources by ErrorId.
                            if(!string.IsNullOrWhiteSpace(exMessage))
                            {
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    Interaction.ShowNotificationDialog(Resources.RMC_ExportMNISXML_Error + " " + exMessage, Resources.Validator_MessageBox_Caption);
                                }));
                            }
                            else
                            {
                                var errorMessage = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId);
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    Interaction.ShowNotificationDialog(Resources.RMC_ExportMNISXML_Error + " " + errorMessage, Resources.Validator_MessageBox_Caption);
                                }));
                            }
                        }
                        else
                        {
                            var errorMessage = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId);
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Interaction.ShowNotificationDialog(Resources.RMC_ExportMNISXML_Error + " " + errorMessage, Resources.Validator_MessageBox_Caption);
                            }));
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any other exception shows its raw message after the export error prefix.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Interaction.ShowNotificationDialog(Resources.RMC_ExportMNISXML_Error + " " + exception.Message, Resources.Validator_MessageBox_Caption);
                        }));
                    }
                };

                // Runs once DoWork has ended; every exception is caught there, so this handler
                // hides the indicator and disposes the worker in each outcome.
                bw.RunWorkerCompleted += (sender, e) =>
                {
                    Interaction.HideWaitingIndicator();
                    if (exportSuccess)
                    {
                        Interaction.ShowNotificationDialog(Resources.Message_Export_successful, Resources.RMC_Title_ExportToMNISXML);
                    }
                    bw.Dispose();
                };

                bw.RunWorkerAsync();
                // Shown right after the worker starts; only the completion handler hides it again
                // on success.
                Interaction.ShowWaitingIndicator();
            }

            // Returns false whether or not an export was started.
            return false;
        }

        /// <summary>
        /// Checks whether all selected devices belong to a product family that supports MNIS export
        /// </summary>
        /// <param name="pDevices">The selected devices</param>
        /// <returns></returns>
        private bool AllRadiosAreMNISType(IList<RadioBase> pDevices)
        {
            // Returns false at the first device outside the two accepted families; an empty list
            // yields true, though CanExecute only passes a single radio.
            foreach (var device in pDevices)
            {
                if (device.ProductFamily != Server.CommonDBConstants.ProductFamily.MOTOTRBOR7 && device.ProductFamily != Server.CommonDBConstants.ProductFamily.APX)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
