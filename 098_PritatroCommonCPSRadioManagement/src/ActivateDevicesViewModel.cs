using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Popup for activating radio licenses on the connected devices; all state lives in the
    /// shared CpsActivateRadioLicenseContext.
    /// </summary>
    public class ActivateDevicesViewModel : PopoupViewModelBase
    {
        public ActivateDevicesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CpsActivateRadioLicenseContext context)
            : base(eventAggregator, commandHandler)
        {
            this.ActivateRadioLicenseContext = context;
        }

        public CpsActivateRadioLicenseContext ActivateRadioLicenseContext { get; private set; }
    }
}
