/*
 * Shows the outcome of the run and closes the installer. The final state and the list of failed
 * components are read from the bootstrapper service on each property read, blocking on the service
 * where it is asynchronous. Execute optionally restarts the machine and then asks the engine to
 * exit with the last apply result code. SaveLogs collects the bundle's log files from the log
 * directory and zips them to a path the user picks.
 */
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using RelayCommand = Bootstrapper.Shared.RelayCommand;
using BootstrapperApp.Services.IOService;
using BootstrapperApp.Services.LogService;
using BootstrapperApp.Services.ZipService;
using Caliburn.Micro;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using System.Windows;
using ComponentInfoDto = Bootstrapper.Shared.DTOs.ComponentInfoDto;
using FinalInstallationState = Bootstrapper.Shared.Enums.FinalInstallationState;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;
using IIOService = Bootstrapper.Shared.Services.IIoService;
using ILogService = Bootstrapper.Shared.Services.ILogService;
using IRestartService = Bootstrapper.Shared.Services.IRestartService;

namespace BootstrapperApp.ViewModel;

using Page = BootstrapperApp.IPage;
using System.Threading.Tasks;

public class FinishViewModel : BaseViewModel
{
    private readonly IIOService _ioService;
    private readonly ILogService _logService;
    private readonly IBootstrapperService _bootstrapperService;
    private readonly IRestartService _restartService;
    public ICommand SaveLogsCommand => new RelayCommand.RelayCommand(SaveLogs);

    public FinishViewModel(
        IEventAggregator eventAggregator,
        IIOService ioService,
        ILogService logService,
        IBootstrapperService bootstrapperService,
        IRestartService restartService)
    {
        PageName = "Finish";
        PageId = PageId.Finish;
        NextStepAction = GetResourceValueById("IDS_CLOSE");
        _ioService = ioService;
        _logService = logService;
        _bootstrapperService = bootstrapperService;
        _restartService = restartService;
        eventAggregator.SubscribeOnPublishedThread(this);
    }

    public FinalInstallationState FinalInstallationState => _bootstrapperService.GetFinalInstallationState();

    /// <summary>
    /// After an install that was not cancelled, a requested server component brings the offer to
    /// restart the computer, with the restart delayed 5 seconds; then the installer closes.
    /// </summary>
    public override void Execute(object parameter)
    {
        // The conditions short-circuit, so the question is only shown when the run was not
        // cancelled and the server component is requested.
        if (FinalInstallationState != FinalInstallationState.CanceledByUser &&
            _bootstrapperService.IsComponentRequestedForInstallOrRepairAsync("RM_ServerFeature").Result &&
            MessageBox.Show("A computer restart is required. Do you want to restart your computer now?", "Restart Required",
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
        {
            _restartService.RestartNow();
        }

        // When the engine has no apply result, the exit code is 0.
        _bootstrapperService.RequestExit(_bootstrapperService.GetLastApplyResultCode() ?? 0);
    }

    /// <summary>
    /// Each read asks the service again and blocks on it.
    /// </summary>
    public IEnumerable<ComponentInfoDto> Components => _bootstrapperService.GetFailedComponentsInfoAsync().Result;

    private void SaveLogs(object param)
    {
        try
        {
            var arpCachePath = _bootstrapperService.GetVariableString("WixBundleLog");

            if (string.IsNullOrEmpty(arpCachePath))
            {
                arpCachePath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "WiXBootstrapperApp", "Logs");
            }

            // WixBundleLog names a log file, so its parent directory is searched; for example,
            // C:\Temp\Setup.log gives C:\Temp. The fallback path is cut to its parent the same
            // way.
            var logDirectory = Path.GetDirectoryName(arpCachePath) ?? string.Empty;

            var logService = new LogService();

            // Files are selected by the bundle name with spaces turned to underscores, the same
            // form used for the default zip name, so "My Bundle" becomes "My_Bundle".
            var logFiles = logService.GetLogFiles(logDirectory,
                _bootstrapperService.BundleName.Replace(" ", "_"));

            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Zip file (*.zip)|*.zip|All files (*.*)|*.*",
                FileName = _bootstrapperService.BundleName.Replace(" ", "_") + "_logs.zip",
                RootDirectory = @"C:\",
                InitialDirectory = @"C:\"
            };

            bool? dialogResult = saveFileDialog.ShowDialog();

            // The zip is only written when the user confirms the dialog; cancelling leaves no
            // file.
            if (dialogResult == true)
            {
                var zipService = new ZipService();
                zipService.ZipFiles(logFiles.ToArray(), saveFileDialog.FileName);
            }
        }
        catch (Exception e)
        {
            // The error is written to the console and then rethrown, so it still reaches the
            // command that ran SaveLogs.
            Console.WriteLine(e);
            throw;
        }
    }
    
    public override System.Threading.Tasks.Task HandleAsync(Language message, System.Threading.CancellationToken cancellationToken)
    {
        NextStepAction = GetResourceValueById("IDS_CLOSE");

        return System.Threading.Tasks.Task.CompletedTask;
    }
}
