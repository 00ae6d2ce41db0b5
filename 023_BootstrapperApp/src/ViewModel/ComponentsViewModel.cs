/*
 * Builds the component selection page from the components the bootstrapper service offers for the
 * UI, and forwards each checkbox change to the engine as a requested action for that package. A
 * handler attached to every component also copies the check state of the RmSuite entry onto its
 * listed dependencies, publishes a message when the RM_ServerFeature entry changes, and re-raises
 * CanGoFurther. Descriptions and the Next label are rebuilt in HandleAsync each time a Language
 * message arrives, and once at the end of the constructor. The constructor blocks on the service's
 * component list through .Result.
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
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Application = System.Windows.Application;
using ComponentActionState = Bootstrapper.Shared.Enums.ComponentActionState;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;

namespace BootstrapperApp.ViewModel;

public class ComponentsViewModel : BaseViewModel
{
    private readonly IFolderHandler _folderHandler;
    private readonly IEventAggregator _eventAggregator;
    private readonly IBootstrapperService _bootstrapperService;
    private ObservableCollection<Component> _components;
    private Component _selectedComponent;

    /// <summary>
    /// The field assignments come before the component list is built, because the change handlers
    /// attached below use _bootstrapperService and _eventAggregator.
    /// </summary>
    public ComponentsViewModel(IEventAggregator eventAggregator, IBootstrapperService bootstrapperService)
    {
        PageName = nameof(Components);
        PageId = PageId.Components;
        _folderHandler = new FolderHandler();
        _bootstrapperService = bootstrapperService;
        _eventAggregator = eventAggregator;
        eventAggregator.SubscribeOnPublishedThread(this);

        // The components the bundle offers; one requested for install or repair, for example on the
        // command line, starts checked.
        Components = new ObservableCollection<Component>(bootstrapperService.GetComponentsForUiAsync().Result.Select(c => new Component
        {
            PackageId = c.Id,
            Name = c.DisplayNameKey,
            Version = c.Version,
            ComponentSizeInMb = c.Size,
            DetectedState = c.DetectedState,
            Checked = c.IsInitiallySelected
        }));

        foreach (var component in Components)
        {
            // Attached before any check state is set in this constructor, so the automatic check
            // of a lone component further down also reaches the engine as an install request.
            component.PropertyChanged += (sender, args) =>
            {
                // A checked component is requested for install; an unchecked one is kept as it is.
                if (sender is Component checkedComponent && args.PropertyName == nameof(Component.Checked))
                {
                    _bootstrapperService.SetPackageRequestedAction(checkedComponent.PackageId,
                        checkedComponent.Checked ? ComponentActionState.Install : ComponentActionState.KeepInstalled, true);
                }

                // Any property change on RmSuite, not only Checked, copies its Checked value to
                // each component whose PackageId is in its SuiteItemDependencies; each of those
                // assignments fires this same handler for that component, so its engine request is
                // updated too.
                if (sender is Component changedComponent &&
                    changedComponent.PackageId.Equals("RmSuite"))
                {
                    foreach (var suiteItem in Components)
                    {
                        if (changedComponent.SuiteItemDependencies.Contains(suiteItem.PackageId))
                        {
                            suiteItem.Checked = changedComponent.Checked;
                        }
                    }
                }
                
                if (sender is Component serverComponent &&
                    serverComponent.PackageId == "RM_ServerFeature")
                {
                    // Raised on any property change of the RM_ServerFeature entry; the message is
                    // a plain true, so subscribers to bool messages receive it.
                    _ = _eventAggregator.PublishOnUIThreadAsync(true);
                }

                // Next is re-evaluated after every component change, since CanExecute depends on
                // the check states.
                OnPropertyChanged(nameof(CanGoFurther));
            };
        }

        // With an empty list nothing is selected and SelectedComponent stays null.
        var firstSuiteItem = Components.FirstOrDefault();

        if (firstSuiteItem != null)
        {
            SelectedComponent = firstSuiteItem;
        }

        // Only additions and removals reach this handler; check changes are covered by the
        // per-component handler above.
        Components.CollectionChanged += Components_CollectionChanged;

        // With a single offered component there is no choice to make, so it starts checked, which
        // also requests its install.
        if (Components.Count == 1)
        {
            Components.First().Checked = true;
        }

        _ = _eventAggregator.PublishOnUIThreadAsync(Language.English);
        // Called directly so descriptions and the Next label are filled before any Language
        // message arrives.
        HandleAsync(Language.English, CancellationToken.None);
    }

    private void Components_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(CanGoFurther));
    }

    public ICommand OpenDocumentationFolderCommand => new RelayCommand.RelayCommand(OpenDocumentationFolder);

    public ICommand OpenAdditionalAppsFolderCommand => new RelayCommand.RelayCommand(OpenAdditionalAppsFolder);

    public bool IsDocumentationFolderVisible =>
        _folderHandler.IsFolderExist(Path.Combine(Directory.GetCurrentDirectory(), "Documentation"));

    public bool IsAdditionalAppsFolderVisible =>
        _folderHandler.IsFolderExist(Path.Combine(Directory.GetCurrentDirectory(), "Additional_Apps"));

    /// <summary>
    /// True only when at least one checked component is neither RmSuite nor RM_Upgrade_Service; for
    /// example, with only RmSuite checked the result is false.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
        string[] excludedPackageIds = [ "RmSuite", "RM_Upgrade_Service" ];
        
        return Components.Any(a => a.Checked && !excludedPackageIds.Contains(a.PackageId));
    }

    public ObservableCollection<Component> Components
    {
        get => _components;
        set
        {
            _components = value;
            OnPropertyChanged(nameof(Components));
        }
    }

    public Component SelectedComponent
    {
        get => _selectedComponent;
        set
        {
            _selectedComponent = value;
            OnPropertyChanged(nameof(SelectedComponent));
        }
    }

    private bool _selectedAllComponents;

    public bool SelectedAllComponents
    {
        get => _selectedAllComponents;
        set
        {
            _selectedAllComponents = value;
            OnPropertyChanged(nameof(SelectedAllComponents));
            ChangeSelectedComponentsValue();
        }
    }

    /// <summary>
    /// The suite cascade runs first, matching dependencies by Name, and then every component is set
    /// to SelectedAllComponents, so the final state of all components equals that flag. Each change
    /// fires the per-component handler, which sends the engine request.
    /// </summary>
    private void ChangeSelectedComponentsValue()
    {
        if (Components?.FirstOrDefault(a => a.IsSuiteItem)?.IsSuiteItem == true)
        {
            var suite = Components.FirstOrDefault(a => a.IsSuiteItem);
            if (suite != null && suite.Checked)
            {
                foreach (var suiteItem in Components)
                {
                    if (suite.SuiteItemDependencies.Contains(suiteItem.Name))
                    {
                        suiteItem.Checked = true;
                    }
                }
            }
            else if (suite != null && !suite.Checked)
            {
                foreach (var suiteItem in Components)
                {
                    if (suite.SuiteItemDependencies.Contains(suiteItem.Name))
                    {
                        suiteItem.Checked = false;
                    }
                }
            }
        }

        if (Components != null)
        {
            foreach (var component in Components)
            {
                component.Checked = SelectedAllComponents;
            }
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

    public sealed override Task HandleAsync(Language message, CancellationToken cancellationToken)
    {
        foreach (var component in Components)
        {
            component.Description = ComponentDescriptionBuilder(component);
        }

        NextStepAction = Application.Current?.TryFindResource("IDS_NEXT_BUTTON")?.ToString() ?? "";

        return Task.CompletedTask;
    }

    private string ComponentDescriptionBuilder(Component component)
    {
        var description = new StringBuilder();
        var requiredSpace = CalculateRequiredSpace(component);
        // The size is shown with one decimal, for example 150.5 becomes "<IDS_REQUIRED_SPACE
        // text>: 150.5 MB.".
        var requiredSpaceString = $"{Application.Current?.TryFindResource("IDS_REQUIRED_SPACE")}: {requiredSpace:0.0} MB.";

        // The description resource key is built from the package id, for example
        // IDS_RM_ServerFeature_DESC; a missing resource gives an empty first line.
        description.AppendLine($"{Application.Current?.TryFindResource($"IDS_{component.PackageId}_DESC") ?? ""}");

        if (!string.IsNullOrEmpty(requiredSpaceString))
        {
            description.AppendLine(requiredSpaceString);
        }

        return description.ToString();
    }

    /// <summary>
    /// A plain component reports its own size. A suite item sums the sizes of the components named
    /// in its dependencies, skipping ids not in the list; dependencies of 120.5 MB and 30 MB give
    /// 150.5.
    /// </summary>
    private double CalculateRequiredSpace(Component component)
    {
        if (!component.IsSuiteItem)
        {
            return component.ComponentSizeInMb;
        }

        double totalSize = 0;

        foreach (var componentPackageId in component.SuiteItemDependencies)
        {
            var relatedComponent = Components.FirstOrDefault(a => a.PackageId.Equals(componentPackageId));
            if (relatedComponent != null)
            {
                totalSize += relatedComponent.ComponentSizeInMb;
            }
        }

        return totalSize;
    }
}
