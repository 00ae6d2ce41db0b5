/*
 * Requests the license views for devices and for the application by publishing each context on the
 * shared event aggregator, so callers never hold a reference to those views. Four of the device
 * requests take the common CpsDeviceLicenseContextBase, so one context type serves the status,
 * feature, device query and add-device views. Only the license file picker is opened directly, and
 * it returns one path or null.
 */
using Microsoft.Win32;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial class Interaction
    {
        public void ShowCpsLicenseStatusDialog(CpsDeviceLicenseContextBase context)
        {
            _eventAggregator.GetEvent<ShowCpsLicenseStatusViewRequestedEvent>().Publish(context);
        }

        public void ShowCpsSelectActivateDevicesDialog(CpsActivateRadioLicenseContext context)
        {
            _eventAggregator.GetEvent<ShowCpsSelectActivateDevicesViewRequestedEvent>().Publish(context);
        }

        public void ShowCpsQueryEidFeaturesDialog(CpsDeviceLicenseContextBase context)
        {
            _eventAggregator.GetEvent<ShowCpsQueryEidFeaturesViewRequestedEvent>().Publish(context);
        }

        public void ShowCpsQueryEidDevicesDialog(CpsDeviceLicenseContextBase context)
        {
            _eventAggregator.GetEvent<ShowCpsQueryEidDevicesRequestedEvent>().Publish(context);
        }

        public void ShowCpsAddLicensingDevicesDialog(CpsDeviceLicenseContextBase context)
        {
            _eventAggregator.GetEvent<ShowCpsAddLicensingDevicesViewRequestedEvent>().Publish(context);
        }

        public void ShowCpsAddRegisterDevicesDialog(CpsRegisterRadioLicenseContext context)
        {
            _eventAggregator.GetEvent<ShowCpsAddRegisterDevicesViewRequestedEvent>().Publish(context);
        }

        public void ShowCpsAppLicenseDialog()
        {
            // The payload is null, so this request carries no data to its subscriber.
            _eventAggregator.GetEvent<ShowCpsAppLicenseViewRequestedEvent>().Publish(null);
        }

        public void ShowCpsRegisterAppLicenseDialog(RegisterApplicationLicenseContext context)
        {
            _eventAggregator.GetEvent<ShowCpsRegisterAppLicenseViewRequestedEvent>().Publish(context);
        }

        public void ShowRegisterApplicationLicenseDialog(RegisterApplicationLicenseContext context)
        {
            // This takes the same context type as ShowCpsRegisterAppLicenseDialog but publishes a
            // different event, so a different subscriber handles it.
            _eventAggregator.GetEvent<ShowRegisterApplicationLicenseDialogRequestedEvent>().Publish(context);
        }

        public string ShowOpenFileDialogForLicense()
        {
            var dialog = new OpenFileDialog { Filter = Resources.RMC_Filter_License };
            // The picker allows a single selection filtered to license files, so FileName is the
            // one chosen path. Both false and null from ShowDialog give null.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}
