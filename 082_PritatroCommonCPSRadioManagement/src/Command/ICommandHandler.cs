/*
 * Exposes the client's commands as get-only properties. Each is an ICommandImplementation that a
 * caller runs with Execute(params object[]) and may gate with CanExecute. Arguments and results
 * are untyped objects, so each command checks its own parameters at run time. UpdateCommandBase,
 * for one, casts paras[0] to DeviceUiModelIncludingApplicablePackages, throws a NullArgument
 * LegacyCommonException when that fails, and returns a boxed true or false. 152 commands are
 * declared here and six archive password commands are inherited, so an implementer must supply all
 * 158.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The commands of the client that view models run through ServiceProxy.CommandHandler;
    /// CommandHandler (and its per-PAC subclasses) implements it. The archive password commands
    /// come with it, as the password views read them straight from their command handler.
    /// </summary>
    public interface ICommandHandler : IArchivePasswordICommandImplementation
    {
        /// <summary>
        /// These two prepare commands stand apart from the add and edit commands for each key kind
        /// (pre-shared, RAS, symmetric, privacy, OTAP) declared near the end. OTAP has an edit
        /// command only.
        /// </summary>
        ICommandImplementation PrepareAddKeyCommand { get; }

        ICommandImplementation PrepareEditKeyCommand { get; }

        ICommandImplementation DeleteKeysCommand { get; }

        ICommandImplementation ImportFileToEmbeddedSetGridCommand { get; }

        ICommandImplementation ShowTemplateLanguageDetailInfoCommand { get; }

        ICommandImplementation ShowTemplateVADetailInfoCommand { get; }

        ICommandImplementation AddSelectedDevices { get; }

        ICommandImplementation RemoveSelectedDevices { get; }

        ICommandImplementation ClearAllEIDHistory { get; }

        ICommandImplementation QueryEIDCommand { get; }

        /// <summary>
        /// Licence commands come in several families: radio licence (register, save, restore,
        /// recover), application licence, CMSC licences, and the Cps-prefixed ones further down
        /// (app licence, radio licence, device activation and recovery). The interface ties no
        /// family to another.
        /// </summary>
        ICommandImplementation RegisterRadioLicenseCommand { get; }

        ICommandImplementation SaveRadioLicenseCommand { get; }

        ICommandImplementation FilterAvailableDevicesCommand { get; }

        ICommandImplementation PrepareRegisterRadioLicense { get; }

        ICommandImplementation RecoverApplicationLicensesCommand { get; }

        ICommandImplementation RecoverRadioLicensesCommand { get; }

        ICommandImplementation RecoverCMSCLicensesCommand { get; }

        ICommandImplementation RegistRadioFeatureGroupChangeCommand { get; }

        ICommandImplementation RestoreRadioLicenseCommand { get; }

        ICommandImplementation PrepareRegisterApplicationLicenseCommand { get; }

        ICommandImplementation SaveApplicationLicenseCommand { get; }

        ICommandImplementation SelectASKForCFSCommand { get; }

        ICommandImplementation ExportEmbeddedSetGridToFileCommand { get; }

        /// <summary>
        /// Set commands run from here to MoveSetDown. RemoveSetCommand and ForceRemoveSetCommand
        /// are separate members, so the caller chooses between them by member rather than by an
        /// argument to Execute.
        /// </summary>
        ICommandImplementation CancelDBMigrationBacthOpCommand { get; }

        ICommandImplementation RemoveSetCommand { get; }

        ICommandImplementation ForceRemoveSetCommand { get; }

        ICommandImplementation PrepareAssignSetsCommand { get; }

        ICommandImplementation AssignSetSelectedCommand { get; }

        ICommandImplementation PrepareCopySetsFromConfigurationCommand { get; }

        ICommandImplementation CopySetsCommand { get; }

        ICommandImplementation PasteSetsCommand { get; }

        ICommandImplementation PreAddOneSet { get; }

        ICommandImplementation AddOneSet { get; }

        ICommandImplementation PreBatchAddSetsCommand { get; }

        ICommandImplementation BatchAddSetsCommand { get; }

        ICommandImplementation AddOneSetWithType { get; }

        ICommandImplementation MoveSetUp { get; }

        ICommandImplementation MoveSetDown { get; }

        /// <summary>
        /// There are three save commands here. SaveTempConfigurationCommand,
        /// PrepareSaveAsArchiveCommand and SetSaveAsCommand are declared apart from them.
        /// </summary>
        ICommandImplementation SaveConfigEditorCommand { get; }

        ICommandImplementation SaveArchiveCommand { get; }

        ICommandImplementation SaveAsConfigurationCommand { get; }

        /// <summary>
        /// The SRO commands cover read, write, read IDs, clone, upgrade, recover and licence of a
        /// device. They sit beside the separate WriteDeviceCommand and the prepare commands for
        /// read, clone, update and recover declared further down.
        /// </summary>
        ICommandImplementation SROReadDeviceCommand { get; }

        ICommandImplementation SROWriteDeviceCommand { get; }

        ICommandImplementation SROReadDeviceIDsCommand { get; }

        ICommandImplementation SROCloneDeviceCommand { get; }

        ICommandImplementation SROUpgradeDeviceCommand { get; }

        ICommandImplementation SRORecoverDeviceCommand { get; }

        ICommandImplementation SROLicenseRadioCommand { get; }

        ICommandImplementation PreRefFieldSelectSetCommand { get; }

        ICommandImplementation RefFieldSelectSetCommand { get; }

        ICommandImplementation RefreshInvaildsCommand { get; }

        ICommandImplementation DiscardSetCommand { get; }

        ICommandImplementation DropTreeNodeCommand { get; }

        ICommandImplementation EditSetColumnCommand { get; }

        ICommandImplementation SaveTempConfigurationCommand { get; }

        ICommandImplementation PrepareSetSaveAsCommand { get; }

        ICommandImplementation SetSaveAsCommand { get; }

        ICommandImplementation PrepareCopyAndAssignSetCommand { get; }

        ICommandImplementation CopyAndAssignSetCommand { get; }

        ICommandImplementation PrepareAddOneSetCopiesCommand { get; }

        ICommandImplementation ExportConfigurationCommand { get; }

        ICommandImplementation FillDownCommand { get; }

        ICommandImplementation PrepareShowRelatedConfigurationsCommand { get; }

        ICommandImplementation PrepareShowRelatedSetsCommand { get; }

        /// <summary>
        /// Spell check and invalid values each offer resets at several scopes. Spell check resets
        /// one field or all fields. Invalid values reset one field, the current top set or all
        /// fields. Navigation commands for each source follow.
        /// </summary>
        ICommandImplementation PrepareSpellCheckInConfigurationViewCommmand { get; }

        ICommandImplementation CancelSpellCheckCommand { get; }

        ICommandImplementation SpellCheckResetOneFieldCommand { get; }

        ICommandImplementation SpellCheckResetAllFieldsCommand { get; }

        ICommandImplementation InvalidResetOneFieldCommand { get; }

        ICommandImplementation InvalidResetFieldsInCurTopSetCommand { get; }

        ICommandImplementation InvalidResetAllFieldsCommand { get; }

        ICommandImplementation NavigateToFieldBySpellCheckCommand { get; }

        ICommandImplementation NavigateToFieldByInvalidMessageCommand { get; }

        ICommandImplementation NavigateToFieldByTopSetCommand { get; }

        ICommandImplementation SearchRadioFeatureFieldsCommand { get; }

        ICommandImplementation PrepareReportsCommand { get; }

        ICommandImplementation ExportContactSetToFileCommandBase { get; }

        ICommandImplementation ImportFileToContactSetCommandBase { get; }

        ICommandImplementation PrepareMoveEmbeddedSetCommand { get; }

        /// <summary>
        /// Settings commands cover language, button bar mode, general settings, dealer info, hidden
        /// message, log setting and secure key settings. The log setting also has
        /// ShowUpdateLogSettingWindowCommand further down.
        /// </summary>
        ICommandImplementation ChangeRMAppLanguageCommand { get; }

        ICommandImplementation ChangeRMAppButtonBarModeCommand { get; }

        ICommandImplementation SaveSettingsCommand { get; }

        ICommandImplementation SaveDealerInfoCommand { get; }

        ICommandImplementation ChangeRMUserPasswordCommand { get; }

        ICommandImplementation GetDatabaseSizeSummaryCommand { get; }

        ICommandImplementation SaveHiddenMessageCommand { get; }

        ICommandImplementation UpdateLogSettingCommand { get; }

        ICommandImplementation UpdateSecureKeySettingsCommand { get; }

        ICommandImplementation GetRolesForCurrentUserCommand { get; }

        ICommandImplementation FilterCommand { get; }

        ICommandImplementation MigrateRadioAndCommonResourceCommand { get; }

        ICommandImplementation QueryMigrationStatusCommand { get; }

        ICommandImplementation MigrateTemplateCommand { get; }

        ICommandImplementation ConvertRadioInBatchCommand { get; }

        ICommandImplementation ConvertTemplateCommand { get; }

        ICommandImplementation UpgradeConfigurationCommand { get; }

        ICommandImplementation NavigateToSourceCommand { get; }

        ICommandImplementation NavigateToTargetCommand { get; }

        ICommandImplementation PrepareCloseArchiveCommand { get; }

        ICommandImplementation ShowCpsPreSharedKeysCommand { get; }

        ICommandImplementation ShowSelectCpsPreSharedKeyCommand { get; }

        ICommandImplementation ShowCpsAboutDialogCommand { get; }

        ICommandImplementation ShowCpsSettingsDialogCommand { get; }

        /// <summary>
        /// Opening an archive is split into a prepare command and the open command itself. The
        /// inherited archive password commands are reached through the same handler.
        /// </summary>
        ICommandImplementation PrepareOpenArchiveCommand { get; }

        ICommandImplementation OpenArchiveCommand { get; }

        ICommandImplementation PrepareSaveAsArchiveCommand { get; }

        ICommandImplementation PrepareReadDeviceCommand { get; }

        ICommandImplementation ValidatePasswordCommand { get; }

        ICommandImplementation ShowCpsAppLicenseCommand { get; }

        ICommandImplementation ShowCpsRegisterAppLicenseCommand { get; }

        ICommandImplementation RegisterCpsAppLicenseCommand { get; }

        ICommandImplementation QueryCpsLiteApplicationLicenseEIDCommand { get; }

        ICommandImplementation WriteDeviceCommand { get; }

        ICommandImplementation ShowCpsQueryFeaturesCommand { get; }

        ICommandImplementation ShowCpsActivateDevicesCommand { get; }

        ICommandImplementation PrepareActivateDeviceLicenseCommand { get; }

        ICommandImplementation ActivateDeviceLicenseCommand { get; }

        ICommandImplementation RegisterCpsRadioLicenseCommand { get; }

        ICommandImplementation ShowCpsViewRegisteredDevicesCommand { get; }

        ICommandImplementation QueryCpsRegisteredDevicesCommand { get; }

        ICommandImplementation PrepareConnectedDevicesContextCommand { get; }

        ICommandImplementation PrepareImportVoiceAnnouncementCommand { get; }

        ICommandImplementation PrepareCloneDeviceCommand { get; }

        ICommandImplementation QueryCpsFeaturesCommand { get; }

        ICommandImplementation ClearCpsLicenseFeaturesCommand { get; }

        ICommandImplementation PrepareImportFromCsvFileCommand { get; }

        ICommandImplementation PrepareUpdateDeviceCommand { get; }

        /// <summary>
        /// RecoverDeviceCommand expects paras[0] to be the device with its chosen firmware and
        /// codeplug. The command run after this prepare step must get that object, or it throws
        /// before any progress bar work is added. After that, Execute returns false when the
        /// progress bar reports a failure.
        /// </summary>
        ICommandImplementation PrepareRecoverDeviceCommand { get; }

        ICommandImplementation ChangeShowDialogCommand { get; }

        ICommandImplementation RecoverCpsAppLicensesCommand { get; }

        ICommandImplementation ShowCpsAddLicensingDevicesCommand { get; }

        ICommandImplementation CpsRecoverDeviceLicenseCommand { get; }

        ICommandImplementation ShowUpdateLogSettingWindowCommand { get; }

        /// <summary>
        /// The key view password has four separate members: add, prepare-check, check and, near the
        /// end, ChangeKeyViewPasswordCommand.
        /// </summary>
        ICommandImplementation AddKeyViewPasswordCommand { get; }

        ICommandImplementation PrepareCheckKeyViewPasswordCommand { get; }

        ICommandImplementation CheckKeyViewPasswordCommand { get; }

        ICommandImplementation PrepareAddShareableSetPermissionsCommand { get; }

        ICommandImplementation AddShareableSetPermissionsCommand { get; }

        ICommandImplementation AddPreSharedKeyCommand { get; }

        ICommandImplementation EditPreSharedKeyCommand { get; }

        ICommandImplementation AddRASKeyCommand { get; }

        ICommandImplementation EditRASKeyCommand { get; }

        ICommandImplementation AddSymmetricKeyCommand { get; }

        ICommandImplementation EditSymmetricKeyCommand { get; }

        ICommandImplementation AddPrivacyKeyCommand { get; }

        ICommandImplementation EditPrivacyKeyCommand { get; }

        ICommandImplementation EditOTAPKeyCommand { get; }

        /// <summary>
        /// AddOneSetCopiesCommand and CopySetsFromConfigurationCommand match by name the prepare
        /// commands declared far above. Declaration order has no meaning for the interface, so
        /// members can be regrouped without effect on implementers.
        /// </summary>
        ICommandImplementation AddOneSetCopiesCommand { get; }

        ICommandImplementation MoveSet { get; }

        ICommandImplementation CopySetsFromConfigurationCommand { get; }

        ICommandImplementation ChangeKeyViewPasswordCommand { get; }

        ICommandImplementation GetBatchOpCommand { get; }
    }
}
