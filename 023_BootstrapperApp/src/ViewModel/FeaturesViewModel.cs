/*
 * Offers two optional features, auto-update and auto-add radio, that are stored as engine
 * variables rather than as packages. When Next is pressed, Execute reads both checkboxes into
 * AutoUpdate and AutoAddFeature, whose setters write "1" or "0" into the bundle variables. It then
 * requests RM_Upgrade_Service for install only when the server component is requested and
 * auto-update is on, and otherwise keeps it as it is. The page is marked to be skipped at
 * construction, and HandleAsync fills the descriptions and the Next label.
 */
using BootstrapperApp.Handlers.FolderHandler;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using RelayCommand = Bootstrapper.Shared.RelayCommand;
using Caliburn.Micro;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using ComponentActionState = Bootstrapper.Shared.Enums.ComponentActionState;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;

namespace BootstrapperApp.ViewModel;

using Page = BootstrapperApp.IPage;

public class FeaturesViewModel : BaseViewModel
{
    private readonly IFolderHandler _folderHandler;
    private readonly IBootstrapperService _bootstrapperService;
    private Component _selectedComponent;
    /// <summary>
    /// Starts true to match the checked AutoUpdate entry, but the bundle variable is only written
    /// once the setter runs.
    /// </summary>
    private bool _autoUpdate = true;
    private bool _autoAddFeature;

    public FeaturesViewModel(IEventAggregator eventAggregator, IBootstrapperService bootstrapperService)
    {
        _bootstrapperService = bootstrapperService;
        PageName = "Features";
        PageId = PageId.Features;
        eventAggregator.SubscribeOnPublishedThread(this);
        ShouldBeSkipped = true;
        _folderHandler = new FolderHandler();

        // The Components property initializer runs before the constructor body, so the list
        // already holds its two entries and First cannot fail.
        SelectedComponent = Components.First();
    }

    public ICommand OpenDocumentationFolderCommand => new RelayCommand.RelayCommand(OpenDocumentationFolder);

    public ICommand OpenAdditionalAppsFolderCommand => new RelayCommand.RelayCommand(OpenAdditionalAppsFolder);

    public bool IsDocumentationFolderVisible =>
        _folderHandler.IsFolderExist(Path.Combine(Directory.GetCurrentDirectory(), "Documentation"));

    public bool IsAdditionalAppsFolderVisible =>
        _folderHandler.IsFolderExist(Path.Combine(Directory.GetCurrentDirectory(), "Additional_Apps"));

    /// <summary>
    /// Both flags go through their setters here, so the variables are written from the checkbox
    /// states at the moment Next is pressed.
    /// </summary>
    public override void Execute(object parameter)
    {
        AutoUpdate = Components
            .FirstOrDefault(a => a.PackageId.Equals("AUTOUPDATE_FEATURE"))?.Checked ?? false;
        
        AutoAddFeature = Components
            .FirstOrDefault(a => a.PackageId.Equals("AUTOADD_FEATURE"))?.Checked ?? false;
        
        // Blocks on the service. For example, a requested server with auto-update checked gives
        // Install for RM_Upgrade_Service, and with auto-update unchecked gives KeepInstalled.
        var serverSelected = _bootstrapperService.IsComponentRequestedForInstallOrRepairAsync("RM_ServerFeature").Result;

        _bootstrapperService.SetPackageRequestedAction("RM_Upgrade_Service",
            serverSelected && AutoUpdate ? ComponentActionState.Install : ComponentActionState.KeepInstalled, false);
    }

    /// <summary>
    /// The optional features; they are engine variables, not packages.
    /// </summary>
    public ObservableCollection<Component> Components { get; } =
    [
        new Component { PackageId = "AUTOUPDATE_FEATURE", Name = "AutoUpdate", Version = "", Checked = true },
        new Component { PackageId = "AUTOADD_FEATURE", Name = "Auto Add Radio", Version = "", Checked = false }
    ];

    public Component SelectedComponent
    {
        get => _selectedComponent;
        set
        {
            _selectedComponent = value;
            OnPropertyChanged(nameof(SelectedComponent));
        }
    }

    /// <summary>
    /// The bundle reads the choice from its variable as "1" or "0".
    /// </summary>
    public bool AutoUpdate
    {
        get => _autoUpdate;
        set
        {
            _autoUpdate = value;
            _bootstrapperService.SetInstallVariable("IsAutoUpdateEnabled", value ? "1" : "0");
            OnPropertyChanged(nameof(AutoUpdate));
        }
    }

    public bool AutoAddFeature
    {
        get => _autoAddFeature;
        set
        {
            _autoAddFeature = value;
            _bootstrapperService.SetInstallVariable("IsAutoAddEnabled", value ? "1" : "0");
            OnPropertyChanged(nameof(AutoAddFeature));
        }
    }

    private void OpenDocumentationFolder(object param)
    {
        var documentationFolderPath = Path.Combine(Directory.GetCurrentDirectory(), "Documentation");
        _folderHandler.OpenFolder(documentationFolderPath);
    }

    private void OpenAdditionalAppsFolder(object param)
    {
        var additionalFolderPath = Path.Combine(Directory.GetCurrentDirectory(), "Additional_Apps");
        _folderHandler.OpenFolder(additionalFolderPath);
    }

    /// <summary>
    /// Both ids are in the fixed Components list, so the FirstOrDefault lookups find their entries.
    /// </summary>
    public override System.Threading.Tasks.Task HandleAsync(Language message, System.Threading.CancellationToken cancellationToken)
    {
        Components.FirstOrDefault(a => a.PackageId.Equals("AUTOUPDATE_FEATURE")).Description =
            GetResourceValueById("IDS_AUTOUPDATE_FEATURE_DESC");
        Components.FirstOrDefault(a => a.PackageId.Equals("AUTOADD_FEATURE")).Description =
            GetResourceValueById("IDS_AUTOADDRADIO_FEATURE_DESC");

        NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");

        return System.Threading.Tasks.Task.CompletedTask;
    }
}
