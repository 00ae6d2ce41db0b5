/*
 * Runs the shared first step of single-radio operations. ExecuteCmd takes an SROOperationMode,
 * builds a device-selection context for it and shows the device-selection confirmation dialog.
 * Building the context runs a precheck and then lists devices through the overridable
 * ListConnectedDevices, which subclasses filter by connection mode; it fails with NoRadioDetected
 * when no device remains. An SROWriteRadioContext passed as the second argument is attached to the
 * selection context.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreSroCommandBase : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length == 0 || !(paras[0] is SROOperationMode))
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params Object[] paras)
        {
            SROOperationMode mode = (SROOperationMode)paras[0];
            SROSelectRadioContext context = this.GenerateSROSelectRadioContext(mode);
            // A null context means the precheck refused the operation, so false is returned and no
            // dialog is shown.
            if (context == null)
            {
                return false;
            }

            // The write context is attached only when exactly two arguments are given.
            if (paras.Length == 2 && paras[1] is SROWriteRadioContext)
            {
                context.WriteRadioContext = paras[1] as SROWriteRadioContext;
            }

            Interaction.ShowSRODeviceSelectionConfirmationDialog(context);

            return true;
        }

        protected SROSelectRadioContext GenerateSROSelectRadioContext(SROOperationMode actionMode)
        {
            string oprationString = SroUtility.ModeToString(actionMode);
            if (!SroUtility.PreCheckCanDoSROOperation(oprationString))
            {
                return null;
            }

            SROSelectRadioContext context;
            // CommonException types pass through unchanged. Any other failure, such as one from
            // the device service, is reported as NoRadioDetected.
            try
            {
                string title = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.RMC_Confirmation_SROSelectDevice, oprationString);

                List<SRODeviceItem> devices = ListConnectedDevices();
                if (devices == null || devices.Count <= 0)
                {
                    throw new LegacyCommonException(CommonErrorCode.NoRadioDetected);
                }

                context = new SROSelectRadioContext(title, actionMode);
                context.Devices.AddRange(devices);
                // A lone device is preselected; with several devices the user must choose.
                if (context.Devices.Count == 1)
                {
                    context.SelectedDevices.Add(context.Devices[0]);
                }

            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.NoRadioDetected);
            }

            return context;
        }

        /// <summary>
        /// Subclasses override this to filter the service's list; the base returns it unfiltered.
        /// </summary>
        protected virtual List<SRODeviceItem> ListConnectedDevices()
        {
            return ServiceContainer.Instance.SingleRadioOperationService.ListConnectedDevicesForSRO(5u);
        }
    }
}
