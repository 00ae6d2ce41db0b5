/*
 * System check page. RefreshSystemInfo asks the system info creator for capability items, passing
 * the required disk space and whether the server component is requested. It fills in each item's
 * message text from application resources and replaces the bound collection. The next step is
 * allowed only while no item has Error status. The list is rebuilt at construction, on every
 * Language message and on every bool message. Execute sets the SQL Server upgrade parameters when
 * the hardware checker reports an upgrade.
 */
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using Caliburn.Micro;
using WixToolset.BootstrapperApplicationApi;
using EnvironmentCapabilityItem = Bootstrapper.Shared.Models.EnvironmentCapabilityItem;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;
using IHardwareChecker = Bootstrapper.Shared.Services.IHardwareChecker;
using ISystemInfoCreator = Bootstrapper.Shared.Services.Abstractions.ISystemInfoCreator;
using ValidationStatus = Bootstrapper.Shared.Enums.ValidationStatus;
using System.Linq;

namespace BootstrapperApp.ViewModel
{
    public class SystemInfoViewModel : BaseViewModel, IHandle<bool>
    {
        private readonly IHardwareChecker _hardwareChecker;
        private readonly ISystemInfoCreator _systemInfoCreator;
        private readonly IBootstrapperService _bootstrapperService;

        /// <summary>
        /// Replaced as a whole by RefreshSystemInfo rather than edited, which is why a change
        /// notification is raised there.
        /// </summary>
        public ObservableCollection<EnvironmentCapabilityItem> EnvironmentCapabilityItems { get; private set; }

        public SystemInfoViewModel(IEventAggregator eventAggregator, IHardwareChecker hardwareChecker, ISystemInfoCreator systemInfoCreator,
            IBootstrapperService bootstrapperService)
        {
            _bootstrapperService = bootstrapperService;
            PageName = "System info";
            PageId = PageId.SystemInfo;
            _hardwareChecker = hardwareChecker;
            _systemInfoCreator = systemInfoCreator;
            
            EnvironmentCapabilityItems = new ObservableCollection<EnvironmentCapabilityItem>();
            eventAggregator.SubscribeOnPublishedThread(this);
            RefreshSystemInfo();
        }
        
        private void RefreshSystemInfo()
        {
            // The SQL Server check is shown only when the server component is requested.
            var items = _systemInfoCreator.GetEnvironmentCapabilityItems(_bootstrapperService.GetRequiredDiskSpaceAsync().Result,
                _bootstrapperService.IsComponentRequestedForInstallOrRepairAsync("RM_ServerFeature").Result);

            foreach (var item in items)
            {
                // Items without a message id keep their Message; a missing resource or no current
                // Application gives an empty string.
                if (!string.IsNullOrEmpty(item.ValidationResult.MessageId))
                    item.ValidationResult.Message = System.Windows.Application.Current?.TryFindResource(item.ValidationResult.MessageId)?.ToString() ?? "";
            }

            EnvironmentCapabilityItems = new ObservableCollection<EnvironmentCapabilityItem>(items);
            OnPropertyChanged(nameof(EnvironmentCapabilityItems));
            // Raised under the name CanExecute so bindings on that name reevaluate against the new
            // items.
            OnPropertyChanged(nameof(CanExecute));
        }

        public override bool CanExecute(object? parameter)
        {
            // An empty list passes because All is true when there are no items; any status other
            // than Error passes.
            return EnvironmentCapabilityItems.All(a => a.ValidationResult.Status !=  ValidationStatus.Error);
        }

        public override void Execute(object? parameter)
        {
            // When no upgrade is reported, the variable is left untouched.
            if (_hardwareChecker.IsSqlServerGoingToBeUpgraded())
            {
                _bootstrapperService.SetInstallVariable("SQLServerInstallationParameters",
                    "/ACTION=UPGRADE /INSTANCENAME=MOTORMSVR2 /Q /IACCEPTSQLSERVERLICENSETERMS /SKIPRULES=RebootRequiredCheck");
            }
        }

        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");
            RefreshSystemInfo();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The bool's value is ignored; any published bool triggers a refresh.
        /// </summary>
        public Task HandleAsync(bool message, CancellationToken cancellationToken)
        {
            RefreshSystemInfo();
            return Task.CompletedTask;
        }
    }
}
