using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using Caliburn.Micro;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Component = BootstrapperApp.Model.Component;

namespace BootstrapperApp.ViewModel;

using Page = Model.Page;
using System.Threading.Tasks;

/// <summary>
/// Progress page; its list is the model's install collection itself, so state changes show up live.
/// </summary>
internal class InstallationViewModel : BaseViewModel
{
    public ObservableCollection<Component> Components { get; set; }

    public InstallationViewModel(IEventAggregator eventAggregator)
    {
        PageName = "Installation";
        PageId = PageId.Installation;
        eventAggregator.SubscribeOnPublishedThread(this);
        Components = WiXBoostrapperApp.WiXBaModel.ComponentsToInstall;
        WiXBoostrapperApp.WiXBaModel.PropertyChanged += WiXBaModel_PropertyChanged;
    }

    /// <summary>
    /// Next stays disabled while the engine is waiting or applying.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
        return WiXBoostrapperApp.WiXBaModel.InstallState is not
            (InstallationState.Waiting or InstallationState.Applying);
    }

    /// <summary>
    /// Sets the final state from the component results: any failed component marks the whole
    /// install as Failed.
    /// </summary>
    public override void Execute(object parameter)
    {
        var installationStatus = InstallationState.Applied;

        if (Components.Any(a => a.ComponentState == ComponentState.Failed))
        {
            installationStatus = InstallationState.Failed;
        }

        WiXBoostrapperApp.WiXBaModel.InstallState = installationStatus;
    }

    /// <summary>
    /// Forwards model property names unchanged, so bindings on this page with the same names also
    /// refresh.
    /// </summary>
    private void WiXBaModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(e.PropertyName);
    }
    
    public override System.Threading.Tasks.Task HandleAsync(Language message, System.Threading.CancellationToken cancellationToken)
    {
        NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");

        return System.Threading.Tasks.Task.CompletedTask;
    }
}
