/*
 * Builds the page list for the RmOrDvd installer type. It follows the same welcome-to-finish order
 * as the CPS builder. It also adds a features page after component selection and two license
 * pages, one per agreement file, before the destination page. Each Build call makes new view
 * models over the same injected services, and the factory builds each license page from its file
 * path.
 */
using BootstrapperApp.ViewModel;
using BootstrapperApp.ViewModel.Factory;
using Caliburn.Micro;
using Bootstrapper.Shared.Services;
using Bootstrapper.Shared.Services.Abstractions;
using IIOService = Bootstrapper.Shared.Services.IIoService;

namespace BootstrapperApp.InstallerSequence
{
    public class DefaultInstallerSequenceBuilder(
        IEventAggregator eventAggregator,
        ILicenseViewModelFactory licenseViewModelFactory,
        IHardwareChecker hardwareChecker,
        IIOService ioService,
        ISystemInfoCreator systemInfoCreator,
        ILogService logService,
        IBootstrapperService bootstrapperService,
        IRestartService restartService) : IInstallerSequenceBuilder
    {
        private readonly IEventAggregator _eventAggregator = eventAggregator;
        private readonly ILicenseViewModelFactory _licenseViewModelFactory = licenseViewModelFactory;
        private readonly IHardwareChecker _hardwareChecker = hardwareChecker;
        private readonly IIOService _ioService = ioService;
        private readonly ISystemInfoCreator _systemInfoCreator = systemInfoCreator;
        private readonly ILogService _logService = logService;
        private readonly IBootstrapperService _bootstrapperService = bootstrapperService;
        private readonly IRestartService _restartService = restartService;

        /// <summary>
        /// Tags this builder as the one for RmOrDvd.
        /// </summary>
        public Installer.InstallerType ApplicationInstallerType => Installer.InstallerType.RmOrDvd;

        /// <summary>
        /// Returns a new list on every call, so building twice yields two independent sets of pages
        /// that share the same services.
        /// </summary>
        public LinkedList<IPage> Build()
        {
            var installerSequence = new LinkedList<IPage>();

            installerSequence.AddLast(new WelcomeViewModel(_eventAggregator, _bootstrapperService));
            installerSequence.AddLast(new LanguagesViewModel(_eventAggregator, _bootstrapperService));
            installerSequence.AddLast(new ComponentsViewModel(_eventAggregator, _bootstrapperService));
            // Feature selection comes right after component selection and before system info.
            installerSequence.AddLast(new FeaturesViewModel(_eventAggregator, _bootstrapperService));
            installerSequence.AddLast(new SystemInfoViewModel(_eventAggregator, _hardwareChecker, _systemInfoCreator, _bootstrapperService));
            installerSequence.AddLast(_licenseViewModelFactory.Create("Licenses/PritatroSolutionsLicenseAgreement.rtf"));
            // There are two separate license pages, one per agreement, kept in this order.
            installerSequence.AddLast(_licenseViewModelFactory.Create("Licenses/RMLicenseAgreement.rtf"));
            // DestinationViewModel gets the hardware checker and IO service alongside the shared
            // ones.
            installerSequence.AddLast(new DestinationViewModel(_eventAggregator, _hardwareChecker, _ioService, _bootstrapperService));
            installerSequence.AddLast(new SummaryViewModel(_eventAggregator, _bootstrapperService));
            installerSequence.AddLast(new InstallationViewModel(_eventAggregator, _bootstrapperService));
            installerSequence.AddLast(new FinishViewModel(_eventAggregator, _ioService, _logService, _bootstrapperService, _restartService));

            return installerSequence;
        }
    }
}
