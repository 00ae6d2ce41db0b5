/*
 * Popup view model that exposes a license status context and one action: UpdateDevice closes the
 * popup and then runs the command handler's prepare-update-device command.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;


namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public class LicenseStatusViewModel : PopoupViewModelBase
    {
        public LicenseStatusViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,CpsDeviceLicenseContextBase cpsLicenseStatus)
            : base(eventAggregator, commandHandler)
        {
            this.StatusContext = cpsLicenseStatus;
            this.UpdateDeviceCommand = new DelegateCommand(this.UpdateDevice);
        }

        public DelegateCommand UpdateDeviceCommand { get; }

        /// <summary>
        /// Set once from the constructor argument and read-only afterwards; this class's own
        /// methods never read it.
        /// </summary>
        public CpsDeviceLicenseContextBase StatusContext { get; }

        public void UpdateDevice()
        {
            this.CloseCommand.Execute();
            // Runs without arguments, after the popup has already been closed.
            this.CommandHandler.PrepareUpdateDeviceCommand.Execute();
        }
    }
}
