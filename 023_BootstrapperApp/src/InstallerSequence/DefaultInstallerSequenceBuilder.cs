using BootstrapperApp.Services.IOService;
using BootstrapperApp.SystemInfoCreator;
using BootstrapperApp.ViewModel;
using BootstrapperApp.ViewModel.Factory;
using Caliburn.Micro;
using HardwareInfo;
using BootstrapperApp.Services.LogService;

namespace BootstrapperApp.InstallerSequence
{
    /// <summary>
    /// Page order for RmOrDvd installs. It adds a features page after components and shows two
    /// licence pages.
    /// </summary>
    internal class DefaultInstallerSequenceBuilder(
        IEventAggregator eventAggregator,
        ILicenseViewModelFactory licenseViewModelFactory,
        IHardwareChecker hardwareChecker,
        IIOService ioService,
        ISystemInfoCreator systemInfoCreator,
        ILogService logService) : IInstallerSequenceBuilder
    {
        private readonly IEventAggregator _eventAggregator = eventAggregator;
        private readonly ILicenseViewModelFactory _licenseViewModelFactory = licenseViewModelFactory;
        private readonly IHardwareChecker _hardwareChecker = hardwareChecker;
        private readonly IIOService _ioService = ioService;
        private readonly ISystemInfoCreator _systemInfoCreator = systemInfoCreator;
        private readonly ILogService _logService = logService;

        public Installer.InstallerType ApplicationInstallerType => Installer.InstallerType.RmOrDvd;

        public LinkedList<IPage> Build()
        {
            // Pages appear in the order they are appended. Each Build call constructs new page
            // instances.
            var installerSequence = new LinkedList<IPage>();

            installerSequence.AddLast(new WelcomeViewModel(_eventAggregator));
            installerSequence.AddLast(new LanguagesViewModel(_eventAggregator));
            installerSequence.AddLast(new ComponentsViewModel(_eventAggregator));
            installerSequence.AddLast(new FeaturesViewModel(_eventAggregator));
            installerSequence.AddLast(new SystemInfoViewModel(_eventAggregator, _hardwareChecker, _systemInfoCreator));
            // The two licence pages are shown one after the other, in this order, before
            // destination selection.
            installerSequence.AddLast(_licenseViewModelFactory.Create("Licenses/PritatroSolutionsLicenseAgreement.rtf"));
            installerSequence.AddLast(_licenseViewModelFactory.Create("Licenses/RMLicenseAgreement.rtf"));
            installerSequence.AddLast(new DestinationViewModel(_eventAggregator, _hardwareChecker, _ioService));
            installerSequence.AddLast(new SummaryViewModel(_eventAggregator));
            installerSequence.AddLast(new InstallationViewModel(_eventAggregator));
            installerSequence.AddLast(new FinishViewModel(_eventAggregator, _ioService, _logService));

            return installerSequence;
        }
    }
}
