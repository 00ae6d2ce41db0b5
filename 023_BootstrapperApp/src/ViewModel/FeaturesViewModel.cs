using BootstrapperApp.Handlers.FolderHandler;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using BootstrapperApp.RelayCommand;
using Caliburn.Micro;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace BootstrapperApp.ViewModel;

using Page = Model.Page;

/// <summary>
/// Optional-features page, such as auto-update. It starts marked as skippable, and Features must
/// contain at least one item or First() throws.
/// </summary>
internal class FeaturesViewModel : BaseViewModel
{
    private readonly IFolderHandler _folderHandler;
    private Component _selectedComponent;

    public FeaturesViewModel(IEventAggregator eventAggregator)
    {
        PageName = "Features";
        PageId = PageId.Features;
        eventAggregator.SubscribeOnPublishedThread(this);
        ShouldBeSkipped = true;
        _folderHandler = new FolderHandler();

        SelectedComponent = Components.First();
    }

    public ICommand OpenDocumentationFolderCommand => new RelayCommand.RelayCommand(OpenDocumentationFolder);

    public ICommand OpenAdditionalAppsFolderCommand => new RelayCommand.RelayCommand(OpenAdditionalAppsFolder);

    public bool IsDocumentationFolderVisible =>
        _folderHandler.IsFolderExist(Path.Combine(Directory.GetCurrentDirectory(), "Documentation"));

    public bool IsAdditionalAppsFolderVisible =>
        _folderHandler.IsFolderExist(Path.Combine(Directory.GetCurrentDirectory(), "Additional_Apps"));

    /// <summary>
    /// Copies the feature checkboxes into the model when the user goes further; a missing feature
    /// counts as unchecked.
    /// </summary>
    public override void Execute(object parameter)
    {
        WiXBoostrapperApp.WiXBaModel.AutoUpdate = WiXBoostrapperApp.WiXBaModel.Features
            .FirstOrDefault(a => a.PackageId.Equals("AUTOUPDATE_FEATURE"))?.Checked ?? false;
        
        WiXBoostrapperApp.WiXBaModel.AutoAddFeature = WiXBoostrapperApp.WiXBaModel.Features
            .FirstOrDefault(a => a.PackageId.Equals("AUTOADD_FEATURE"))?.Checked ?? false;
        
        var serverSelection = WiXBoostrapperApp.WiXBaModel.Components
            .FirstOrDefault(a => a.PackageId.Equals("RM_ServerFeature"));

        var rmUpgradeService = WiXBoostrapperApp.WiXBaModel.Components
            .FirstOrDefault(a => a.PackageId.Equals("RM_Upgrade_Service"));

        // The upgrade service is installed only when both the server component and auto-update are
        // selected; in every other case it is unchecked.
        if (serverSelection != null && serverSelection.Checked && AutoUpdate)
        {
            if (rmUpgradeService != null) 
                rmUpgradeService.Checked = true;
        }
        else
        {
            if (rmUpgradeService != null) 
                rmUpgradeService.Checked = false;
        }
    }

    public ObservableCollection<Component> Components => WiXBoostrapperApp.WiXBaModel.Features;

    public Component SelectedComponent
    {
        get => _selectedComponent;
        set
        {
            _selectedComponent = value;
            OnPropertyChanged(nameof(SelectedComponent));
        }
    }

    public bool AutoUpdate
    {
        get => WiXBoostrapperApp.WiXBaModel.AutoUpdate;
        set
        {
            WiXBoostrapperApp.WiXBaModel.AutoUpdate = value;
            OnPropertyChanged(nameof(AutoUpdate));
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
    /// Both feature entries must exist, otherwise the null result of FirstOrDefault throws when its
    /// Description is set.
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
