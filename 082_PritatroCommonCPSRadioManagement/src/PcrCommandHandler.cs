/*
 * Supplies PCR-specific implementations for the command slots that the base command handler
 * exposes, so callers asking this handler for a command get a PCR variant. Most properties build a
 * new command object on every get, so no state carries over between uses.
 * PrepareScheduleJobCommand is the exception: it is built once and then cached. The event
 * aggregator is resolved from the global service locator in the resolver-taking constructor and
 * passed into the scheduling, firmware-upgrade and add-radio commands.
 */
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.CommandHandlerDIModule;

    public class PcrCommandHandler : CommandHandler
    {
        /// <summary>
        /// Backing field for the lazily created PrepareScheduleJobCommand; once set, every later
        /// access returns this same instance.
        /// </summary>
        private PcrPrepareScheduleJobCommand _pcrPrepareScheduleJobCommand;
        private readonly IEventAggregator _iEventAggregator;
        public PcrCommandHandler() : base(CommandHandlerDIModule.InstanceResolver.GetInstance)
        {

        }

        /// <summary>
        /// Only this constructor resolves the event aggregator; the value is read later by the
        /// properties that pass it into new commands.
        /// </summary>
        public PcrCommandHandler(IInstanceResolver instanceResolver) : base(instanceResolver)
        {
            this._iEventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        /// <summary>
        /// The null-coalescing assignment creates the command on first access and captures the
        /// aggregator value present at that moment; later accesses reuse that object.
        /// </summary>
        public override ICommandImplementation PrepareScheduleJobCommand => _pcrPrepareScheduleJobCommand ??
                                                                            (_pcrPrepareScheduleJobCommand = new PcrPrepareScheduleJobCommand(_iEventAggregator));

        /// <summary>
        /// Each access returns a fresh command, so two callers never share one instance of it.
        /// </summary>
        public override ICommandImplementation ResetIndentifiersCommand => new PcrResetIdentifiersCommand();

        public override ICommandImplementation PrepareResetIndentifiersCommand =>
            new PcrPrepareResetIdentifiersCommand();

        public override ICommandImplementation PrepareModifyCodeplugPasswordCommand =>
            new PcrPrepareModifyCodeplugPasswordCommand();

        public override ICommandImplementation ModifyCodeplugPasswordCommand => new PcrModifyCodeplugPasswordCommand();

        public override ICommandImplementation PrepareUpgradeFirmwareCommand =>
            new PcrPreparePackageForUpgradeFirmwareForConfigCommand();

        /// <summary>
        /// The firmware-selection slot is served by the upgrade command itself, built with the
        /// shared event aggregator.
        /// </summary>
        public override ICommandImplementation SelectFirmwareForUpgradeCommand => new PcrUpgradeFirmwareCommand(_iEventAggregator);

        public override ICommandImplementation RecoverFirmwareCommand => new PcrRecoverFirmwareCommand();

        public override ICommandImplementation SelectWarningRadiostoScheduleJobCommand =>
            new PcrSelectWarningRadiostoScheduleJobCommand();

        public override ICommandImplementation ScheduleJobCommand => new PcrScheduleJobCommand();
        /// <summary>
        /// The PrepareAddRadioCommand
        /// </summary>
        public override ICommandImplementation PrepareAddRadioCommand => new PcrPrepareAddRadioCommand();
        /// <summary>
        /// The AddDevice
        /// </summary>
        public override ICommandImplementation AddRadioCommand => new PcrAddDeviceCommand(_iEventAggregator);

        public override ICommandImplementation RestoreCommand => new PcrRestorePrepareScheduleJobCommand();

        /// <summary>
        /// The PrepareSelectLanguagePackCommand
        /// </summary>
        public override ICommandImplementation PrepareSelectLanguagePackCommand => new PcrPrepareChooseLanguageCommand();

        /// <summary>
        /// The SelectLanguagePackCommand
        /// </summary>
        public override ICommandImplementation SelectLanguagePackCommand => new PcrChooseLanguageCommand();

        /// <summary>
        /// The PrepareImportPackagesCommand
        /// </summary>
        public override ICommandImplementation PrepareImportPackagesCommand => new PcrPrepareImportPackagesCommand();

        /// <summary>
        /// The PrepareSelectGeneralPackagesCommand
        /// </summary>
        public override ICommandImplementation PrepareSelectGeneralPackagesCommand =>
            new PcrPrepareSelectProvisioningPackagesCommand();

        /// <summary>
        /// The SelectGeneralPackagesCommand
        /// </summary>
        public override ICommandImplementation SelectGeneralPackagesCommand => new PcrSelectProvisioningPackagesCommand();


        public override ICommandImplementation PrepareAddConfigurationCommand => new PcrPrepareNewConfigurationCommand();
        public override ICommandImplementation AddConfigurationCommand => new PcrNewConfigurationCommand();

        public override ICommandImplementation ExportToMNISXMLCommand => new ExportMnisxmlCommand();


        public override ICommandImplementation PrepareGenerateQRCodeCommand => new PcrPrepareGenerateQrCodeCommand();

        public override ICommandImplementation GenerateQRCodeCommand => new PcrGenerateQrCodeCommand();
    }
}
