using BootstrapperApp.Model;
using BootstrapperApp.RelayCommand;
using BootstrapperApp.Services.IOService;
using Caliburn.Micro;
using HardwareInfo;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Application = System.Windows.Application;
using Page = BootstrapperApp.Model.Page;

namespace BootstrapperApp.ViewModel;

/// <summary>
/// Wizard page for choosing the install folder; Next is allowed only when the required space fits
/// on the chosen drive.
/// </summary>
internal class DestinationViewModel : BaseViewModel
{
    private string _selectedPath;
    private readonly IHardwareChecker _hardwareChecker;
    private readonly IIOService _ioService;

    public DestinationViewModel(IEventAggregator eventAggregator,
        IHardwareChecker hardwareChecker,
        IIOService ioService)
    {
        PageName = "Destination";
        PageId = PageId.Destination;
        // Setting the path through the property pushes the default directory back into the
        // components right away.
        SelectedPath = Installer.WiXBoostrapperApp.WiXBaModel.InstallDirectory;
        _hardwareChecker = hardwareChecker;
        eventAggregator.SubscribeOnPublishedThread(this);
        _ioService = ioService;
    }

    /// <summary>
    /// Formatted with one decimal so it matches the on-screen text; it is parsed back as a number
    /// for the space check.
    /// </summary>
    public string RequiredSpace => $"{Installer.WiXBoostrapperApp.WiXBaModel.RequiredSpace:0.0}";

    public string DiskSpace => _hardwareChecker.GetAvailableSpaceInPath(SelectedPath);

    public bool IsEnoughSpaceForInstallation
    {
        get
        {
            var currentHardDiskSpace = Convert.ToDouble(RequiredSpace);
            var requiredSpace = Convert.ToDouble(_hardwareChecker.GetAvailableSpaceInPath(SelectedPath));

            return currentHardDiskSpace <= requiredSpace;
        }
    }

    public string SelectedPath
    {
        get => _selectedPath;
        set
        {
            // Changing the path refreshes free space and the space check, and retargets every
            // component's install directory.
            _selectedPath = value;
            OnPropertyChanged(nameof(SelectedPath));
            OnPropertyChanged(nameof(IsEnoughSpaceForInstallation));
            OnPropertyChanged(nameof(DiskSpace));
            Installer.WiXBoostrapperApp.WiXBaModel.UpdateComponentsInstallationDirectories(_selectedPath);
        }
    }

    public override bool CanExecute(object parameter)
    {
        var currentHardDiskSpace = Convert.ToDouble(RequiredSpace);
        var requiredSpace = Convert.ToDouble(DiskSpace);

        return currentHardDiskSpace <= requiredSpace;
    }

    public ICommand SelectDestination => new RelayCommand.RelayCommand(ShowSelectDestinationFolder);

    private void ShowSelectDestinationFolder(object param)
    {
        // The dialog result replaces the path directly, so whatever the dialog returns becomes the
        // new selection.
        SelectedPath = _ioService.OpenFileDialog(SelectedPath);
    }

    public override Task HandleAsync(Language message, System.Threading.CancellationToken cancellationToken)
    {
        NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");
        return Task.CompletedTask;
    }
}
