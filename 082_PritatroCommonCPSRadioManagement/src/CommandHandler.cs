namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using LocalService;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications;
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense;
    using Pritatro.CommonCPS.RadioManagement.Command.CPS.Password;
    using Pritatro.CommonCPS.RadioManagement.Common;
    using Pritatro.CommonCPS.RadioManagement.CPS;
    using Pritatro.CommonCPS.RadioManagement.CPS.ArchiveProtection;
    using Pritatro.CommonCPS.RadioManagement.CPS.KeyViewPassword;
    using Pritatro.CommonCPS.RadioManagement.Events;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.PCRSystem;
    using System;
    using System.Windows;
    using CopySetsCommand = CommonCPS.RadioManagement.Command.CopyPaste.CopySetsCommand;
    using ShowArchivePasswordViewCommand = CPS.ShowArchivePasswordViewCommand;
    using UpdateArchivePasswordCommand = RadioManagement.CPS.Password.ArchivePassword.UpdateArchivePasswordCommand;

    /// <summary>
    /// class <see cref="CommandHandler"/>.
    /// </summary>
    public abstract class CommandHandler : MarshalByRefObject, ICommandHandler, IArchivePasswordICommandImplementation, IKeyViewPasswordICommandImplementation
    {
        /// <summary>
        /// Set once by the constructor and read-only afterwards. Of the actions defined here, only
        /// ConvertRadioInBatchCommand takes its instance from this resolver. Every other action is
        /// built with "new", and a fresh object is created on each property read, so callers never
        /// share an action instance. The field is protected so subclasses can resolve their own
        /// actions, including the abstract scheduling, restore, package import and
        /// configuration-add ones, from the same container.
        /// </summary>
        protected readonly CommandHandlerDIModule.IInstanceResolver InstanceResolver;

        /// <summary>
        /// Gets PrepareScheduleJobCommand
        /// </summary>
        public abstract ICommandImplementation PrepareScheduleJobCommand { get; }

        /// <summary>
        /// Gets ScheduleJobCommand
        /// </summary>
        public abstract ICommandImplementation ScheduleJobCommand { get; }

        /// <summary>
        /// Gets RestoreCommand
        /// </summary>
        public abstract ICommandImplementation RestoreCommand { get; }

        /// <summary>
        /// Gets PrepareImportPackagesCommand
        /// </summary>
        public abstract ICommandImplementation PrepareImportPackagesCommand { get; }

        /// <summary>
        /// Gets PrepareAddConfigurationCommand
        /// </summary>
        public abstract ICommandImplementation PrepareAddConfigurationCommand { get; }

        /// <summary>
        /// Gets AddConfigurationCommand
        /// </summary>
        public abstract ICommandImplementation AddConfigurationCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandHandler"/> class.
        /// </summary>
        /// <param name="instanceResolver">instanceResolver for DI</param>
        protected CommandHandler(CommandHandlerDIModule.IInstanceResolver instanceResolver) 
        {
            // The resolver is stored without a null check. If it is null, construction still
            // succeeds and every "new"-based action keeps working. Only reading
            // ConvertRadioInBatchCommand then throws a NullReferenceException, so the failure
            // appears later, at the first access.
            InstanceResolver = instanceResolver;
        }

        /// <summary>
        /// Gets PrepareAddKeyCommand
        /// </summary>
        public ICommandImplementation PrepareAddKeyCommand => new PrepareAddKeyCommand();

        /// <summary>
        /// Gets PrepareEditKeyCommand
        /// </summary>
        public ICommandImplementation PrepareEditKeyCommand => new PrepareEditKeyCommand();

        /// <summary>
        /// Gets AddOTAPKeyCommand
        /// </summary>
        public ICommandImplementation AddOTAPKeyCommand => new AddOtapKeyCommand();

        /// <summary>
        /// Gets EditOTAPKeyCommand
        /// </summary>
        public ICommandImplementation EditOTAPKeyCommand => new EditOTAPKeyCommand();

        /// <summary>
        /// Gets AddPrivacyKeyCommand
        /// </summary>
        public ICommandImplementation AddPrivacyKeyCommand => new AddPrivacyKeyCommand();

        /// <summary>
        /// Gets EditPrivacyKeyCommand
        /// </summary>
        public ICommandImplementation EditPrivacyKeyCommand => new EditPrivacyKeyCommand();

        /// <summary>
        /// Gets DeleteKeysCommand
        /// </summary>
        public ICommandImplementation DeleteKeysCommand => new DeleteKeyCommand();

        /// <summary>
        /// Gets EditKeyCommand
        /// </summary>
        public ICommandImplementation EditKeyCommand => new EditKeyCommand();

        /// <summary>
        /// Gets AddRASKeyCommand
        /// </summary>
        public ICommandImplementation AddRASKeyCommand => new AddRasKeyCommand();

        /// <summary>
        /// Gets EditRASKeyCommand
        /// </summary>
        public ICommandImplementation EditRASKeyCommand => new EditRASKeyCommand();

        /// <summary>
        /// Gets AddSymmetricKeyCommand
        /// </summary>
        public ICommandImplementation AddSymmetricKeyCommand => new AddSymmetricKeyCommand();

        /// <summary>
        /// Gets EditSymmetricKeyCommand
        /// </summary>
        public ICommandImplementation EditSymmetricKeyCommand => new EditSymmetricKeyCommand();

        /// <summary>
        /// Gets AddPreSharedKeyCommand
        /// </summary>
        public ICommandImplementation AddPreSharedKeyCommand => new AddPreSharedKeyCommand();

        /// <summary>
        /// Gets EditPreSharedKeyCommand
        /// </summary>
        public ICommandImplementation EditPreSharedKeyCommand => new EditPreSharedKeyCommand();

        /// <summary>
        /// Gets AddGroupCommand
        /// </summary>
        public ICommandImplementation AddGroupCommand => new AddGroupCommand();

        /// <summary>
        /// Gets DeleteGroupCommand
        /// </summary>
        public ICommandImplementation DeleteGroupCommand => new DeleteGroupCommand();

        /// <summary>
        /// Gets RenameGroupCommand
        /// </summary>
        public ICommandImplementation RenameGroupCommand => new RenameGroupCommand();

        /// <summary>
        /// Gets MoveDeviceCommand
        /// </summary>
        public ICommandImplementation MoveDeviceCommand => new MoveDeviceCommand();

        /// <summary>
        /// Gets MoveDeviceBatchCommand
        /// </summary>
        public ICommandImplementation MoveDeviceBatchCommand => new MoveDeviceBatchCommand();

        /// <summary>
        /// Gets PrepareMoveDeviceBatchCommand
        /// </summary>
        public ICommandImplementation PrepareMoveDeviceBatchCommand => new PrepareMoveDeviceBatchCommand();

        /// <summary>
        /// Gets RefreshGroupCommand
        /// </summary>
        public ICommandImplementation RefreshGroupCommand => new RefreshGroupCommand();

        /// <summary>
        /// Gets UpdateGroupCommand
        /// </summary>
        public ICommandImplementation UpdateGroupCommand => new UpdateGroupCommand();

        /// <summary>
        /// Gets AddRadioCommand
        /// </summary>
        public virtual ICommandImplementation AddRadioCommand => new NullCommand();

        /// <summary>
        /// Gets UpgradeLanguageInRadioCommand
        /// </summary>
        public ICommandImplementation UpgradeLanguageInRadioCommand => new UpgradeLanguageInRadioCommand();

        /// <summary>
        /// Gets PrepareModifyCodeplugPasswordCommand
        /// </summary>
        public virtual ICommandImplementation PrepareModifyCodeplugPasswordCommand => new NullCommand();

        /// <summary>
        /// Gets ModifyCodeplugPasswordCommand
        /// </summary>
        public virtual ICommandImplementation ModifyCodeplugPasswordCommand => new NullCommand();

        /// <summary>
        /// PrepareAddRadioCommand
        /// </summary>
        public virtual ICommandImplementation PrepareAddRadioCommand => new NullCommand();

        /// <summary>
        /// Gets SaveRadioCommand
        /// </summary>
        public ICommandImplementation SaveRadioCommand => new EditRadioCommand();

        /// <summary>
        /// Gets CancelJobCommand
        /// </summary>
        public ICommandImplementation CancelJobCommand => new CancelJobCommand();

        /// <summary>
        /// Gets SelectTemplateCommand
        /// </summary>
        public ICommandImplementation SelectTemplateCommand => new ApplyTemplateCommand();

        /// <summary>
        /// Gets ExportRadioCommand
        /// </summary>
        public ICommandImplementation ExportRadioCommand => new ExportCodeplugCommand();

        /// <summary>
        /// Gets ExportToMNISXMLCommand
        /// </summary>
        public virtual ICommandImplementation ExportToMNISXMLCommand => new NullCommand();

        /// <summary>
        /// Gets ImportRadioConfigurationCommand
        /// </summary>
        public ICommandImplementation ImportRadioConfigurationCommand => new ImportRadioConfigurationCommand(null, null);

        /// <summary>
        /// Gets SelectConfigurationCommand
        /// </summary>
        public ICommandImplementation SelectConfigurationCommand => new ApplyConfigurationCommand();

        /// <summary>
        /// Gets PrepareSelectConfigurationCommand
        /// </summary>
        public ICommandImplementation PrepareSelectConfigurationCommand => new SelectConfigurationCommand();

        /// <summary>
        /// Gets PrepareSelectMVOCommand
        /// </summary>
        public virtual ICommandImplementation PrepareSelectMVOCommand => new PrepareSelectMvoCommand();

        /// <summary>
        /// Gets SelectMVOCommand
        /// </summary>
        public ICommandImplementation SelectMVOCommand => new SelectMvoCommand();

        /// <summary>
        /// Gets ImportRadiosCommand
        /// </summary>
        public ICommandImplementation ImportRadiosCommand => new ImportRadioCommand(null, null);

        /// <summary>
        /// Gets PrepareImportRadiosCommand
        /// </summary>
        public ICommandImplementation PrepareImportRadiosCommand => new PrepareImportRadiosCommand(null, null);

        /// <summary>
        /// Gets ImportFileToRadioGridCommand
        /// </summary>
        public ICommandImplementation ImportFileToRadioGridCommand => new ImportFileToRadioGridCommand();

        /// <summary>
        /// Gets ImportFileToEmbeddedSetGridCommand
        /// </summary>
        public ICommandImplementation ImportFileToEmbeddedSetGridCommand => new Common.ImportFileToEmbeddedSetGridCommand();

        /// <summary>
        /// Gets ExportGridToFileCommand
        /// </summary>
        public ICommandImplementation ExportGridToFileCommand => new ExportGridToFileCommand(SharedServices.ServiceContainer.Instance.GroupService);

        /// <summary>
        /// Gets DeleteRadiosCommand
        /// </summary>
        public ICommandImplementation DeleteRadiosCommand => new DeleteDeviceCommand();

        /// <summary>
        /// Gets PrepareUpgradeFirmwareCommand
        /// </summary>
        public virtual ICommandImplementation PrepareUpgradeFirmwareCommand => new NullCommand();

        /// <summary>
        /// Gets SelectFirmwareForUpgradeCommand
        /// </summary>
        public virtual ICommandImplementation SelectFirmwareForUpgradeCommand => new NullCommand();

        /// <summary>
        /// Gets RecoverFirmwareCommand
        /// </summary>
        public virtual ICommandImplementation RecoverFirmwareCommand => new NullCommand();

        /// <summary>
        /// Gets DiscardCodeplugCommand
        /// </summary>
        public ICommandImplementation DiscardCodeplugCommand => new DiscardCodeplugCommand();

        /// <summary>
        /// Gets ResetIndentifiersCommand
        /// </summary>
        public virtual ICommandImplementation ResetIndentifiersCommand => new ResetIdentifiersCommand();

        /// <summary>
        /// Gets SelectWarningRadiostoScheduleJobCommand
        /// </summary>
        public virtual ICommandImplementation SelectWarningRadiostoScheduleJobCommand => new NullCommand();

        /// <summary>
        /// Gets CancelRunningJobsCommand
        /// </summary>
        public ICommandImplementation CancelRunningJobsCommand => new CancelRunningJobsCommand();

        /// <summary>
        /// Gets prepareResetIndentifiersCommand
        /// </summary>
        public virtual ICommandImplementation PrepareResetIndentifiersCommand => new PrepareResetIdentifiersCommand();

        /// <summary>
        /// Gets ShowLanguageDetailInfoCommand
        /// </summary>
        public ICommandImplementation ShowLanguageDetailInfoCommand => new ShowLanguageDetailInfomationCommand();

        /// <summary>
        /// Gets showVADetailInfoCommand
        /// </summary>
        public ICommandImplementation ShowVADetailInfoCommand => new ShowVaDetailInfomationCommand();

        /// <summary>
        /// Gets CopyRadioIdentityCommand
        /// </summary>
        public ICommandImplementation CopyRadioIdentityCommand => new CopyRadioIdentityCommand();

        /// <summary>
        /// Gets PasteRadioIdentityCommand
        /// </summary>
        public ICommandImplementation PasteRadioIdentityCommand => new PasteRadioIdentityCommand();

        /// <summary>
        /// Gets SubmitPasteValueCommand
        /// </summary>
        public ICommandImplementation SubmitPasteValueCommand => new SubmitRadioPasteValueCommand();

        /// <summary>
        /// Gets ShowPCRDeviceCertificateDetailInfoCommand.
        /// </summary>
        public ICommandImplementation ShowPCRDeviceCertificateDetailInfoCommand => new ShowPcrDeviceCertificateDetailInfomationCommand();

        /// <summary>
        /// Gets ShowRadioDetailsCommand.
        /// </summary>
        public ICommandImplementation ShowRadioDetailsCommand => new ShowRadioDetailsCommand();

        /// <summary>
        /// Gets PrepareReportsInRadioViewCommmand
        /// </summary>
        public ICommandImplementation PrepareReportsInRadioViewCommmand => new PrepareReportsInRadioViewCommmand();

        /// <summary>
        /// Gets ShowTemplateLanguageDetailInfoCommand
        /// </summary>
        public ICommandImplementation ShowTemplateLanguageDetailInfoCommand => new ShowTemplateLanguageDetailInfomationCommand();

        /// <summary>
        /// Gets ShowTemplateVADetailInfoCommand
        /// </summary>
        public ICommandImplementation ShowTemplateVADetailInfoCommand => new ShowTemplateVaDetailInfomationCommand();

        /// <summary>
        /// Gets DeleteTemplatesCommand
        /// </summary>
        public ICommandImplementation DeleteTemplatesCommand => new DeleteTemplatesCommand();

        /// <summary>
        /// Gets CancelSaveTemplateAsCommand
        /// </summary>
        public ICommandImplementation CancelSaveTemplateAsCommand => new CancelSaveTemplateAsCommand();

        /// <summary>
        /// Gets EditTemplateCommand
        /// </summary>
        public ICommandImplementation EditTemplateCommand => new EditTemplateCommand();

        /// <summary>
        /// Gets ImportTemplatesCommand
        /// </summary>
        public ICommandImplementation ImportTemplatesCommand => new ImportTemplateCommand();

        /// <summary>
        /// Gets SaveTemplateAsCommand
        /// </summary>
        public ICommandImplementation SaveTemplateAsCommand => new SaveTemplateAsCommand();

        /// <summary>
        /// Gets SaveTemplateCommand
        /// </summary>
        public ICommandImplementation SaveTemplateCommand => new EditTemplateColumnCommand();

        /// <summary>
        /// Gets SaveTemplateCommandFromCPS
        /// </summary>
        public ICommandImplementation SaveTemplateCommandFromCPS => new SaveTemplateCommandFromCps();

        /// <summary>
        /// Gets PrepareSelectLanguagePackCommand
        /// </summary>
        public virtual ICommandImplementation PrepareSelectLanguagePackCommand => new NullCommand();

        /// <summary>
        /// Gets SelectLanguagePackCommand
        /// </summary>
        public virtual ICommandImplementation SelectLanguagePackCommand => new NullCommand();

        /// <summary>
        /// Gets SavePackageCommand
        /// </summary>
        public ICommandImplementation SavePackageCommand => new EditPackageColumnCommand();

        /// <summary>
        /// Gets ImportLanguagePackCommand
        /// </summary>
        public ICommandImplementation ImportLanguagePackCommand => new ImportLanguagePackageCommand();

        /// <summary>
        /// Gets PrepareSelectGeneralPackagesCommand
        /// </summary>
        public virtual ICommandImplementation PrepareSelectGeneralPackagesCommand => new NullCommand();

        /// <summary>
        /// Gets SelectGeneralPackagesCommand
        /// </summary>
        public virtual ICommandImplementation SelectGeneralPackagesCommand => new NullCommand();

        /// <summary>
        /// Gets DeletePackagesCommand
        /// </summary>
        public ICommandImplementation DeletePackagesCommand => new DeletePackageCommand();

        /// <summary>
        /// Gets AddSelectedDevices
        /// </summary>
        public ICommandImplementation AddSelectedDevices => new AddSelectedDevices();

        /// <summary>
        /// Gets AddSelectedControllerCommand
        /// </summary>
        public ICommandImplementation AddSelectedControllerCommand => new AddSelectedControllerCommand();

        /// <summary>
        /// Gets the value of RemoveSelectedDevices
        /// </summary>
        public ICommandImplementation RemoveSelectedDevices => new RemoveSelectedDevices();

        /// <summary>
        /// Gets the value of RemoveSelectedControllerCommand
        /// </summary>
        public ICommandImplementation RemoveSelectedControllerCommand => new RemoveSelectedControllerCommand();

        /// <summary>
        /// Gets ClearAllEIDHistory
        /// </summary>
        public ICommandImplementation ClearAllEIDHistory => new ClearAllCommand();

        /// <summary>
        /// Gets ClearAllCMSCEIDHistory
        /// </summary>
        public ICommandImplementation ClearAllCMSCEIDHistory => new ClearAllCmscCommand();

        /// <summary>
        /// Gets the value of QueryEIDCommand
        /// </summary>
        public ICommandImplementation QueryEIDCommand => new QueryEidCommand();

        /// <summary>
        /// Gets RegisterRadioLicenseCommand
        /// </summary>
        public ICommandImplementation RegisterRadioLicenseCommand => new SubmitLicenseAssignmentCommand();

        /// <summary>
        /// Gets RegisterMCLicenseCommand
        /// </summary>
        public ICommandImplementation RegisterMCLicenseCommand => new SubmitCmscLicenseAssignmentCommand();

        /// <summary>
        /// Gets SaveRadioLicenseCommand
        /// </summary>
        public ICommandImplementation SaveRadioLicenseCommand => new UpdateRadioFeatureCommand();

        /// <summary>
        /// Gets FilterAvailableDevicesCommand
        /// </summary>
        public ICommandImplementation FilterAvailableDevicesCommand => new FilterAvailableDevicesCommand();

        /// <summary>
        /// Gets FilterAvailableCMSCCommand
        /// </summary>
        public ICommandImplementation FilterAvailableCMSCCommand => new FilterAvailableCmscCommand();
        #region Templates Command

        /// <summary>
        /// Gets ApplyTemplatetoRelatedRadiosCommand
        /// </summary>
        public ICommandImplementation ApplyTemplatetoRelatedRadiosCommand => new ApplyTemplatetoRelatedRadiosCommand();
        #endregion

        /// <summary>
        /// Gets PrepareRegisterRadioLicense
        /// </summary>
        public ICommandImplementation PrepareRegisterRadioLicense => new PrepareRegisterRadioLicenseDialogCommand();

        /// <summary>
        /// Gets the value of RecoverApplicationLicensesCommand.
        /// </summary>
        public ICommandImplementation RecoverApplicationLicensesCommand => new RecoverAppLicenseCommand();

        /// <summary>
        /// Gets the value of RecoverRadioLicensesCommand.
        /// </summary>
        public ICommandImplementation RecoverRadioLicensesCommand => new RecoverRadioLicenseCommand();

        /// <summary>
        /// Gets the value of RecoverCMSCLicensesCommand.
        /// </summary>
        public ICommandImplementation RecoverCMSCLicensesCommand => new RecoverCmscLicenseCommand();

        /// <summary>
        /// Gets the value of RegistRadioFeatureGroupChangeCommand
        /// </summary>
        public ICommandImplementation RegistRadioFeatureGroupChangeCommand => new RegistRadioFeatureGroupChangeCommand();

        /// <summary>
        /// Gets the value of RegistCMSCFeatureGroupChangeCommand
        /// </summary>
        public ICommandImplementation RegistCMSCFeatureGroupChangeCommand => new RegistCmscFeatureGroupChangeCommand();

        /// <summary>
        /// Gets the value of RestoreRadioLicenseCommand
        /// </summary>
        public ICommandImplementation RestoreRadioLicenseCommand => new RestoreRadioLicenseCommand();

        /// <summary>
        /// Gets the value of RestoreCMSCLicenseCommand
        /// </summary>
        public ICommandImplementation RestoreCMSCLicenseCommand => new RestoreCmscLicenseCommand();

        /// <summary>
        /// Gets the value of PrepareRegisterApplicationLicenseCommand
        /// </summary>
        public ICommandImplementation PrepareRegisterApplicationLicenseCommand => new PrepareRegisterAppLicenseDialogCommand();

        /// <summary>
        /// Gets the value of RegisterApplicationLicenseCommand
        /// </summary>
        public ICommandImplementation RegisterApplicationLicenseCommand => new SubmitAppLicenseCommand();

        /// <summary>
        /// Gets the value of GetHostIDCommand
        /// </summary>
        public ICommandImplementation GetHostIDCommand => new GetHostIdFileCommand();

        /// <summary>
        /// Gets the value of ChooseLicenseFileCommand
        /// </summary>
        public ICommandImplementation ChooseLicenseFileCommand => new OpenLicenseFileCommand();

        /// <summary>
        /// Gets the value of QueryApplicationLicenseEIDCommand
        /// </summary>
        public ICommandImplementation QueryApplicationLicenseEIDCommand => new QueryAppEidCommand();

        /// <summary>
        /// Gets the value of QueryCpsLiteApplicationLicenseEIDCommand
        /// </summary>
        public ICommandImplementation QueryCpsLiteApplicationLicenseEIDCommand => new QueryCPSLiteAppEidCommand();

        /// <summary>
        /// Gets the value of QueryMCLicenseEIDCommand
        /// </summary>
        public ICommandImplementation QueryMCLicenseEIDCommand => new QueryCmsceidCommand();

        /// <summary>
        /// Gets the value of SaveApplicationLicenseCommand
        /// </summary>
        public ICommandImplementation SaveApplicationLicenseCommand => new UpdateAppFeatureCommand();

        /// <summary>
        /// Gets the value of SelectASKForCFSCommand
        /// </summary>
        public ICommandImplementation SelectASKForCFSCommand => new SelectAskForCfsCommand();

        /// <summary>
        /// Gets the value of PrepareRegisterCapacityMaxLicense
        /// </summary>
        public ICommandImplementation PrepareRegisterCapacityMaxLicense => new PrepareRegisterCapacityMaxLicenseCommand();

        /// <summary>
        /// Gets SavePCRSystemCommand
        /// </summary>
        public ICommandImplementation SavePCRSystemCommand => new EditPcrSystemCommand();

        /// <summary>
        /// Gets AddSelectedSitesCommand
        /// </summary>
        public ICommandImplementation AddSelectedSitesCommand => new AddSelectedSitesCommand();

        /// <summary>
        /// Gets SaveSiteListPlanCommand
        /// </summary>
        public ICommandImplementation SaveSiteListPlanCommand => new SaveSiteListPlanCommand();

        /// <summary>
        /// Gets the value of RemoveSelectedSitesCommand
        /// </summary>
        public ICommandImplementation RemoveSelectedSitesCommand => new RemoveSelectedSitesCommand();

        /// <summary>
        /// Gets ExportPCRSystemGridToFileCommand
        /// </summary>
        public ICommandImplementation ExportPCRSystemGridToFileCommand => new ExportPcrSystemToFileCommand();

        /// <summary>
        /// Gets ExportEmbeddedSetGridToFileCommand
        /// </summary>
        public ICommandImplementation ExportEmbeddedSetGridToFileCommand => new PCRSystem.ExportEmbeddedSetGridToFileCommand();

        /// <summary>
        /// Gets DeleteJobContainerCommand
        /// </summary>
        public ICommandImplementation DeleteJobContainerCommand => new DeleteJobContainerCommand();

        /// <summary>
        /// Gets ViewProgressesCommand.
        /// </summary>
        public ICommandImplementation ViewProgressesCommand => new ShowBatchOpManagerCommand();
        /// <summary>
        /// Gets ImportPCRFirmwaresCommand
        /// </summary>
        public ICommandImplementation ImportPCRFirmwaresCommand => new ImportPcrFwCpPairGroupCommand();

        /// <summary>
        /// ClearBatchOpCommand.
        /// </summary>
        public ICommandImplementation ClearBatchOpCommand => new ClearBatchOpCommand();

        /// <summary>
        /// Cancel batch operation.
        /// </summary>
        public ICommandImplementation CancelBatchOpCommand => new CancelBatchOpCommand();

        /// <summary>
        /// Gets GetBatchOpCommand
        /// </summary>
        public ICommandImplementation GetBatchOpCommand => new GetBatchOpCommand();

        /// <summary>
        /// CancelDBMigrationBacthOpCommand.
        /// </summary>
        public ICommandImplementation CancelDBMigrationBacthOpCommand => new CancelDbMigrationBacthOpCommand();

        /// <summary>
        /// Gets RemoveSetCommand
        /// </summary>
        public ICommandImplementation RemoveSetCommand => new RemoveSetCommandWithNotification();

        /// <summary>
        /// Gets ForceRemoveSetCommand
        /// </summary>
        public ICommandImplementation ForceRemoveSetCommand => new ForceRemoveSetCommandWithNotification();

        /// <summary>
        /// Gets EditConfigurationCommand
        /// </summary>
        public ICommandImplementation EditConfigurationCommand => new LoadConfigurationCommand();

        /// <summary>
        /// Gets EditConfigurationByRadioCommand
        /// </summary>
        public ICommandImplementation EditConfigurationByRadioCommand => new EditConfigurationByRadioCommand();

        /// <summary>
        /// Gets ConvertTemplateToConfigurationCommand
        /// </summary>
        public ICommandImplementation ConvertTemplateToConfigurationCommand => new ConvertTemplateToConfigurationCommand();

        /// <summary>
        /// Gets DeleteConfigurationsCommand
        /// </summary>
        public ICommandImplementation DeleteConfigurationsCommand => new DeleteConfigurationsCommand();

        /// <summary>
        /// Gets PrepareAssignSetsCommand
        /// </summary>
        public ICommandImplementation PrepareAssignSetsCommand => new PreAssignSetCommand();

        /// <summary>
        /// Gets AssignSetSelectedCommand
        /// </summary>
        public ICommandImplementation AssignSetSelectedCommand => new AssignSetSelectedCommand();

        /// <summary>
        /// Gets PrepareCopySetsFromConfigurationCommand
        /// </summary>
        public ICommandImplementation PrepareCopySetsFromConfigurationCommand => new PrepareCopySetsFromConfigurationCommand();

        /// <summary>
        /// Gets CopySetsCommand
        /// </summary>
        public ICommandImplementation CopySetsCommand => new CopySetsCommand();

        /// <summary>
        /// Gets PasteSetsCommand
        /// </summary>
        public ICommandImplementation PasteSetsCommand => new CopyPaste.PasteSetsCommand();

        /// <summary>
        /// Gets CopySetsFromConfigurationDoubleCheckCommand
        /// </summary>
        public ICommandImplementation CopySetsFromConfigurationDoubleCheckCommand => new CopySetsFromConfigurationDoubleCheckCommand();

        /// <summary>
        /// Gets CopySetsFromConfigurationCommand
        /// </summary>
        public ICommandImplementation CopySetsFromConfigurationCommand => new CopySetsFromConfigurationCommand();

        /// <summary>
        /// Gets SelectSetsFromConfigurationCommand
        /// </summary>
        public ICommandImplementation SelectSetsFromConfigurationCommand => new SelectSetsFromConfigurationCommand();

        /// <summary>
        /// Gets PreAddOneSetCommand
        /// </summary>
        public ICommandImplementation PreAddOneSet => new PreAddOneSetCommandWithNotification();

        /// <summary>
        /// Gets AddOneSetCommand
        /// </summary>
        public ICommandImplementation AddOneSet => new AddOneSetCommand();

        /// <summary>
        /// Gets the value of PreBatchAddSetsCommand
        /// </summary>
        public ICommandImplementation PreBatchAddSetsCommand => new PreBatchAddSetsCommand();

        /// <summary>
        /// Gets the value of BatchAddSetsCommand
        /// </summary>
        public ICommandImplementation BatchAddSetsCommand => new BatchAddSetsCommand();

        /// <summary>
        /// Gets AddOneSetWithWeakTypeCommand
        /// </summary>
        public ICommandImplementation AddOneSetWithType => new AddOneSetWithWeakTypeCommand();

        /// <summary>
        /// Gets MoveSetUpCommand
        /// </summary>
        public ICommandImplementation MoveSetUp => new MoveSetUpCommand();

        /// <summary>
        /// Gets MoveSetDownCommand
        /// </summary>
        public ICommandImplementation MoveSetDown => new MoveSetDownCommand();

        /// <summary>
        /// Gets MoveSetCommand.
        /// </summary>
        public ICommandImplementation MoveSet => new MoveSetCommand();

        /// <summary>
        /// Gets SaveConfigEditorCommand
        /// </summary>
        public ICommandImplementation SaveConfigEditorCommand => new SaveCommand();

        /// <summary>
        /// Gets SaveArchiveCommand
        /// </summary>
        public ICommandImplementation SaveArchiveCommand => new CPS.Archive.SaveArchiveCommand();

        /// <summary>
        /// Gets SaveAsConfigurationCommand
        /// </summary>
        public ICommandImplementation SaveAsConfigurationCommand => new SaveAsConfigurationCommand();

        /// <summary>
        /// Gets PrepareSROReadDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareSROReadDeviceCommand => new PreSroReadRadioCommand();

        /// <summary>
        /// Gets SROReadDeviceCommand
        /// </summary>
        public ICommandImplementation SROReadDeviceCommand => new SroReadRadioCommand();

        /// <summary>
        /// Gets SROWriteDeviceCommand
        /// </summary>
        public ICommandImplementation SROWriteDeviceCommand => new SroWriteRadioCommand();

        /// <summary>
        /// Gets PrepareSROReadRadioIdsCommand
        /// </summary>
        public ICommandImplementation PrepareSROReadRadioIdsCommand => new PreSroReadRadioIdsCommand();

        /// <summary>
        /// Gets PrepareSROExecuteWriteRadioCommand
        /// </summary>
        public ICommandImplementation PrepareSROExecuteWriteRadioCommand => new PreSroExecuteWriteRadioCommand();

        /// <summary>
        /// Gets SROReadDeviceIDsCommand
        /// </summary>
        public ICommandImplementation SROReadDeviceIDsCommand => new SroReadRadioIDsCommand();

        /// <summary>
        /// Gets the value of PrepareSROCloneDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareSROCloneDeviceCommand => new PreSroCloneRadioCommand();

        /// <summary>
        /// Gets SROCloneDeviceCommand
        /// </summary>
        public ICommandImplementation SROCloneDeviceCommand => new SroCloneRadioCommand();

        /// <summary>
        /// Gets the value of PrepareShowSROWriteDeviceDialogCommand
        /// </summary>
        public ICommandImplementation PrepareShowSROWriteDeviceDialogCommand => new ShowSroWriteRadioDialogCommand();

        /// <summary>
        /// Gets the value of PrepareSROLicenseDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareSROLicenseDeviceCommand => new PreSroLicenseRadioCommand();

        /// <summary>
        /// Gets the value of PrepareSROUpgradeDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareSROUpgradeDeviceCommand => new PreSroUpgradeRadioCommand();

        /// <summary>
        /// Gets the value of SROUpgradeDeviceCommand
        /// </summary>
        public ICommandImplementation SROUpgradeDeviceCommand => new SroUpgradeDeviceCommand();

        /// <summary>
        /// Gets the value of PrepareSRORecoverDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareSRORecoverDeviceCommand => new PreSroRecoverRadioCommand();

        /// <summary>
        /// Gets the value of SRORecoverDeviceCommand
        /// </summary>
        public ICommandImplementation SRORecoverDeviceCommand => new SroRecoverDeviceCommand();

        /// <summary>
        /// Gets the value of SROLicenseRadioCommand.
        /// </summary>
        public ICommandImplementation SROLicenseRadioCommand => new SroLicenseRadioCommand();

        /// <summary>
        /// Gets DeleteSetsCommand
        /// </summary>
        public ICommandImplementation DeleteSetsCommand => new DeleteSetsCommand();

        /// <summary>
        /// Gets PreRefFieldSelectSetCommand
        /// </summary>
        public ICommandImplementation PreRefFieldSelectSetCommand => new PreRefFieldSelectSetCommand();

        /// <summary>
        /// Gets RefFieldSelectSetCommand
        /// </summary>
        public ICommandImplementation RefFieldSelectSetCommand => new RefFieldSelectSetCommand();

        /// <summary>
        /// Gets RefreshInvaildsCommand
        /// </summary>
        public ICommandImplementation RefreshInvaildsCommand => new RefreshInvaildsCommand();

        /// <summary>
        /// Gets DiscardSetCommand
        /// </summary>
        public ICommandImplementation DiscardSetCommand => new DiscardSetCommand();

        /// <summary>
        /// Gets EditConfigurableButtonsPanelCommand
        /// </summary>
        public ICommandImplementation EditConfigurableButtonsPanelCommand => new EditConfigurableButtonsPanelCommand();

        /// <summary>
        /// Gets DropTreeNodeCommand
        /// </summary>
        public ICommandImplementation DropTreeNodeCommand => new DropTreeNodeCommand();

        /// <summary>
        /// Gets EditConfigurationColumnCommand
        /// </summary>
        public ICommandImplementation EditConfigurationColumnCommand => new EditConfigurationColumnCommand();

        /// <summary>
        /// Gets EditSetColumnCommand
        /// </summary>
        public ICommandImplementation EditSetColumnCommand => new EditSetColumnCommand();

        /// <summary>
        /// Gets PrepareCopyConfigurationCommand
        /// </summary>
        public ICommandImplementation PrepareCopyConfigurationCommand => new PrepareCopyConfigurationCommand();

        /// <summary>
        /// Gets CopyConfigurationCommand
        /// </summary>
        public ICommandImplementation CopyConfigurationCommand => new CopyConfigurationCommand();

        /// <summary>
        /// Gets SaveTempConfigurationCommand
        /// </summary>
        public ICommandImplementation SaveTempConfigurationCommand => new SaveTempConfigurationCommand();

        /// <summary>
        /// Gets PrepareSetSaveAsCommand
        /// </summary>
        public ICommandImplementation PrepareSetSaveAsCommand => new PreSaveAsCommand();

        /// <summary>
        /// Gets SetSaveAsCommand
        /// </summary>
        public ICommandImplementation SetSaveAsCommand => new SaveAsCommand();

        /// <summary>
        /// Gets PrepareCopyAndAssignSetCommand
        /// </summary>
        public ICommandImplementation PrepareCopyAndAssignSetCommand => new PreCopyAndAssignSetCommand();

        /// <summary>
        /// Gets CopyAndAssignSetCommand
        /// </summary>
        public ICommandImplementation CopyAndAssignSetCommand => new CopyAndAssignSetCommand();

        /// <summary>
        /// Gets PrepareAddOneSetCopiesCommand
        /// </summary>
        public ICommandImplementation PrepareAddOneSetCopiesCommand => new PreAddOneSetCopiesCommand();

        /// <summary>
        /// Gets AddOneSetCopiesCommand
        /// </summary>
        public ICommandImplementation AddOneSetCopiesCommand => new AddOneSetCopiesCommand();

        /// <summary>
        /// Gets ExportConfigurationCommand
        /// </summary>
        public ICommandImplementation ExportConfigurationCommand => new ExportConfigurationCommand();

        /// <summary>
        /// Gets FillDownCommand
        /// </summary>
        public ICommandImplementation FillDownCommand => new FillDownCommand();

        /// <summary>
        /// Gets PrepareImportConfigurationCommand
        /// </summary>
        public ICommandImplementation PrepareImportConfigurationCommand => new PrepareImportConfigurationCommand();

        /// <summary>
        /// Gets ImportConfigurationCommand
        /// </summary>
        public ICommandImplementation ImportConfigurationCommand => new ImportConfigurationCommand();

        /// <summary>
        /// Gets PrepareShowRelatedConfigurationsCommand
        /// </summary>
        public ICommandImplementation PrepareShowRelatedConfigurationsCommand => new PrepareShowRelatedConfigurationsCommand();

        /// <summary>
        /// Gets PrepareShowRelatedRadiosCommand
        /// </summary>
        public ICommandImplementation PrepareShowRelatedRadiosCommand => new PrepareShowRelatedRadiosCommand();

        /// <summary>
        /// Gets PrepareShowRelatedSetsCommand
        /// </summary>
        public ICommandImplementation PrepareShowRelatedSetsCommand => new PrepareShowRelatedSetsCommand();

        /// <summary>
        /// Gets PrepareSpellCheckInRadioViewCommmand
        /// </summary>
        public ICommandImplementation PrepareSpellCheckInRadioViewCommmand => new PrepareSpellCheckCommandInRadioView();

        /// <summary>
        /// Gets PrepareSpellCheckInConfigurationViewCommand
        /// </summary>
        public ICommandImplementation PrepareSpellCheckInConfigurationViewCommmand => new PrepareSpellCheckInConfigurationViewCommand();

        /// <summary>
        /// Gets CancelSpellCheckCommand
        /// </summary>
        public ICommandImplementation CancelSpellCheckCommand => new CanceSpelllCheckCommand();

        /// <summary>
        /// Gets ClearSpellCheckResultsCommand
        /// </summary>
        public ICommandImplementation ClearSpellCheckResultsCommand => new ClearSpellCheckResultsCommand();

        /// <summary>
        /// Gets SpellCheckResetOneFieldCommand
        /// </summary>
        public ICommandImplementation SpellCheckResetOneFieldCommand => new ResetOneFieldInSpellcheckViewCommand();

        /// <summary>
        /// Gets SpellCheckResetAllFieldsCommand
        /// </summary>
        public ICommandImplementation SpellCheckResetAllFieldsCommand => new ResetAllFieldsInSpellcheckViewCommand();

        /// <summary>
        /// Gets InvalidResetOneFieldCommand
        /// </summary>
        public ICommandImplementation InvalidResetOneFieldCommand => new InvalidResetOneFieldCommand();

        /// <summary>
        /// Gets InvalidResetFieldsInCurTopSetCommand
        /// </summary>
        public ICommandImplementation InvalidResetFieldsInCurTopSetCommand => new InvalidResetFieldsInCurTopSetCommand();

        /// <summary>
        /// Gets InvalidResetAllFieldsCommand
        /// </summary>
        public ICommandImplementation InvalidResetAllFieldsCommand => new InvalidResetAllFieldsCommand();

        /// <summary>
        /// Gets NavigateToFieldBySpellCheckCommand
        /// </summary>
        public ICommandImplementation NavigateToFieldBySpellCheckCommand => new NavigateToFieldBySpellCheckResultCommand();

        /// <summary>
        /// Gets NavigateToFieldByInvalidMessageCommand
        /// </summary>
        public ICommandImplementation NavigateToFieldByInvalidMessageCommand => new NavigateToFieldByInvalidMessageCommand();

        /// <summary>
        /// Gets NavigateToFieldByTopSetCommand
        /// </summary>
        public ICommandImplementation NavigateToFieldByTopSetCommand => new NavigateToFieldByTopSetCommand();

        /// <summary>
        /// Gets SearchRadioFeatureFieldsCommand
        /// </summary>
        public ICommandImplementation SearchRadioFeatureFieldsCommand => new SearchRfCommand();

        /// <summary>
        /// Gets PrepareReportsCommand
        /// </summary>
        public ICommandImplementation PrepareReportsCommand => new PrepareReportsCommand();

        /// <summary>
        /// Gets ExportContactSetToFileCommandBase
        /// </summary>
        public ICommandImplementation ExportContactSetToFileCommandBase => new ExportContactSetToFileCommandBase();

        /// <summary>
        /// Gets ImportFileToContactSetCommandBase
        /// </summary>
        public ICommandImplementation ImportFileToContactSetCommandBase => new ImportFileToContactSetCommandBase();

        /// <summary>
        /// Gets AddQueryGroupCommand
        /// </summary>
        public ICommandImplementation AddQueryGroupCommand => new AddQueryGroupCommand();

        /// <summary>
        /// Gets DeleteQueryGroupCommand
        /// </summary>
        public ICommandImplementation DeleteQueryGroupCommand => new DeleteQueryGroupCommand();

        /// <summary>
        /// Gets RenameQueryGroupCommand
        /// </summary>
        public ICommandImplementation RenameQueryGroupCommand => new RenameQueryGroupCommand();

        /// <summary>
        /// Gets MoveQueryBatchCommand
        /// </summary>
        public ICommandImplementation MoveQueryBatchCommand => new MoveQueryBatchCommand();

        /// <summary>
        /// Gets MoveQueryCommand
        /// </summary>
        public ICommandImplementation MoveQueryCommand => new MoveQueryCommand();

        /// <summary>
        /// Gets PrepareMoveQueriesBatchCommand
        /// </summary>
        public ICommandImplementation PrepareMoveQueriesBatchCommand => new PrepareMoveQueriesBatchCommand();

        /// <summary>
        /// Gets AddQueryConditionCommand
        /// </summary>
        public ICommandImplementation AddQueryConditionCommand => new AddQueryConditionCommand();

        /// <summary>
        /// Gets DeleteQueryConditionCommand
        /// </summary>
        public ICommandImplementation DeleteQueryConditionCommand => new DeleteQueryConditionCommand();

        /// <summary>
        /// Gets GroupQueryConditionCommand
        /// </summary>
        public ICommandImplementation GroupQueryConditionCommand => new GroupQueryConditionCommand();

        /// <summary>
        /// Gets InsertQueryConditionCommand
        /// </summary>
        public ICommandImplementation InsertQueryConditionCommand => new InsertQueryConditionCommand();

        /// <summary>
        /// Gets UngroupQueryConditionCommand
        /// </summary>
        public ICommandImplementation UngroupQueryConditionCommand => new UngroupQueryConditionCommand();

        /// <summary>
        /// Gets AddQueryCommand
        /// </summary>
        public ICommandImplementation AddQueryCommand => new AddQueryCommand();

        /// <summary>
        /// Gets EditQueryCommand
        /// </summary>
        public ICommandImplementation EditQueryCommand => new EditQueryCommand();

        /// <summary>
        /// Gets DeleteQueryCommand
        /// </summary>
        public ICommandImplementation DeleteQueryCommand => new DeleteQueryCommand();

        /// <summary>
        /// Gets PrepareBrowseSetForRefFieldCommand
        /// </summary>
        public ICommandImplementation PrepareBrowseSetForRefFieldCommand => new PreRefFieldSelectSetCommand();

        /// <summary>
        /// Gets the value of BrowseSetForRefFieldCommand
        /// </summary>
        public ICommandImplementation BrowseSetForRefFieldCommand => new RefFieldSelectSetCommand();

        /// <summary>
        /// Gets ExecuteQueryCommand
        /// </summary>
        public ICommandImplementation ExecuteQueryCommand => new ExecuteQueryCommand();

        /// <summary>
        /// Gets SaveQueryCommand
        /// </summary>
        public ICommandImplementation SaveQueryCommand => new SaveQueryCommand();

        /// <summary>
        /// Gets SaveNewQueryCommand
        /// </summary>
        public ICommandImplementation SaveNewQueryCommand => new SaveNewQueryCommand();

        /// <summary>
        /// Gets EditQueryColumnCommand
        /// </summary>
        public ICommandImplementation EditQueryColumnCommand => new EditQueryColumnCommand();

        /// <summary>
        /// Gets CopyQueryCommand
        /// </summary>
        public ICommandImplementation CopyQueryCommand => new CopyQueryCommand();

        /// <summary>
        /// Gets PrepareCopyQueryCommand
        /// </summary>
        public ICommandImplementation PrepareCopyQueryCommand => new PrepareCopyQueryCommand();

        /// <summary>
        /// Gets SaveAsQueryCommand
        /// </summary>
        public ICommandImplementation SaveAsQueryCommand => new SaveAsQueryCommand();

        /// <summary>
        /// Gets LeaveQueryCommand
        /// </summary>
        public ICommandImplementation LeaveQueryCommand => new LeaveQueryCommand();

        /// <summary>
        /// Gets PrepareMoveEmbeddedSetCommand
        /// </summary>
        public ICommandImplementation PrepareMoveEmbeddedSetCommand => new PrepareMoveEmbeddedSetCommand();
        
        /// <summary>
        /// Gets the value of ChangeRMAppLanguageCommand
        /// </summary>
        public ICommandImplementation ChangeRMAppLanguageCommand => new ChangeRmAppLanguageCommand();

        /// <summary>
        /// Gets the value of ChangeRMAppButtonBarModeCommand
        /// </summary>
        public ICommandImplementation ChangeRMAppButtonBarModeCommand => new ChangeRmAppButtonBarModeCommand();

        /// <summary>
        /// Gets the value of SaveSettingsCommand
        /// </summary>
        public virtual ICommandImplementation SaveSettingsCommand => new SaveSettingsCommand();

        /// <summary>
        /// Gets the value of SaveDealerInfoCommand
        /// </summary>
        public virtual ICommandImplementation SaveDealerInfoCommand => new SaveDealerInfoCommand();

        /// <summary>
        /// Gets the value of ChangeRMUserPasswordCommand
        /// </summary>
        public virtual ICommandImplementation ChangeRMUserPasswordCommand => new ChangeRmUserPasswordCommand();

        /// <summary>
        /// Gets the value of ShowSettingsDialogCommand
        /// </summary>
        public ICommandImplementation ShowSettingsDialogCommand => new ShowSettingCommand();

        /// <summary>
        /// Gets ShowRadioConversionDialogCommand
        /// </summary>
        public ICommandImplementation ShowRadioConversionDialogCommand => new ShowRadioConversionDialogCommand();

        /// <summary>
        /// Gets ShowTemplateConversionDialogCommand
        /// </summary>
        public ICommandImplementation ShowTemplateConversionDialogCommand => new ShowTemplateConversionDialogCommand();

        /// <summary>
        /// Gets the value of GetDatabaseSizeSummaryCommand
        /// </summary>
        public ICommandImplementation GetDatabaseSizeSummaryCommand => new GetDatabaseSizeSummaryCommand();

        /// <summary>
        /// Gets SaveHiddenMessageCommand
        /// </summary>
        public virtual ICommandImplementation SaveHiddenMessageCommand => new SaveHiddenMessageCommand();

        /// <summary>
        /// Gets UpdateLogSettingCommand
        /// </summary>
        public virtual ICommandImplementation UpdateLogSettingCommand => new UpdateLogSettingCommand();

        /// <summary>
        /// Gets UpdateSecureKeySettingsCommand
        /// </summary>
        public virtual ICommandImplementation UpdateSecureKeySettingsCommand => new UpdateSecureKeySettingsCommand();

        /// <summary>
        /// Gets GetRolesForCurrentUserCommand
        /// </summary>
        public virtual ICommandImplementation GetRolesForCurrentUserCommand => new GetRolesForCurrentUserCommand();

        /// <summary>
        /// Gets FilterCommand
        /// </summary>
        public ICommandImplementation FilterCommand => new FilterCommand();

        /// <summary>
        /// Gets StopLoadingCommand
        /// </summary>
        public ICommandImplementation StopLoadingCommand => new StopLoadingCommand();

        /// <summary>
        /// Gets PrintViewCommand
        /// </summary>
        public ICommandImplementation PrintViewCommand => new PrintViewCommand();

        /// <summary>
        /// Gets PrintPreviewCommand
        /// </summary>
        public ICommandImplementation PrintPreviewCommand => new PrintPreviewCommand();

        /// <summary>
        /// Gets PrepareAddIPProgramSystemCommand
        /// </summary>
        public ICommandImplementation PrepareAddIPProgramSystemCommand => new PrepareAddIpProgramSystemCommand();

        /// <summary>
        /// Gets AddIPProgramSystemCommand
        /// </summary>
        public ICommandImplementation AddIPProgramSystemCommand => new AddIpProgramSystemCommand();

        /// <summary>
        /// Gets EditIPProgramSystemCommand
        /// </summary>
        public ICommandImplementation EditIPProgramSystemCommand => new EditIpProgramSystemCommand();

        /// <summary>
        /// Gets DeleteIPProgramSystemsCommand
        /// </summary>
        public ICommandImplementation DeleteIPProgramSystemsCommand => new DeleteIpProgramSystemsCommand();

        /// <summary>
        /// Gets UpdateIPProgramSystemCommand
        /// </summary>
        public ICommandImplementation UpdateIPProgramSystemCommand => new UpdateIpProgramSystemCommand();

        /// <summary>
        /// Gets SelectIPProgramSystemCommand
        /// </summary>
        public ICommandImplementation SelectIPProgramSystemCommand => new SelectIpProgramSystemCommand();

        /// <summary>
        /// Gets PrepareAssignIPProgramSystemCommand
        /// </summary>
        public ICommandImplementation PrepareAssignIPProgramSystemCommand => new PrepareAssignIpProgramSystemCommand();

        /// <summary>
        /// Gets the value of ShowAboutDialogCommand
        /// </summary>
        public ICommandImplementation ShowAboutDialogCommand => new AboutCommand();

        /// <summary>
        /// Gets the value of LoadDataSyncCommand
        /// </summary>
        public ICommandImplementation LoadDataSyncCommand => new LoadDataSyncCommand();

        /// <summary>
        /// Gets MigrateRadioAndCommonResourceCommand
        /// </summary>
        public ICommandImplementation MigrateRadioAndCommonResourceCommand => new MigrateRadioAndCommonResourceCommand();

        /// <summary>
        /// Gets QueryMigrationStatusCommand
        /// </summary>
        public ICommandImplementation QueryMigrationStatusCommand => new QueryMigrationStatusCommand();

        /// <summary>
        /// Gets MigrateTemplateCommand
        /// </summary>
        public ICommandImplementation MigrateTemplateCommand => new MigrateTemplateCommand();

        /// <summary>
        /// Gets ConvertRadioInBatchCommand
        /// </summary>
        public ICommandImplementation ConvertRadioInBatchCommand => InstanceResolver.Resolve<ConvertRadioInBackgroundCommand>();

        /// <summary>
        /// Gets ConvertTemplateCommand
        /// </summary>
        public ICommandImplementation ConvertTemplateCommand => new ConvertTemplateCommand();

        /// <summary>
        /// Gets PrepareAddSACRecordCommand.
        /// </summary>
        public ICommandImplementation PrepareAddSACRecordCommand => new PrepareAddSacRecordCommand();

        /// <summary>
        /// Gets AddSACRecordCommand.
        /// </summary>
        public ICommandImplementation AddSACRecordCommand => new AddSacRecordCommand();

        /// <summary>
        /// Gets DeleteSACRecordsCommand.
        /// </summary>
        public ICommandImplementation DeleteSACRecordsCommand => new DeleteSacRecordsCommand();

        /// <summary>
        /// Gets EditSACRecordCommand.
        /// </summary>
        public ICommandImplementation EditSACRecordCommand => new EditSacRecordCommand();

        /// <summary>
        /// Gets CloneSACRecordCommand.
        /// </summary>
        public ICommandImplementation CloneSACRecordCommand => new CloneSacRecordCommand();

        /// <summary>
        /// Gets ExportSACToFile.
        /// </summary>
        public ICommandImplementation ExportSACToFile => new ExportSacToFileCommand();

        /// <summary>
        /// Gets ImportFileToSAC
        /// </summary>
        public ICommandImplementation ImportFileToSAC => new ImportFileToSacCommand();

        /// <summary>
        /// Gets PrepareAddTGSARecord.
        /// </summary>
        public ICommandImplementation PrepareAddTGSARecordCommand => new PrepareAddTgsaRecordCommand();

        /// <summary>
        /// Gets PrepareGetTGSARecordFromContacts
        /// </summary>
        public ICommandImplementation PrepareGetTGSARecordFromContactsCommand => new PrepareGetTgsaRecordFromContactsCommand();

        /// <summary>
        /// Gets AddTGSARecordCommand.
        /// </summary>
        public ICommandImplementation AddTGSARecordCommand => new AddTgsaRecordCommand();

        /// <summary>
        /// Gets DeleteTGSARecordsCommand.
        /// </summary>
        public ICommandImplementation DeleteTGSARecordsCommand => new DeleteTgsaRecordsCommand();

        /// <summary>
        /// Gets EditTGSARecordCommand.
        /// </summary>
        public ICommandImplementation EditTGSARecordCommand => new EditTgsaRecordCommand();

        /// <summary>
        /// Gets CloneTGSARecordCommand.
        /// </summary>
        public ICommandImplementation CloneTGSARecordCommand => new CloneTgsaRecordCommand();

        /// <summary>
        /// Gets ExportTGSAToFile.
        /// </summary>
        public ICommandImplementation ExportTGSAToFile => new ExportTgsaToFileCommand();

        /// <summary>
        /// Gets ImportFileToTGSA
        /// </summary>
        public ICommandImplementation ImportFileToTGSA => new ImportFileToTgsaCommand();

        /// <summary>
        /// Gets UpgradeConfigurationCommand
        /// </summary>
        public ICommandImplementation UpgradeConfigurationCommand => new UpgradeConfigurationCommand();

        /// <summary>
        /// Gets CompareJobsCommand
        /// </summary>
        public ICommandImplementation CompareJobsCommand => new CompareJobsCommand();

        /// <summary>
        /// Gets CompareConfigurationCommand
        /// </summary>
        public ICommandImplementation CompareConfigurationCommand => new CompareConfigurationCommand();

        /// <summary>
        /// Gets CompareAssignedConfigurationCommand
        /// </summary>
        public ICommandImplementation CompareAssignedConfigurationCommand => new CompareAssignedConfigurationCommand();

        /// <summary>
        /// Gets CompareLastProgrammedPBACommand
        /// </summary>
        public ICommandImplementation CompareLastProgrammedPBACommand => new CompareLastProgrammedPbaCommand();

        /// <summary>
        /// Gets NavigateToCompareResultItemCommand
        /// </summary>
        public ICommandImplementation NavigateToCompareResultItemCommand => new NavigateToItemByCompareResultCommand();

        /// <summary>
        /// Gets NavigateToSourceCommand
        /// </summary>
        public ICommandImplementation NavigateToSourceCommand => new NavigateToSourceByCompareResultCommand();

        /// <summary>
        /// Gets NavigateToTargetCommand
        /// </summary>
        public ICommandImplementation NavigateToTargetCommand => new NavigateToTargetByCompareResultCommand();

        /// <summary>
        /// Gets PrepareCloseArchiveCommand
        /// </summary>
        public ICommandImplementation PrepareCloseArchiveCommand => new PrepareCloseArchiveCommand();

        /// <summary>
        /// Gets ShowCpsPreSharedKeysCommand
        /// </summary>
        public ICommandImplementation ShowCpsPreSharedKeysCommand => new RadioManagement.CPS.ShowCpsPreSharedKeysCommand();

        /// <summary>
        /// Gets ShowSelectCpsPreSharedKeyCommand
        /// </summary>
        public ICommandImplementation ShowSelectCpsPreSharedKeyCommand => new RadioManagement.CPS.ShowSelectCpsPreSharedKeyCommand();

        /// <summary>
        /// Gets the value of ShowCpsAboutDialogCommand
        /// </summary>
        public ICommandImplementation ShowCpsAboutDialogCommand => new CpsAboutCommand();

        /// <summary>
        /// Gets the value of ShowCpsSettingsDialogCommand
        /// </summary>
        public ICommandImplementation ShowCpsSettingsDialogCommand => new CpsSettingsCommand();

        /// <summary>
        /// Gets PrepareOpenArchiveCommand
        /// </summary>
        public ICommandImplementation PrepareOpenArchiveCommand => new PrepareOpenArchiveCommand();

        /// <summary>
        /// Gets OpenArchiveCommand
        /// </summary>
        public ICommandImplementation OpenArchiveCommand => new CPS.Archive.OpenArchiveCommand();

        /// <summary>
        /// Gets PrepareSaveAsArchiveCommand
        /// </summary>
        public ICommandImplementation PrepareSaveAsArchiveCommand => new PrepareSaveAsArchiveCommand();

        /// <summary>
        /// Gets PrepareReadDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareReadDeviceCommand => new PrepareReadDeviceCommand(null, null);

        /// <summary>
        /// Gets ReadDeviceCommand
        /// </summary>
        public ICommandImplementation ReadDeviceCommand => new ReadDeviceCommand(null, null);

        /// <summary>
        /// Gets ValidatePasswordCommand
        /// </summary>
        public ICommandImplementation ValidatePasswordCommand => new ValidatePasswordCommand();

        /// <summary>
        /// Gets ShowCpsAppLicenseCommand
        /// </summary>
        public ICommandImplementation ShowCpsAppLicenseCommand => new ShowCpsAppLicenseCommand();

        /// <summary>
        /// Gets ShowCpsRegisterAppLicenseCommand
        /// </summary>
        public ICommandImplementation ShowCpsRegisterAppLicenseCommand => new ShowCpsRegisterAppLicenseCommand();

        /// <summary>
        /// Gets RegisterCpsAppLicenseCommand
        /// </summary>
        public ICommandImplementation RegisterCpsAppLicenseCommand => new RegisterCpsAppLicenseCommand();

        /// <summary>
        /// Gets WriteDeviceCommand
        /// </summary>
        public ICommandImplementation WriteDeviceCommand => new WriteDeviceCommand(null, null);

        /// <summary>
        /// Gets ShowCpsQueryFeaturesCommand
        /// </summary>
        public ICommandImplementation ShowCpsQueryFeaturesCommand => new ShowCpsQueryFeaturesCommand();

        /// <summary>
        /// Gets ShowCpsActivateDevicesCommand
        /// </summary>
        public ICommandImplementation ShowCpsActivateDevicesCommand => new ShowCpsActivateDevicesCommand(null);

        /// <summary>
        /// Gets ShowCpsViewRegisteredDevicesCommand
        /// </summary>
        public ICommandImplementation ShowCpsViewRegisteredDevicesCommand => new ShowViewRegisteredDevicesCommand();

        /// <summary>
        /// Gets RegisterCpsRadioLicenseCommand
        /// </summary>
        public ICommandImplementation RegisterCpsRadioLicenseCommand => new RegisterCpsRadioLicenseCommand();

        /// <summary>
        /// Gets PrepareActivateDeviceLicenseCommand
        /// </summary>
        public ICommandImplementation PrepareActivateDeviceLicenseCommand => new PrepareActivateDeviceLicenseCommand(null);

        /// <summary>
        /// Gets ActivateDeviceLicenseCommand
        /// </summary>
        public ICommandImplementation ActivateDeviceLicenseCommand => new ActivateDeviceLicenseCommand(null);

        /// <summary>
        /// Gets QueryCpsRegisteredDevicesCommand
        /// </summary>
        public ICommandImplementation QueryCpsRegisteredDevicesCommand => new QueryCpsRegisteredDevicesCommand();

        /// <summary>
        /// Gets PrepareConnectedDevicesContextCommand
        /// </summary>
        public ICommandImplementation PrepareConnectedDevicesContextCommand => new PrepareConnectedDevicesContextCommand(null);

        /// <summary>
        /// Gets PrepareImportVoiceAnnouncementCommand
        /// </summary>
        public ICommandImplementation PrepareImportVoiceAnnouncementCommand => new CPS.PrepareImportVoiceAnnouncementCommand(null);

        /// <summary>
        /// Gets ImportVoiceAnnouncementCommand
        /// </summary>
        public ICommandImplementation ImportVoiceAnnouncementCommand => new CPS.ImportVoiceAnnouncementCommand();

        /// <summary>
        /// Gets PrepareCloneDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareCloneDeviceCommand => new PrepareCloneDeviceCommand(null, null);
         
        /// <summary>
        /// Gets CloneDeviceCommand
        /// </summary>
        public ICommandImplementation CloneDeviceCommand => new CloneDeviceCommand(null, null);

        /// <summary>
        /// Gets QueryCpsFeaturesCommand
        /// </summary>
        public ICommandImplementation QueryCpsFeaturesCommand => new QueryCpsFeaturesCommand();

        /// <summary>
        /// Gets ClearCpsLicenseFeaturesCommand
        /// </summary>
        public ICommandImplementation ClearCpsLicenseFeaturesCommand => new ClearCpsLicenseFeaturesCommand();

        /// <summary>
        /// Gets PrepareImportFromCsvFileCommand
        /// </summary>
        public ICommandImplementation PrepareImportFromCsvFileCommand => new PrepareImportFromCsvFileCommand();

        /// <summary>
        /// Gets the value of PrepareUpdateDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareUpdateDeviceCommand => new CPS.PrepareUpdateDeviceCommand();

        /// <summary>
        /// Gets the value of UpdateDeviceCommand
        /// </summary>
        public ICommandImplementation UpdateDeviceCommand => new CPS.UpdateDeviceCommand();

        /// <summary>
        /// Gets the value of PrepareRecoverDeviceCommand
        /// </summary>
        public ICommandImplementation PrepareRecoverDeviceCommand => new CPS.PrepareRecoverDeviceCommand();

        /// <summary>
        /// Gets the value of RecoverDeviceCommand
        /// </summary>
        public ICommandImplementation RecoverDeviceCommand => new CPS.RecoverDeviceCommand();

        /// <summary>
        /// Gets ChangeShowDialogCommand
        /// </summary>
        public ICommandImplementation ChangeShowDialogCommand => new ChangeShowDialogCommand();

        /// <summary>
        /// Gets RecoverCpsAppLicensesCommand
        /// </summary>
        public ICommandImplementation RecoverCpsAppLicensesCommand => new CPS.AppLicenses.RecoverCpsAppLicensesCommand();

        /// <summary>
        /// Gets the value of ShowCpsAddLicensingDevicesCommand.
        /// </summary>
        public ICommandImplementation ShowCpsAddLicensingDevicesCommand => new ShowCpsAddLicensingDevicesCommand();

        /// <summary>
        /// Gets CpsRecoverDeviceLicenseCommand
        /// </summary>
        public ICommandImplementation CpsRecoverDeviceLicenseCommand => new CPS.CpsRecoverDeviceLicenseCommand();

        /// <summary>
        /// Gets ShowUpdateLogSettingWindowCommand
        /// </summary>
        public ICommandImplementation ShowUpdateLogSettingWindowCommand => new ShowUpdateLogSettingWindowCommand();

        /// <summary>
        /// Gets PrepareAddKeyViewPasswordCommand
        /// </summary>
        public ICommandImplementation PrepareAddKeyViewPasswordCommand => new CPS.PrepareAddKeyViewPasswordCommand();

        /// <summary>
        /// Gets AddKeyViewPasswordCommand
        /// </summary>
        public ICommandImplementation AddKeyViewPasswordCommand => new CPS.AddKeyViewPasswordCommand();

        /// <summary>
        /// Gets PrepareCheckKeyViewPasswordCommand
        /// </summary>
        public ICommandImplementation PrepareCheckKeyViewPasswordCommand => new CPS.PrepareCheckKeyViewPasswordCommand();

        /// <summary>
        /// Gets CheckKeyViewPasswordCommand
        /// </summary>
        public ICommandImplementation CheckKeyViewPasswordCommand => new CheckKeyViewPasswordCommand();

        /// <summary>
        /// Gets ShowProtectArchiveCommand
        /// </summary>
        public ICommandImplementation ShowProtectArchiveCommand => new ShowProtectArchiveCommand(null);

        /// <summary>
        /// Gets ProtectArchiveCommand
        /// </summary>
        public ICommandImplementation ProtectArchiveCommand => new ProtectArchiveCommand();

        /// <summary>
        /// Gets PrepareChangeKeyViewPasswordCommand
        /// </summary>
        public ICommandImplementation PrepareChangeKeyViewPasswordCommand => new CPS.PrepareChangeKeyViewPasswordCommand();

        /// <summary>
        /// Gets ChangeKeyViewPasswordCommand
        /// </summary>
        public ICommandImplementation ChangeKeyViewPasswordCommand => new CPS.ChangeKeyViewPasswordCommand();

        /// <summary>
        /// Gets GetCurrentKeyViewPasswordCommand
        /// </summary>
        public ICommandImplementation GetCurrentKeyViewPasswordCommand => new GetCurrentKeyViewPasswordCommand();

        /// <summary>
        /// Gets PreparePasswordHashCommand
        /// </summary>
        public ICommandImplementation PreparePasswordHashCommand => new CPS.PreparePasswordHashCommand();

        /// <summary>
        /// Gets ShowArchivePasswordViewCommand
        /// </summary>
        public ICommandImplementation ShowArchivePasswordViewCommand => new ShowArchivePasswordViewCommand(null);

        /// <summary>
        /// Gets VerifyDecryptionIsPossibleCommand
        /// </summary>
        public ICommandImplementation VerifyDecryptionIsPossibleCommand => new CPS.VerifyDecryptionIsPossibleCommand(new DecryptionValidationHandlerProxy());

        /// <summary>
        /// Gets GetCurrentArchiveProtectionPasswordHashCommand
        /// </summary>
        public ICommandImplementation GetCurrentArchiveProtectionPasswordHashCommand => new GetArchiveProtectionPasswordHashCommand(null);

        /// <summary>
        /// Gets UpdateArchivePasswordCommand
        /// </summary>
        public ICommandImplementation UpdateArchivePasswordCommand => new UpdateArchivePasswordCommand(null, null);

        /// <summary>
        /// Gets ShowCpsLiteStartupDisclaimerWindowCommand
        /// </summary>
        public ICommandImplementation ShowCpsLiteStartupDisclaimerWindowCommand => new ShowCpsLiteStartupDisclaimerWindowCommand();

        /// <summary>
        /// Gets the value of SelectAgencyCommand.
        /// </summary>
        public ICommandImplementation SelectAgencyCommand => new SelectAgencyCommand();

        /// <summary>
        /// Gets the value of PrepareGenerateQRCodeCommand.
        /// </summary>
        public virtual ICommandImplementation PrepareGenerateQRCodeCommand { get; }

        /// <summary>
        /// Gets GenerateQRCodeCommand
        /// </summary>
        public virtual ICommandImplementation GenerateQRCodeCommand => new GenerateQrCodeCommand();

        /// <summary>
        /// Gets PrepareAddRmWidePermissionCommand.
        /// </summary>
        public ICommandImplementation PrepareAddRmWidePermissionCommand => new PrepareAddRmWidePermissionCommand();

        /// <summary>
        /// Gets AddRmWidePermissionCommand.
        /// </summary>
        public ICommandImplementation AddRmWidePermissionCommand => new AddRmWidePermissionCommand(null);

        /// <summary>
        /// Gets DeleteRmWidePermissionsCommand.
        /// </summary>
        public ICommandImplementation DeleteRmWidePermissionsCommand => new DeleteRmWidePermissionsCommand();

        /// <summary>
        /// Gets PrepareAddRadioPermissionCommand.
        /// </summary>
        public ICommandImplementation PrepareAddRadioPermissionCommand => new PrepareAddRadioPermissionCommand();

        /// <summary>
        /// Gets DeleteRadioPermissionsCommand.
        /// </summary>
        public ICommandImplementation DeleteRadioPermissionsCommand => new DeleteRadioPermissionsCommand();

        /// <summary>
        /// Gets PrepareAddRadioPermissionsCommand.
        /// </summary>
        public ICommandImplementation PrepareAddRadioPermissionsCommand => new PrepareAddRadioPermissionsCommand();

        /// <summary>
        /// Gets AddRadioPermissionsCommand.
        /// </summary>
        public ICommandImplementation AddRadioPermissionsCommand => new AddRadioPermissionsCommand();

        /// <summary>
        /// Gets ImportRadioPermissionsCommand.
        /// </summary>
        public ICommandImplementation ImportRadioPermissionsCommand => new ImportRadioPermissionsCommand();

        /// <summary>
        /// Gets ExportRadioPermissionsCommand.
        /// </summary>
        public ICommandImplementation ExportRadioPermissionsCommand => new ExportRadioPermissionsCommand();

        /// <summary>
        /// Gets PrepareAddShareableSetPermissionCommand.
        /// </summary>
        public ICommandImplementation PrepareAddShareableSetPermissionCommand => new PrepareAddShareableSetPermissionCommand();

        /// <summary>
        /// Gets DeleteShareableSetPermissionsCommand.
        /// </summary>
        public ICommandImplementation DeleteShareableSetPermissionsCommand => new DeleteShareableSetPermissionsCommand();

        /// <summary>
        /// Gets ImportShareableSetPermissionsCommand.
        /// </summary>
        public ICommandImplementation ImportShareableSetPermissionsCommand => new ImportShareableSetPermissionsCommand();

        /// <summary>
        /// Gets ExportShareableSetPermissionsCommand.
        /// </summary>
        public ICommandImplementation ExportShareableSetPermissionsCommand => new ExportShareableSetPermissionsCommand();

        /// <summary>
        /// Gets AddConfigurationPermissionsCommand
        /// </summary>
        public ICommandImplementation AddConfigurationPermissionsCommand => new AddConfigurationPermissionsCommand();

        /// <summary>
        /// Gets PrepareAddConfigurationPermissionsCommand
        /// </summary>
        public ICommandImplementation PrepareAddConfigurationPermissionsCommand => new PrepareAddConfigurationPermissionsCommand();

         /// <summary>
        /// Gets PrepareAddConfigurationPermissionCommand
        /// </summary>
        public ICommandImplementation PrepareAddConfigurationPermissionCommand => new PrepareAddConfigurationPermissionCommand();

        /// <summary>
        /// Gets DeleteConfigurationPermissionsCommand
        /// </summary>
        public ICommandImplementation DeleteConfigurationPermissionsCommand => new DeleteConfigurationPermissionsCommand();

        /// <summary>
        /// Gets ImportConfigurationPermissionsCommand
        /// </summary>
        public ICommandImplementation ImportConfigurationPermissionsCommand => new ImportConfigurationPermissionsCommand();

        /// <summary>
        /// Gets ExportConfigurationPermissionsCommand
        /// </summary>
        public ICommandImplementation ExportConfigurationPermissionsCommand => new ExportConfigurationPermissionsCommand();

        /// <summary>
        /// Gets PrepareAddShareableSetPermissionsCommand
        /// </summary>
        public ICommandImplementation PrepareAddShareableSetPermissionsCommand => new PrepareAddShareableSetPermissionsCommand();

        /// <summary>
        /// Gets AddShareableSetPermissionsCommand.
        /// </summary>
        public ICommandImplementation AddShareableSetPermissionsCommand => new AddShareableSetPermissionsCommand();
    }
}
