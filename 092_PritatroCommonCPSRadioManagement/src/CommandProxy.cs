using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Infrastructure.CommandProxies;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure 
{
    /// <summary>
    ///<para> Singleton class which proxies some commands used cross module.</para>
    /// </summary>
    public class CommandProxy 
    {

        /// <summary>
        /// Holds the one shared proxy. It is assigned only inside GetInstance.
        /// </summary>
        private static CommandProxy _instance;

        /// <summary>
        /// Each wrapper is created together with the proxy and held in a readonly field, so it is
        /// never replaced. A property setter only changes the Command held inside the wrapper.
        /// Because the wrapper already exists, a menu, toolbar or button can bind to the getter
        /// before the owning module has registered its handler, and it stays bound to the same
        /// wrapper afterwards.
        /// </summary>
        private readonly DelegateCommandWrapper _addGroupCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _addSetCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _cancelJobCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _closeDetailsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteConfigurationsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteFirmwaresCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteGroupCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteLanguagePacksCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteBluetoothSensorFilesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteWoCConfigurationFilesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteRadiosCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteTemplatesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteVoiceAnnouncementsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteCACertificatesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _deleteTextToSpeechsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _discardChangesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _editConfigurationCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _editConfigurationForRadioCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _editTemplateCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _exportConfigurationCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _exportRadioCommand = new DelegateCommandWrapper();
        /// <summary>
        /// This wrapper has no single Command. It keeps one export command per grid, filled through
        /// the write-only Export...ToFile properties, and exposes one Adapter for the toolbar
        /// entry. Adding a new exportable grid means adding a setter here and a matching property
        /// on the wrapper.
        /// </summary>
        private readonly ExportCurrentGridToFileCommandWrapper _exportCurrentGridToFileCommand = new ExportCurrentGridToFileCommandWrapper();
        private readonly DelegateCommandWrapper _exportToMnisxmlCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _importRadioConfigurationCommand = new DelegateCommandWrapper();
        /// <summary>
        /// The generic wrappers carry the parameter type of the command they front. The type
        /// parameter here has to match the DelegateCommand&lt;string&gt; exposed by
        /// NavigateToMainModuleCommand.
        /// </summary>
        private readonly DelegateComandWrapper<string> _navigateToMainModuleCommand = new DelegateComandWrapper<string>();
        private readonly DelegateCommandWrapper _navigateToSetDebuggerCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareAddConfigurationCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareAddRadioCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareCopyConfigurationCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportConfigurationsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareAddConfigurationPermissionsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportFirmwaresCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareAddShareableSetPermissionsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportFromCsvCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportLanguagePacksCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportRadiosCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportTemplatesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportVoiceAnnouncementsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportBluetoothSensorFilesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportWoCConfigurationFilesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportTextToSpeechsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareImportGeneralPackagesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareRenameGroupCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareResetIdentifiersCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSaveAsSetCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSaveAsSetInConfigurationCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareScheduleJobCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _restoreRadioCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _saveConfigurationCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _saveSetCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showRadioDetailsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showSettingsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showRadioConversionCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showTemplateConversionDialogCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSroReadDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSroWriteDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSroCloneDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSroLicenseDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSroUpgradeDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSroRecoverDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _viewTasksCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSelectFirmwareCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSelectMvoCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareSpellCheckCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareMoveDeviceCommand = new DelegateCommandWrapper();
        /// <summary>
        /// The parameter is a plain object array. The proxy passes it through as given and checks
        /// neither its length nor its element types.
        /// </summary>
        private readonly DelegateComandWrapper<object[]> _moveDeviceCommand = new DelegateComandWrapper<object[]>();
        private readonly DelegateCommandWrapper _deleteGeneralPackageCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsPreSharedKeysCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showSelectCpsPreSharedKeyCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareGenerateQrCodeCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _editConfigurableButtonsPanelCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareUploadSystemKeysCommand = new DelegateCommandWrapper();
        /// <summary>
        /// The parameter is untyped, whereas PrintViewPreviewCommand below takes none. The two are
        /// separate wrappers, so registering one does not provide the other.
        /// </summary>
        private readonly DelegateComandWrapper<object> _printViewCommand = new DelegateComandWrapper<object>();
        private readonly DelegateCommandWrapper _printViewPreviewCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _aboutCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _helpCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _loadDataSyncCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareCloseArchiveCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareOpenArchiveCommand = new DelegateCommandWrapper();
        /// <summary>
        /// Takes a string parameter and is a different wrapper from _prepareOpenArchiveCommand.
        /// Each must be registered on its own.
        /// </summary>
        private readonly DelegateComandWrapper<string> _openArchiveCommand = new DelegateComandWrapper<string>();
        private readonly DelegateCommandWrapper _prepareSaveAsArchiveCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _saveArchiveCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareReadDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _readDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareReportsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsAboutCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsSettingsCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsAppLicenseCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsRegisterAppLicenseCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _recoverCpsAppLicensesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _writeDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsQueryFeaturesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsActivateDevicesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsViewRegisteredDevicesCommand = new DelegateCommandWrapper();
        /// <summary>
        /// The singular form, kept separately from _prepareImportVoiceAnnouncementsCommand. Each
        /// has its own wrapper, handler and bindings.
        /// </summary>
        private readonly DelegateCommandWrapper _prepareImportVoiceAnnouncementCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareCloneDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareCloneExpressCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareUpdateDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _prepareRecoverDeviceCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsAddLicensingDevicesCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showUpdateLogSettingCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showCpsLiteStartupDisclaimerCommand = new DelegateCommandWrapper();
        private readonly DelegateCommandWrapper _showProtectArchiveCommand = new DelegateCommandWrapper();

        /// <summary>
        /// Private, so that GetInstance is the only way to obtain a proxy. A second instance would
        /// hold its own wrappers, and none of the handlers registered through the shared instance
        /// would be reachable from it.
        /// </summary>
        private CommandProxy() { }

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        /// <returns>The instance</returns>
        public static CommandProxy GetInstance()
        {
            // The proxy is created on the first call and the same instance is returned on every
            // later call. Every module that registers a handler and every view that binds to one
            // therefore reaches the same set of wrappers.
            return _instance ?? (_instance = new CommandProxy());
        }

        /// <summary>
        /// Gets the Command to add a group
        /// </summary>
        public DelegateCommand AddGroupCommand
        {
            // The getter returns the wrapper's Adapter, but the setter fills the wrapper's
            // Command. So reading the property back after setting it gives the Adapter, not the
            // command that was assigned. Don't compare the two by reference when checking whether
            // a handler is registered.
            get { return _addGroupCommand.Adapter; }
            set { _addGroupCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to add a set
        /// </summary>
        public DelegateCommand AddSetCommand
        {
            // Uses the same Adapter getter as AddGroupCommand, so the read-back value again
            // differs from the assigned one.
            get { return _addSetCommand.Adapter; }
            set { _addSetCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to cancel the selected job 
        /// </summary>
        public DelegateCommand CancelJobCommand
        {
            // The third and last property using the Adapter getter; CloseDetailsCommand onward
            // returns the wrapper directly.
            get { return _cancelJobCommand.Adapter; }
            set { _cancelJobCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to close the row diplayed in the Details column
        /// </summary>
        public DelegateCommand CloseDetailsCommand
        {
            // From here on, most getters return the wrapper itself as a DelegateCommand rather
            // than its Adapter. This only compiles because DelegateCommandWrapper can be used
            // where a DelegateCommand is expected. As with the Adapter form, setting the property
            // does not change what the getter returns.
            get { return _closeDetailsCommand; }
            set { _closeDetailsCommand.Command = value; }
        }
        
        /// <summary>
        /// Gets the command to delete selected configuration
        /// </summary>
        public DelegateCommand DeleteConfigurationsCommand
        {
            get { return _deleteConfigurationsCommand; }
            set { _deleteConfigurationsCommand.Command = value; }
        }
        
        /// <summary>
        /// Gets the command to delete selected firmwares
        /// </summary>
        public DelegateCommand DeleteFirmwaresCommand
        {
            get { return _deleteFirmwaresCommand; }
            set { _deleteFirmwaresCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete the selected group
        /// </summary>
        public DelegateCommand DeleteGroupCommand
        {
            get { return _deleteGroupCommand; }
            set { _deleteGroupCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete selected lanague packs
        /// </summary>
        public DelegateCommand DeleteLanguagePacksCommand
        {
            get { return _deleteLanguagePacksCommand; }
            set { _deleteLanguagePacksCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete bluetooth sensor files
        /// </summary>
        public DelegateCommand DeleteBluetoothSensorFilesCommand
        {
            get { return _deleteBluetoothSensorFilesCommand; }
            set { _deleteBluetoothSensorFilesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete WOC configuration files
        /// </summary>
        public DelegateCommand DeleteWoCConfigurationFilesCommand
        {
            get { return _deleteWoCConfigurationFilesCommand; }
            set { _deleteWoCConfigurationFilesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete selected radios
        /// </summary>
        public DelegateCommand DeleteRadiosCommand
        {
            get { return _deleteRadiosCommand; }
            set { _deleteRadiosCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete selected templates
        /// </summary>
        public DelegateCommand DeleteTemplatesCommand
        {
            get { return _deleteTemplatesCommand; }
            set { _deleteTemplatesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete selected voice announcements
        /// </summary>
        public DelegateCommand DeleteVoiceAnnouncementsCommand
        {
            get { return _deleteVoiceAnnouncementsCommand; }
            set { _deleteVoiceAnnouncementsCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete selected CA certificates
        /// </summary>
        public DelegateCommand DeleteCACertificatesCommand
        {
            get { return _deleteCACertificatesCommand; }
            set { _deleteCACertificatesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete selected Text to Speechs
        /// </summary>
        public DelegateCommand DeleteTextToSpeechsCommand
        {
            get { return _deleteTextToSpeechsCommand; }
            set { _deleteTextToSpeechsCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to discard any chages made ina cloned set
        /// </summary>
        public DelegateCommand DiscardChangesCommand
        {
            get { return _discardChangesCommand; }
            set { _discardChangesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to edit selected configuration or set of a radio
        /// </summary>
        public DelegateCommand EditConfigurationCommand
        {
            get { return _editConfigurationCommand; }
            set { _editConfigurationCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to edit selected configuration or set offline
        /// </summary>
        public DelegateCommand EditConfigurationForRadioCommand
        {
            get { return _editConfigurationForRadioCommand; }
            // A separate wrapper from EditConfigurationCommand. A module handling both kinds of
            // edit has to set both properties.
            set { _editConfigurationForRadioCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to edit selected templates
        /// </summary>
        public DelegateCommand EditTemplateCommand
        {
            get { return _editTemplateCommand; }
            set { _editTemplateCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to export the selected configuration
        /// </summary>
        public DelegateCommand ExportConfigurationCommand
        {
            get { return _exportConfigurationCommand; }
            set { _exportConfigurationCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to export the selected radio
        /// </summary>
        public DelegateCommand ExportRadioCommand
        {
            get { return _exportRadioCommand; }
            set { _exportRadioCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to import radio configuration or set
        /// </summary>
        public DelegateCommand ImportRadioConfigurationCommand
        {
            get { return _importRadioConfigurationCommand; }
            set { _importRadioConfigurationCommand.Command = value; }
        }

        /// <summary>
        /// Sets the command to export the grid of radios to a CSV file
        /// </summary>
        public DelegateCommand ExportRadiosGridToFileCommand
        {
            // This property is write-only, with no getter. The radios grid export is reached only
            // through ExportCurrentGridToFileCommand, which chooses the grid to export from the
            // toolbar item's linked command.
            set { _exportCurrentGridToFileCommand.ExportRadiosGridToFile = value; }
        }

        /// <summary>
        /// Sets the command to export the grid of PCR radio systems to a CSV file
        /// </summary>
        public DelegateCommand ExportPCRRadioSystemsToFileCommand
        {
            // Write-only, like the radios grid setter. It is stored under its own property of the
            // export wrapper, so registering it does not overwrite the radios grid command.
            set { _exportCurrentGridToFileCommand.ExportPcrRadioSystemsGridToFile = value; }
        }

        /// <summary>
        /// Sets the command to export radio OTAR profiles to a CSV file
        /// </summary>
        public DelegateCommand ExportRadioOtarProfilesCommand
        {
            // The third grid source for the combined export command, also write-only.
            set { _exportCurrentGridToFileCommand.ExportRadioOtarProfilesGridToFile = value; }
        }

        /// <summary>
        /// Gets a command that will export the currently displayed grid to a user-specified file
        /// This command must only be used from a toolbar item, and not from a button.
        /// It gets enabled/disabled based on the Linked Command property, which contains the name of the grid to read from
        /// </summary>
        public DelegateCommand ExportCurrentGridToFileCommand
        {
            // Get-only, so no module can replace the combined export command. Modules contribute
            // per-grid commands through the setters above instead.
            get { return _exportCurrentGridToFileCommand.Adapter; }
        }

        /// <summary>
        /// Gets the command to export the selected set to MNISXML
        /// </summary>
        public DelegateCommand ExportToMNISXMLCommand
        {
            get { return _exportToMnisxmlCommand; }
            set { _exportToMnisxmlCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to navigate to main module
        /// </summary>
        public DelegateCommand<string> NavigateToMainModuleCommand
        {
            // The value must be a DelegateCommand<string>, matching the wrapper's type parameter.
            // A parameterless DelegateCommand cannot be registered here.
            get { return _navigateToMainModuleCommand; }
            set { _navigateToMainModuleCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to navigate to set debugger
        /// </summary>
        public DelegateCommand NavigateToSetDebuggerCommand
        {
            get { return _navigateToSetDebuggerCommand; }
            set { _navigateToSetDebuggerCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare new configuration
        /// </summary>
        public DelegateCommand PrepareAddConfigurationCommand
        {
            get { return _prepareAddConfigurationCommand; }
            set { _prepareAddConfigurationCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare new radio
        /// </summary>
        public DelegateCommand PrepareAddRadioCommand
        {
            get { return _prepareAddRadioCommand; }
            set { _prepareAddRadioCommand.Command = value; }
        }

        /// <summary>
        /// Command to copy the selected configuration
        /// </summary>
        public DelegateCommand PrepareCopyConfigurationCommand
        {
            get { return _prepareCopyConfigurationCommand; }
            set { _prepareCopyConfigurationCommand.Command = value; }
        }

        /// <summary>
        /// Command to import configurations
        /// </summary>
        public DelegateCommand PrepareImportConfigurationsCommand
        {
            get { return _prepareImportConfigurationsCommand; }
            set { _prepareImportConfigurationsCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare new permissions to add for the selected configuration
        /// </summary>
        public DelegateCommand PrepareAddConfigurationPermissionsCommand
        {
            get { return _prepareAddConfigurationPermissionsCommand; }
            set { _prepareAddConfigurationPermissionsCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare new permissions to add for the selected shareable set
        /// </summary>
        public DelegateCommand PrepareAddShareableSetPermissionsCommand
        {
            get { return _prepareAddShareableSetPermissionsCommand; }
            set { _prepareAddShareableSetPermissionsCommand.Command = value; }
        }

        /// <summary>
        /// Command to import firmwares
        /// </summary>
        public DelegateCommand PrepareImportFirmwaresCommand
        {
            get { return _prepareImportFirmwaresCommand; }
            set { _prepareImportFirmwaresCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare the import from CSV command
        /// </summary>
        public DelegateCommand PrepareImportFileToGridCommand
        {
            // The property is named for file-to-grid import while the field is named for CSV. Both
            // refer to the same wrapper, so when tracing where a handler is registered, search for
            // the property name, not the field name.
            get { return _prepareImportFromCsvCommand; }
            set { _prepareImportFromCsvCommand.Command = value; }
        }

        /// <summary>
        /// Command to import language packs
        /// </summary>
        public DelegateCommand PrepareImportLanguagePacksCommand
        {
            get { return _prepareImportLanguagePacksCommand; }
            set { _prepareImportLanguagePacksCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare new radios
        /// </summary>
        public DelegateCommand PrepareImportRadiosCommand
        {
            get { return _prepareImportRadiosCommand; }
            set { _prepareImportRadiosCommand.Command = value; }
        }

        /// <summary>
        /// Command to import voice announcements
        /// </summary>
        public DelegateCommand PrepareImportVoiceAnnouncementsCommand
        {
            get { return _prepareImportVoiceAnnouncementsCommand; }
            set { _prepareImportVoiceAnnouncementsCommand.Command = value; }
        }

        /// <summary>
        ///  Command to import blueotooth sensor files
        /// </summary>
        public DelegateCommand PrepareImportBluetoothSensorFilesCommand
        {
            get { return _prepareImportBluetoothSensorFilesCommand; }
            set { _prepareImportBluetoothSensorFilesCommand.Command = value; }
        }

        /// <summary>
        ///  Command to import WOC configuration files
        /// </summary>
        public DelegateCommand PrepareImportWoCConfigurationFilesCommand
        {
            get { return _prepareImportWoCConfigurationFilesCommand; }
            set { _prepareImportWoCConfigurationFilesCommand.Command = value; }
        }
        
        /// <summary>
        /// Command to import text to speechs
        /// </summary>
        public DelegateCommand PrepareImportTextToSpeechsCommand
        {
            get { return _prepareImportTextToSpeechsCommand; }
            set { _prepareImportTextToSpeechsCommand.Command = value; }
        }

        /// <summary>
        /// Command to import general packages
        /// </summary>
        public DelegateCommand PrepareImportGeneralPackagesCommand
        {
            get { return _prepareImportGeneralPackagesCommand; }
            set { _prepareImportGeneralPackagesCommand.Command = value; }
        }

        /// <summary>
        /// Command to rename a group
        /// </summary>
        public DelegateCommand PrepareRenameGroupCommand
        {
            get { return _prepareRenameGroupCommand; }
            set { _prepareRenameGroupCommand.Command = value; }
        }

        /// <summary>
        /// Command to reset  the identifiers of cloned grid
        /// </summary>
        public DelegateCommand PrepareResetIdentifiersCommand
        {
            get { return _prepareResetIdentifiersCommand; }
            set { _prepareResetIdentifiersCommand.Command = value; }
        }

        /// <summary>
        /// Command to save a configuration as a set
        /// </summary>
        public DelegateCommand PrepareSaveAsSetCommand
        {
            get { return _prepareSaveAsSetCommand; }
            set { _prepareSaveAsSetCommand.Command = value; }
        }

        /// <summary>
        /// Command to save a configuration as a set for associated channels
        /// </summary>
        public DelegateCommand PrepareSaveAsSetInConfigurationCommand
        {
            get { return _prepareSaveAsSetInConfigurationCommand; }
            set { _prepareSaveAsSetInConfigurationCommand.Command = value; }
        }

        /// <summary>
        /// Command to schedule a job
        /// </summary>
        public DelegateCommand PrepareScheduleJobCommand
        {
            get { return _prepareScheduleJobCommand; }
            set { _prepareScheduleJobCommand.Command = value; }
        }

        /// <summary>
        /// Command to restore radio
        /// </summary>
        public DelegateCommand RestoreRadioCommand
        {
            // Restoring a radio is not tied to the archive commands. It has its own wrapper and
            // registration.
            get { return _restoreRadioCommand; }
            set { _restoreRadioCommand.Command = value; }
        }

        /// <summary>
        /// Command to save configuration
        /// </summary>
        public DelegateCommand SaveConfigurationCommand
        {
            get { return _saveConfigurationCommand; }
            set { _saveConfigurationCommand.Command = value; }
        }

        /// <summary>
        /// Command to save a cloned set as a set
        /// </summary>
        public DelegateCommand SaveSetCommand
        {
            get { return _saveSetCommand; }
            // Separate from PrepareSaveAsSetCommand and DiscardChangesCommand. Each step on a
            // cloned set is registered on its own.
            set { _saveSetCommand.Command = value; }
        }

        /// <summary>
        /// Show command to show the details of radio
        /// </summary>
        public DelegateCommand ShowRadioDetailsCommand
        {
            get { return _showRadioDetailsCommand; }
            set { _showRadioDetailsCommand.Command = value; }
        }

        /// <summary>
        /// Command to show settings
        /// </summary>
        public DelegateCommand ShowSettingsCommand
        {
            get { return _showSettingsCommand; }
            set { _showSettingsCommand.Command = value; }
        }

        /// <summary>
        /// Shows the AMBE conversion dialog
        /// </summary>
        public DelegateCommand ShowRadioConversionCommand
        {
            get { return _showRadioConversionCommand; }
            set { _showRadioConversionCommand.Command = value; }
        }
        /// <summary>
        /// Shows the template conversion dialog
        /// </summary>
        public DelegateCommand ShowTemplateConversionDialogCommand
        {
            get { return _showTemplateConversionDialogCommand; }
            set { _showTemplateConversionDialogCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to read service request device
        /// </summary>
        public DelegateCommand PrepareSROReadDeviceCommand
        {
            get { return _prepareSroReadDeviceCommand; }
            set { _prepareSroReadDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to write service request device
        /// </summary>
        public DelegateCommand PrepareSROWriteDeviceCommand
        {
            get { return _prepareSroWriteDeviceCommand; }
            set { _prepareSroWriteDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to clone service request device
        /// </summary>
        public DelegateCommand PrepareSROCloneDeviceCommand
        {
            get { return _prepareSroCloneDeviceCommand; }
            set { _prepareSroCloneDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to license service request device
        /// </summary>
        public DelegateCommand PrepareSROLicenseDeviceCommand
        {
            // The SRO licensing prepare command is independent of the ShowCps licensing dialogs
            // further down.
            get { return _prepareSroLicenseDeviceCommand; }
            set { _prepareSroLicenseDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to upgrade service request device
        /// </summary>
        public DelegateCommand PrepareSROUpgradeDeviceCommand
        {
            get { return _prepareSroUpgradeDeviceCommand; }
            set { _prepareSroUpgradeDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to recover service request device
        /// </summary>
        public DelegateCommand PrepareSRORecoverDeviceCommand
        {
            get { return _prepareSroRecoverDeviceCommand; }
            set { _prepareSroRecoverDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show Tasks view
        /// </summary>
        public DelegateCommand ViewTasksCommand
        {
            get { return _viewTasksCommand; }
            set { _viewTasksCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare select firmware for MVO functionalities
        /// </summary>
        public DelegateCommand PrepareSelectFirmwareCommand
        {
            get { return _prepareSelectFirmwareCommand; }
            set { _prepareSelectFirmwareCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare select MVO for MVO functionalities
        /// </summary>
        public DelegateCommand PrepareSelectMVOCommand
        {
            get { return _prepareSelectMvoCommand; }
            set { _prepareSelectMvoCommand.Command = value; }
        }


        
        /// <summary>
        /// Gets the command to run spell check 
        /// </summary>
        public DelegateCommand PrepareSpellCheckCommand
        {
            get { return _prepareSpellCheckCommand; }
            set { _prepareSpellCheckCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to initiate a move device
        /// </summary>
        public DelegateCommand PrepareMoveDeviceCommand
        {
            get { return _prepareMoveDeviceCommand; }
            set { _prepareMoveDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to move device from all packages to selected package
        /// </summary>
        public DelegateCommand<object[]> MoveDeviceCommand
        {
            // The value must be a DelegateCommand<object[]>. Callers bind with an array parameter,
            // and the array is handed on unchanged.
            get { return _moveDeviceCommand; }
            set { _moveDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to delete general packages
        /// </summary>
        public DelegateCommand DeleteGeneralPackageCommand
        {
            get { return _deleteGeneralPackageCommand; }
            set { _deleteGeneralPackageCommand.Command = value; }
        }     

        /// <summary>
        /// Gets the command to generate QRCode
        /// </summary>
        public DelegateCommand PrepareGenerateQRCodeCommand
        {
            get { return _prepareGenerateQrCodeCommand; }
            set { _prepareGenerateQrCodeCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to edit configurable buttons panel configuration
        /// </summary>
        public DelegateCommand EditConfigurableButtonsPanelCommand
        {
            get { return _editConfigurableButtonsPanelCommand; }
            set { _editConfigurableButtonsPanelCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to upload system keys
        /// </summary>
        public DelegateCommand PrepareUploadSystemKeysCommand
        {
            get { return _prepareUploadSystemKeysCommand; }
            set { _prepareUploadSystemKeysCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to print the view
        /// </summary>
        public DelegateCommand<object> PrintViewCommand
        {
            // The value must be a DelegateCommand<object>. Any binding parameter, including none,
            // reaches the registered handler as an object.
            get { return _printViewCommand; }
            set { _printViewCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to generate print preview
        /// </summary>
        public DelegateCommand PrintViewPreviewCommand
        {
            get { return _printViewPreviewCommand; }
            set { _printViewPreviewCommand.Command = value; }
        }
       
        /// <summary>
        /// clicked on About menu item
        /// </summary>
        public DelegateCommand AboutCommand
        {
            get { return _aboutCommand; }
            set { _aboutCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to open the help panel
        /// </summary>
        public DelegateCommand HelpCommand
        {
            get { return _helpCommand; }
            set { _helpCommand.Command = value; }
        }
        
        /// <summary>
        /// Gets the command to execute when the Data Sync tab is loaded
        /// </summary>
        public DelegateCommand LoadDataSyncCommand
        {
            get { return _loadDataSyncCommand; }
            set { _loadDataSyncCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command command to close archive
        /// </summary>
        public DelegateCommand PrepareCloseArchiveCommand
        {
            get { return _prepareCloseArchiveCommand; }
            set { _prepareCloseArchiveCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show the Customer Programming Software About dialog.
        /// </summary>
        public DelegateCommand CpsAboutCommand
        {
            // The property name drops the Show prefix used by the field. This wrapper is separate
            // from AboutCommand, so a handler registered on one leaves the other unchanged.
            get { return _showCpsAboutCommand; }
            set { _showCpsAboutCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show the Customer Programming Software Settings dialog.
        /// </summary>
        public DelegateCommand CpsSettingsCommand
        {
            // Separate from ShowSettingsCommand, even though both open a settings dialog. Each
            // needs its own registration.
            get { return _showCpsSettingsCommand; }
            set { _showCpsSettingsCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show the Customer Programming Software Application Licenses dialog.
        /// </summary>
        public DelegateCommand ShowCpsAppLicenseCommand
        {
            get { return _showCpsAppLicenseCommand; }
            set { _showCpsAppLicenseCommand.Command = value; }
        }
        /// <summary>
        /// Gets the command to recover the Customer Programming Software Application Application Licenses.
        /// </summary>
        public DelegateCommand RecoverCpsAppLicensesCommand
        {
            get { return _recoverCpsAppLicensesCommand; }
            set { _recoverCpsAppLicensesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show the Customer Programming Software Register New Application License dialog.
        /// </summary>
        public DelegateCommand ShowCpsRegisterAppLicenseCommand
        {
            get { return _showCpsRegisterAppLicenseCommand; }
            set { _showCpsRegisterAppLicenseCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to open archive
        /// </summary>
        public DelegateCommand PrepareOpenArchiveCommand
        {
            get { return _prepareOpenArchiveCommand; }
            set { _prepareOpenArchiveCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to open archive
        /// </summary>
        public DelegateCommand<string> OpenArchiveCommand
        {
            // Separate from PrepareOpenArchiveCommand above. Its string parameter is passed to the
            // handler registered here only.
            get { return _openArchiveCommand; }
            set { _openArchiveCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to save as archive
        /// </summary>
        public DelegateCommand PrepareSaveAsArchiveCommand
        {
            // A different wrapper from SaveArchiveCommand. Registering save does not provide
            // save-as.
            get { return _prepareSaveAsArchiveCommand; }
            set { _prepareSaveAsArchiveCommand.Command = value; }
        }
        /// <summary>
        /// Gets the command to save archive
        /// </summary>
        public DelegateCommand SaveArchiveCommand
        {
            get { return _saveArchiveCommand; }
            set { _saveArchiveCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare read command
        /// </summary>
        public DelegateCommand PrepareReadDeviceCommand
        {
            // The prepare step and ReadDeviceCommand below are separate wrappers. Registering the
            // read handler does not fill this one, and the reverse is also true.
            get { return _prepareReadDeviceCommand; }
            set { _prepareReadDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to read device
        /// </summary>
        public DelegateCommand ReadDeviceCommand
        {
            get { return _readDeviceCommand; }
            set { _readDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare reports
        /// </summary>
        public DelegateCommand PrepareReportsCommand
        {
            get { return _prepareReportsCommand; }
            set { _prepareReportsCommand.Command = value; }
        }
        
        /// <summary>
        /// Gets the command to write device
        /// </summary>
        public DelegateCommand WriteDeviceCommand
        {
            // This class has no non-SRO prepare counterpart for writing a device; the only
            // write-side prepare command is PrepareSROWriteDeviceCommand.
            get { return _writeDeviceCommand; }
            set { _writeDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show the pre-shared keys
        /// </summary>
        public DelegateCommand ShowCpsPreSharedKeysCommand
        {
            get { return _showCpsPreSharedKeysCommand; }
            set { _showCpsPreSharedKeysCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to select a pre-shared key
        /// </summary>
        public DelegateCommand ShowSelectCpsPreSharedKeyCommand
        {
            get { return _showSelectCpsPreSharedKeyCommand; }
            set { _showSelectCpsPreSharedKeyCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to query ASTRO device feature table
        /// </summary>
        public DelegateCommand ShowCpsQueryFeaturesCommand
        {
            get { return _showCpsQueryFeaturesCommand; }
            set { _showCpsQueryFeaturesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to activate ASTRO device
        /// </summary>
        public DelegateCommand ShowCpsActivateDevicesCommand
        {
            get { return _showCpsActivateDevicesCommand; }
            set { _showCpsActivateDevicesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to view registered devices
        /// </summary>
        public DelegateCommand ShowCpsViewRegisteredDevicesCommand
        {
            get { return _showCpsViewRegisteredDevicesCommand; }
            set { _showCpsViewRegisteredDevicesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare importing voice announcement command
        /// </summary>
        public DelegateCommand PrepareImportVoiceAnnouncementCommand
        {
            // The singular form, separate from PrepareImportVoiceAnnouncementsCommand. The two are
            // registered and bound independently.
            get { return _prepareImportVoiceAnnouncementCommand; }
            set { _prepareImportVoiceAnnouncementCommand.Command = value; }
        }

        
        /// <summary>
        /// Gets the command to prepare clone device
        /// </summary>
        public DelegateCommand PrepareCloneDeviceCommand
        {
            // Separate from PrepareSROCloneDeviceCommand and PrepareCloneExpressCommand. Each
            // clone entry has its own wrapper.
            get { return _prepareCloneDeviceCommand; }
            set { _prepareCloneDeviceCommand.Command = value; }
        }
        
        /// <summary>
        /// Gets the command to prepare clone express
        /// </summary>
        public DelegateCommand PrepareCloneExpressCommand
        {
            get { return _prepareCloneExpressCommand; }
            set { _prepareCloneExpressCommand.Command = value; }
        }
        

        /// <summary>
        /// Gets the command to prepare update device
        /// </summary>
        public DelegateCommand PrepareUpdateDeviceCommand
        {
            get { return _prepareUpdateDeviceCommand; }
            set { _prepareUpdateDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to prepare recover device
        /// </summary>
        public DelegateCommand PrepareRecoverDeviceCommand
        {
            // Separate from PrepareSRORecoverDeviceCommand. Registering one recover handler leaves
            // the other unset.
            get { return _prepareRecoverDeviceCommand; }
            set { _prepareRecoverDeviceCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show licensing devices 
        /// </summary>
        public DelegateCommand ShowCpsAddLicensingDevicesCommand
        {
            get { return _showCpsAddLicensingDevicesCommand; }
            // This and the other ShowCps licensing commands each hold their own wrapper. A module
            // offering several licensing dialogs has to set each property.
            set { _showCpsAddLicensingDevicesCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to show update log setting dialog
        /// </summary>
        public DelegateCommand ShowUpdateLogSettingCommand
        {
            get { return _showUpdateLogSettingCommand; }
            set { _showUpdateLogSettingCommand.Command = value; }
        }
        
        /// <summary>
        /// Gets the command to show the Cps Lite Startup Disclaimer Dialog
        /// </summary>
        public DelegateCommand ShowCpsLiteStartupDisclaimerCommand
        {
            get { return _showCpsLiteStartupDisclaimerCommand; }
            set { _showCpsLiteStartupDisclaimerCommand.Command = value; }
        }

        /// <summary>
        /// Gets the command to protect archive
        /// </summary>
        public DelegateCommand ShowProtectArchiveCommand
        {
            get { return _showProtectArchiveCommand; }
            // The last entry. A new command needs both a readonly field initialised with a wrapper
            // and a property whose setter writes to that wrapper's Command.
            set { _showProtectArchiveCommand.Command = value; }
        }
    }
}
