/*
 * Acts as a lazily filled container of CPS services that command code reads through properties,
 * adding operation, validation, password, progress bar, archive and license services to the shared
 * container it extends. Each getter returns its backing field if set; otherwise it fetches or
 * builds the default object, stores it and returns it. Assigning through a setter replaces the
 * default, and assigning null makes the next read rebuild it. Several defaults are built from
 * static instances rather than from this container's own properties, so a replacement assigned to
 * one property does not reach objects built by another.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.Password;
    using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
    using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
    using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;

    public class CpsInternalInstances : InternalInstances, ICpsInternalInstances
    {
        private ICpsOperation _cpsOperation;
        private ICpsValidationService _cpsValidationService;
        private IPasswordValidator _passwordValidator;
        private IProgressBarService _progressBarService;
        private IArchiveOperationCreator _archiveOperationCreator;
        private IArchiveHandler _archiveHandler;
        private ICpsDeviceLicense _cpsDeviceLicense;

        public ICpsOperation CpsOperation
        {
            get => _cpsOperation ?? (_cpsOperation = RadioManagement.SharedServices.CPS.CpsOperation.Instance);
            set => _cpsOperation = value;
        }

        public ICpsValidationService CpsValidationService
        {
            get => _cpsValidationService ?? (_cpsValidationService = CpsValidationFactory.ValidationInstance); 
            set => _cpsValidationService = value;
        }

        public IPasswordValidator PasswordValidator
        {
            // Built from CpsOperation.Instance, not from the CpsOperation property, so a value
            // assigned to that property is not passed into a default validator.
            get => _passwordValidator ?? (_passwordValidator = new PasswordValidator(
                InteractionHelper.InteractionFactory.GetInstance(),
                 RadioManagement.SharedServices.CPS.CpsOperation.Instance,
                 new RadioManagement.SharedServices.DeviceInfoVerifier()));
            set => _passwordValidator = value;
        }

        public IProgressBarService ProgressBarService
        {
            // The measurer is copied in when the service is created; later changes reach it only
            // through UpdatePerformanceMeasurer.
            get => _progressBarService ?? (_progressBarService = 
                new ProgressBarService { Measurer = PerformanceMeasurer});
            set => _progressBarService = value;
        }

        public IArchiveOperationCreator ArchiveOperationCreator
        {
            // The creator receives this container itself rather than single services.
            get => _archiveOperationCreator ?? (_archiveOperationCreator = new ArchiveOperationCreator(this));
            set => _archiveOperationCreator = value;
        }

        public IArchiveHandler ArchiveHandler
        {
            get => _archiveHandler ?? (_archiveHandler = 
                new ArchiveHandler(
                    RadioManagement.SharedServices.CPS.CpsOperation.Instance, 
                    ConfigManagement.ConfigEditorServiceFactory.Instance));
            set => _archiveHandler = value;
        }

        public ICpsDeviceLicense CpsDeviceLicense
        {
            get => _cpsDeviceLicense ?? (_cpsDeviceLicense = RadioManagement.SharedServices.CPS.CpsDeviceLicense.Instance);
            set => _cpsDeviceLicense = value;
        }

        public override void UpdatePerformanceMeasurer(Pritatro.Common.LogUtility.PerformanceMeasurement.IPerformanceMeasurer performanceMeasurer)
        {
            // The base call must run first because it stores the new measurer that the next line
            // copies into the progress bar service. Reading ProgressBarService on the next line
            // creates that service if it does not exist yet.
            base.UpdatePerformanceMeasurer(performanceMeasurer);
            this.ProgressBarService.Measurer = this.PerformanceMeasurer;
        }
    }
}
