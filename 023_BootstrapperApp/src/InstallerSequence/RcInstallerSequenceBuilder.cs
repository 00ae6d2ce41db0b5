/*
 * Builds nine page view models in a fixed order into a new linked list on each call, passing each
 * page the injected services it uses.
 */
using BootstrapperApp.ViewModel;
using BootstrapperApp.ViewModel.Factory;
using Caliburn.Micro;
using Bootstrapper.Shared.Services;
using Bootstrapper.Shared.Services.Abstractions;
using IIOService = Bootstrapper.Shared.Services.IIoService;

namespace BootstrapperApp.InstallerSequence
{
    /// <summary>
    /// Page order for Rc installs (the RadioCentral client). Like the CPS sequence it installs one
    /// application, so it has no features page; its one licence page shows the company licence that
    /// the default sequence shows first.
    /// </summary>
    public class RcInstallerSequenceBuilder(
        IEventAggregator eventAggregator,
        ILicenseViewModelFactory licenseViewModelFactory,
        IHardwareChecker hardwareChecker,
        IIOService ioService,
        ISystemInfoCreator systemInfoCreator,
        ILogService logService,
        IBootstrapperService bootstrapperService,
        IRestartService restartService) : IInstallerSequenceBuilder
    {
        /// <summary>
        /// InstallerSequenceProvider picks this builder when this value equals the requested
        /// installer type.
        /// </summary>
        public Installer.InstallerType ApplicationInstallerType => Installer.InstallerType.Rc;

        public LinkedList<IPage> Build()
        {
            // A new list and new pages are made per call, so two built sequences share no page
            // state.
            var installerSequence = new LinkedList<IPage>();

            installerSequence.AddLast(new WelcomeViewModel(eventAggregator, bootstrapperService));
            installerSequence.AddLast(new LanguagesViewModel(eventAggregator, bootstrapperService));
            installerSequence.AddLast(new ComponentsViewModel(eventAggregator, bootstrapperService));
            installerSequence.AddLast(new SystemInfoViewModel(eventAggregator, hardwareChecker, systemInfoCreator, bootstrapperService));
            // The licence page comes from the factory, given the bundled file's relative path; it
            // sits after the system check and before the destination choice.
            installerSequence.AddLast(licenseViewModelFactory.Create("Licenses/PritatroSolutionsLicenseAgreement.rtf"));
            installerSequence.AddLast(new DestinationViewModel(eventAggregator, hardwareChecker, ioService, bootstrapperService));
            installerSequence.AddLast(new SummaryViewModel(eventAggregator, bootstrapperService));
            installerSequence.AddLast(new InstallationViewModel(eventAggregator, bootstrapperService));
            // Finish is the last node and the only page given the log and restart services.
            installerSequence.AddLast(new FinishViewModel(eventAggregator, ioService, logService, bootstrapperService, restartService));

            return installerSequence;
        }
    }
}
