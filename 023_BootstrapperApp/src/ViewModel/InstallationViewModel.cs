/*
 * Shows install progress for the packages the engine has planned. When planning completes, the
 * list is rebuilt from the service, and package start and complete events then move each entry to
 * Installing and to Installed or Failed. Flow state changes are stored to decide when Next is
 * allowed. Restart prompts from the engine are answered through a message box while the engine
 * waits on the event's signal.
 */
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using Caliburn.Micro;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Bootstrapper.Shared.EventArgs;
using Result = WixToolset.BootstrapperApplicationApi.Result;
using Component = BootstrapperApp.Model.Component;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;
using InstallFlowState = Bootstrapper.Shared.Enums.InstallFlowState;

namespace BootstrapperApp.ViewModel;

using Page = BootstrapperApp.IPage;
using System.Threading.Tasks;

/// <summary>
/// Progress page; its list holds the planned packages, whose states follow the engine's progress.
/// </summary>
public class InstallationViewModel : BaseViewModel
{
    private readonly IBootstrapperService _bootstrapperService;
    private InstallFlowState _installFlowState;

    /// <summary>
    /// The auto-property does not notify, so code that replaces the collection must raise
    /// Components itself, as the plan handler does.
    /// </summary>
    public ObservableCollection<Component> Components { get; set; } = new ObservableCollection<Component>();

    public InstallationViewModel(IEventAggregator eventAggregator, IBootstrapperService bootstrapperService)
    {
        PageName = "Installation";
        PageId = PageId.Installation;
        eventAggregator.SubscribeOnPublishedThread(this);
        _bootstrapperService = bootstrapperService;
        bootstrapperService.PlanCompleted += BootstrapperService_PlanCompleted;
        bootstrapperService.PackageExecutionStart += BootstrapperService_PackageExecutionStart;
        bootstrapperService.PackageExecuteComplete += BootstrapperService_PackageExecuteComplete;
        bootstrapperService.InstallFlowStateChanged += BootstrapperService_InstallFlowStateChanged;
        bootstrapperService.RestartRequested += BootstrapperService_RestartRequested;
    }

    /// <summary>
    /// Next stays enabled only once the flow has ended: applied, failed or cancelled.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
        return _installFlowState is InstallFlowState.Completed or InstallFlowState.Applied
            or InstallFlowState.Failed or InstallFlowState.Cancelled;
    }

    private void BootstrapperService_PlanCompleted(object sender, PlanCompleteEventArgs e)
    {
        // Blocks on the service; each plan replaces the whole list, so states from an earlier plan
        // are dropped.
        Components = new ObservableCollection<Component>(_bootstrapperService.GetPlannedComponentsForInstallViewAsync().Result
            .Select(c => new Component { PackageId = c.Id, Name = c.DisplayNameKey, IsPrerequisite = c.IsPrerequisite }));
        OnPropertyChanged(nameof(Components));
    }

    /// <summary>
    /// A component already marked Failed keeps that state.
    /// </summary>
    private void BootstrapperService_PackageExecutionStart(object sender, PackageExecutionStartEventArgs e)
    {
        // Packages missing from the planned list are ignored.
        var component = Components.FirstOrDefault(a => a.PackageId.Equals(e.PackageId));
        if (component != null && component.ComponentState != ComponentState.Failed)
        {
            component.ComponentState = ComponentState.Installing;
        }
    }

    private void BootstrapperService_PackageExecuteComplete(object sender, PackageExecuteCompleteEventArgs e)
    {
        var component = Components.FirstOrDefault(a => a.PackageId.Equals(e.PackageId));
        if (component != null && component.ComponentState != ComponentState.Failed)
        {
            // A Status of 0 or above marks the package Installed and a negative one Failed; for
            // example, 0 gives Installed and -1 gives Failed.
            component.ComponentState = e.Status >= 0 ? ComponentState.Installed : ComponentState.Failed;
        }
    }

    private void BootstrapperService_InstallFlowStateChanged(object sender, InstallFlowState e)
    {
        _installFlowState = e;
        // Next is re-evaluated, since CanExecute reads the stored flow state.
        OnPropertyChanged(nameof(CanGoFurther));
    }

    /// <summary>
    /// The engine waits until the user has answered: Yes retries after a restart, No cancels.
    /// </summary>
    private void BootstrapperService_RestartRequested(object sender, RestartPromptEventArgs e)
    {
        var answer = MessageBox.Show(e.Message, _bootstrapperService.BundleName, MessageBoxButton.YesNo, MessageBoxImage.Question);
        e.Result = answer == MessageBoxResult.Yes ? Result.Retry : Result.Cancel;
        // Set only after Result is assigned, so the waiting engine reads the user's answer when it
        // is released.
        e.SignalEvent.Set();
    }
    
    public override System.Threading.Tasks.Task HandleAsync(Language message, System.Threading.CancellationToken cancellationToken)
    {
        NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");

        return System.Threading.Tasks.Task.CompletedTask;
    }
}
