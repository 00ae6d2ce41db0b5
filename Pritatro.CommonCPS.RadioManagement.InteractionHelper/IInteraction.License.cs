using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// The licence dialogs: application licences, and the radio licences of the desktop program.
    /// </summary>
    public partial interface IInteraction
    {
        void ShowCpsLicenseStatusDialog(CpsDeviceLicenseContextBase context);

        void ShowCpsSelectActivateDevicesDialog(CpsActivateRadioLicenseContext context);

        void ShowCpsQueryEidFeaturesDialog(CpsDeviceLicenseContextBase context);

        void ShowCpsQueryEidDevicesDialog(CpsDeviceLicenseContextBase context);

        void ShowCpsAddLicensingDevicesDialog(CpsDeviceLicenseContextBase context);

        void ShowCpsAddRegisterDevicesDialog(CpsRegisterRadioLicenseContext context);

        void ShowCpsAppLicenseDialog();

        void ShowCpsRegisterAppLicenseDialog(RegisterApplicationLicenseContext context);

        void ShowRegisterApplicationLicenseDialog(RegisterApplicationLicenseContext context);

        /// <summary>
        /// The chosen licence file's path; null when the dialog is cancelled.
        /// </summary>
        string ShowOpenFileDialogForLicense();
    }
}
