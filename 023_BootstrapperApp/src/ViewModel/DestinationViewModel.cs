/*
 * Lets the user pick the install folder and checks that the drive has room for it. The starting
 * path comes from the engine's InstallFolder variable or a default, and every path change is sent
 * to the engine without awaiting and refreshes the space bindings. Next is allowed while the
 * required space from the service is no larger than the space available at the path.
 */
using BootstrapperApp.Model;
using RelayCommand = Bootstrapper.Shared.RelayCommand;
using Caliburn.Micro;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Application = System.Windows.Application;
using Page = BootstrapperApp.IPage;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;
using IHardwareChecker = Bootstrapper.Shared.Services.IHardwareChecker;
using IIOService = Bootstrapper.Shared.Services.IIoService;

namespace BootstrapperApp.ViewModel;

public class DestinationViewModel : BaseViewModel
{
    private string _selectedPath;
    private readonly IHardwareChecker _hardwareChecker;
    private readonly IIOService _ioService;
    private readonly IBootstrapperService _bootstrapperService;

    public DestinationViewModel(IEventAggregator eventAggregator,
        IHardwareChecker hardwareChecker,
        IIOService ioService,
        IBootstrapperService bootstrapperService)
    {
        PageName = "Destination";
        PageId = PageId.Destination;
        // Assigned before SelectedPath is set, because the SelectedPath setter calls the service.
        _bootstrapperService = bootstrapperService;
        // Setting the path through the property pushes the default directory back into the
        // components right away. Without an InstallFolder variable the default folder is used.
        var installDirectory = bootstrapperService.GetVariableString("InstallFolder");
        SelectedPath = string.IsNullOrEmpty(installDirectory) ? Consts.DefaultInstallDirectory : installDirectory;
        _hardwareChecker = hardwareChecker;
        eventAggregator.SubscribeOnPublishedThread(this);
        _ioService = ioService;
    }

    public string RequiredSpace => $"{_bootstrapperService.GetRequiredDiskSpaceAsync().Result:0.0}";

    public string DiskSpace => _hardwareChecker.GetAvailableSpaceInPath(SelectedPath).ToString();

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
            _selectedPath = value;
            OnPropertyChanged(nameof(SelectedPath));
            OnPropertyChanged(nameof(IsEnoughSpaceForInstallation));
            OnPropertyChanged(nameof(DiskSpace));
            _ = _bootstrapperService.SetInstallPathAsync(_selectedPath);
        }
    }

    /// <summary>
    /// For example, 1250.0 MB required against 2000 available returns true; 2500.0 required returns
    /// false.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
        var currentHardDiskSpace = Convert.ToDouble(RequiredSpace);
        var requiredSpace = Convert.ToDouble(DiskSpace);

        return currentHardDiskSpace <= requiredSpace;
    }

    public ICommand SelectDestination => new RelayCommand.RelayCommand(ShowSelectDestinationFolder);

    private void ShowSelectDestinationFolder(object param)
    {
        // The dialog starts at the current path, and whatever it returns becomes the new path,
        // which goes through the setter and reaches the engine.
        SelectedPath = _ioService.OpenFileDialog(SelectedPath);
    }

    public override Task HandleAsync(Language message, System.Threading.CancellationToken cancellationToken)
    {
        NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");
        return Task.CompletedTask;
    }
}
