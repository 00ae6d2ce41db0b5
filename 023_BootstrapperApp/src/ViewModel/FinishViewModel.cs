using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using BootstrapperApp.RelayCommand;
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
using Component = BootstrapperApp.Model.Component;

namespace BootstrapperApp.ViewModel;

using Page = Model.Page;
using System.Threading.Tasks;

/// <summary>
/// Last page: reports components that failed, offers zipping of the setup logs, and closes the
/// installer.
/// </summary>
internal class FinishViewModel : BaseViewModel
{
    private readonly IIOService _ioService;
    private readonly ILogService _logService;
    public ICommand SaveLogsCommand => new RelayCommand.RelayCommand(SaveLogs);

    public FinishViewModel(
        IEventAggregator eventAggregator,
        IIOService ioService,
        ILogService logService)
    {
        PageName = "Finish";
        PageId = PageId.Finish;
        NextStepAction = GetResourceValueById("IDS_CLOSE");
        _ioService = ioService;
        _logService = logService;
        eventAggregator.SubscribeOnPublishedThread(this);
    }

    public InstallationState FinalInstallationState => WiXBoostrapperApp.WiXBaModel.InstallState;

    public override void Execute(object parameter)
    {
        WiXBoostrapperApp.WiXBaModel.CloseInstaller();
    }

    /// <summary>
    /// Only failed components are listed, so this is empty after a fully successful install.
    /// </summary>
    public IEnumerable<Component> Components =>
        WiXBoostrapperApp.WiXBaModel.ComponentsToInstall.Where(a =>
            a.ComponentState == ComponentState.Failed);

    private void SaveLogs(object param)
    {
        try
        {
            // The engine's WixBundleLog variable gives the bundle log path. If it is empty, a
            // per-user LocalAppData folder is used instead.
            var arpCachePath = WiXBoostrapperApp.WiXBaModel.Engine.GetVariableString("WixBundleLog");

            if (string.IsNullOrEmpty(arpCachePath))
            {
                arpCachePath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "WiXBootstrapperApp", "Logs");
            }

            // Logs are collected from the folder holding the log, so the fallback path yields its
            // parent directory.
            var logDirectory = Path.GetDirectoryName(arpCachePath) ?? string.Empty;

            var logService = new LogService();

            // Log files are matched by installer name with spaces turned into underscores, the
            // same form used for the default zip name.
            var logFiles = logService.GetLogFiles(logDirectory,
                WiXBoostrapperApp.WiXBaModel.InstallerName.Replace(" ", "_"));

            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Zip file (*.zip)|*.zip|All files (*.*)|*.*",
                FileName = WiXBoostrapperApp.WiXBaModel.InstallerName.Replace(" ", "_") + "_logs.zip",
                RootDirectory = @"C:\",
                InitialDirectory = @"C:\"
            };

            bool? dialogResult = saveFileDialog.ShowDialog();

            // A cancelled or closed dialog gives false or null, and then nothing is written.
            if (dialogResult == true)
            {
                var zipService = new ZipService();
                zipService.ZipFiles(logFiles.ToArray(), saveFileDialog.FileName);
            }
        }
        catch (Exception e)
        {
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
