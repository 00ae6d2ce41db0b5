/*
 * Shows which devices are registered under the first selected license feature. ExecuteCmd queries
 * the serial numbers for that feature's activation ID and stores them in the license context as
 * status entries. It then reads the status back from the context to build the dialog context, so
 * the dialog shows the context's view after the update.
 */
using system=System;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    using LocalService.UIContextValidator;

    using CommonBase.Utility;

    using Pritatro.CommonCPS.RadioManagement.Converters;

    using commonLicensing;

    internal class QueryCpsRegisteredDevicesCommand : CpsCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var cpsLicenseContext = paras[0] as ICpsLicenseContextManager;
            if (cpsLicenseContext == null)
            {
                return false;
            }
            // The command is enabled only when IsOneFeatureSelected holds; ExecuteCmd reads the
            // first selected feature.
            return cpsLicenseContext.IsOneFeatureSelected();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var  serialNumbers = new ObservableCollectionFast<CpsDeviceLicenseStatus>();
            var cpsLicenseContext = paras[0] as ICpsLicenseContextManager;
            if (cpsLicenseContext != null)
            {
                var actID = cpsLicenseContext.GetSelectedFeatures()[0].ActivationID;

                IEnumerable<string> quearySerialNumbers = CommonLicenseInterface.GetDevicesQuery(actID, false);
                foreach (var serialNum in quearySerialNumbers)
                {
                    var viewDevice = new CpsDeviceLicenseStatus() { SerialNumber = serialNum  };
                    serialNumbers.Add(viewDevice);
                }
                cpsLicenseContext.UpdateLicenseStatus(serialNumbers);

                // If the second command argument is a string it becomes the dialog title;
                // otherwise Title is null.
                var windowContext = new CpsViewRegisteredDevicesContext()
                {
                    RegisteredSerialNumbers = cpsLicenseContext.GetLicenseStatus(),
                    Title = paras[1] as string,
                    StatusCaption = cpsLicenseContext.GetCaptionString()
                };
                windowContext.StatusViewSerialNumbers();
                this.CpsInternalInstances.Interaction.ShowCpsLicenseStatusDialog(windowContext);
            }
            // The command returns null; its effect is the dialog.
            return null;
        }
    }
}
