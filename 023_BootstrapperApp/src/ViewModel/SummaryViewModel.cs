using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using BootstrapperApp.CloseAppsWindow;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using Caliburn.Micro;
using WixToolset.BootstrapperApplicationApi;
using ComponentActionState = Bootstrapper.Shared.Enums.ComponentActionState;
using ComponentInfoDto = Bootstrapper.Shared.DTOs.ComponentInfoDto;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;

namespace BootstrapperApp.ViewModel
{
    /// <summary>
    /// Summary page; Install plans the installation, checks for blocking processes, then applies.
    /// </summary>
    public class SummaryViewModel : BaseViewModel
    {
        private readonly IBootstrapperService _bootstrapperService;
       
        public SummaryViewModel(IEventAggregator eventAggregator, IBootstrapperService bootstrapperService)
        {
            PageName = "Summary";
            PageId = PageId.Summary;
            NextStepAction = "Install";
            
            eventAggregator.SubscribeOnPublishedThread(this);
            _bootstrapperService = bootstrapperService;
        }

        public override void Execute(object? parameter)
        {
            // An empty list also counts here, because All returns true on an empty sequence.
            // With nothing to install, or only packages a newer version replaces, the installer
            // shows the newer-version message and exits.
            var components = Components;
            if (components.All(a => a.DetectedState == PackageState.Obsolete) || components.Count == 0 )
            {
                _bootstrapperService.ShowMessageAndExit("IDS_NEWER_VERSION_INSTALLED", _bootstrapperService.BundleName, Consts.ErrorProductCode);
                return;
            }

            _ = StartInstallationAsync();
        }

        /// <summary>
        /// The processes to check follow from the planned packages, so the installation is planned
        /// first and applied once none of them runs.
        /// </summary>
        private async Task StartInstallationAsync()
        {
            if (!await _bootstrapperService.PlanActionAsync(LaunchAction.Install))
                return;

            // Item1 tells whether any blocking process runs; Item2 lists the processes.
            var blockingCheck = await IsSomeApplicationRunningThatDeniesStartInstallation();
            
            if (!blockingCheck.Item1) _bootstrapperService.ApplyAction();
            else if (new CloseAppsWindow.CloseAppsWindow(blockingCheck.Item2).ShowDialog() is true)
            { 
                // Re-runs the whole check after the dialog, so installation starts only once no
                // listed process remains.
                await StartInstallationAsync();
            }
            else
            {
                _bootstrapperService.RequestExit(0);
            }

        }

        /// <summary>
        /// A planned package blocks installation while a process of its application runs.
        /// </summary>
        private async Task<(bool,List<string>)> IsSomeApplicationRunningThatDeniesStartInstallation()
        {
            var processesToKills = await _bootstrapperService.GetRunningProcessesAsync(
                await _bootstrapperService.GetProcessNamesToCheckAsync());

            return (processesToKills.Count > 0, processesToKills);
        }

        /// <summary>
        /// Recomputed on every read, and each read also updates the upgrade service selection.
        /// </summary>
        public ObservableCollection<ComponentInfoDto> Components => GetComponentsToInstall();
            
        public ObservableCollection<ComponentInfoDto> Prerequisities => GetPrerequisitesToInstall();

        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            NextStepAction = GetResourceValueById("IDS_INSTALL");
            return Task.CompletedTask;
        }
        
        private ObservableCollection<ComponentInfoDto> GetComponentsToInstall()
        {
            var dependentPackageIds = new HashSet<string> { "RM_Device_Programmer", "RM_Job_Processor", "RM_ServerFeature" }; 
            var components = _bootstrapperService.GetComponentsAsync().Result;

            // The upgrade service is wanted when any of the three dependent features is requested.
            var shouldBeUpgradeServicePresent = components.Any(c => dependentPackageIds.Contains(c.Id) && IsRequested(c));

            var upgradeService = components.FirstOrDefault(c => c.Id.Equals("RM_Upgrade_Service"));
            if (upgradeService != null)
            {
                _bootstrapperService.SetPackageRequestedAction(upgradeService.Id,
                    shouldBeUpgradeServicePresent ? ComponentActionState.Install : ComponentActionState.KeepInstalled, false);
                components = _bootstrapperService.GetComponentsAsync().Result;
            }

            // Keeps only requested install or repair states and leaves out suite items.
            return new ObservableCollection<ComponentInfoDto>(components
                .Where(c => IsRequested(c) && !c.IsSuiteHeader));
        }

        private static bool IsRequested(ComponentInfoDto component) =>
            component.RequestedAction is ComponentActionState.Install or ComponentActionState.Repair;
         
        /// <summary>
        /// SQL prerequisites appear only when the server feature is checked, and drivers only when
        /// a feature that needs them is checked; installed items are never listed.
        /// </summary>
        private ObservableCollection<ComponentInfoDto> GetPrerequisitesToInstall()
        {
            var sqlPackageIds = new HashSet<string> { "sqlServer2022Express", "sqlServer2022ExpressCu" };
            var driverPackageIds = new HashSet<string> { "pritatroFlashzapDriver", "pritatroRadioDriver" };
            
            var driverFeaturePackageIds = new HashSet<string> { "RM_Device_Programmer", "CPS", "CPSLite" };

            var components = _bootstrapperService.GetComponentsAsync().Result;
            bool shouldDriversBeVisible = components.Any(c => driverFeaturePackageIds.Contains(c.Id) && IsRequested(c));
            bool shouldSqlsBeVisible = components.FirstOrDefault(a =>a.Id.Equals("RM_ServerFeature")) is { } server && IsRequested(server);
            // The service reports prerequisites with their detected state once they are planned.
            return new ObservableCollection<ComponentInfoDto>(
                _bootstrapperService.GetPlannedComponentsForInstallViewAsync().Result
                .Where(c => c is not null && c.DetectedState is not (PackageState.Present or PackageState.Obsolete) && c.IsPrerequisite)
                .Where(c => shouldSqlsBeVisible || !sqlPackageIds.Contains(c.Id))
                .Where(c => shouldDriversBeVisible || !driverPackageIds.Contains(c.Id)));
        }
    }
}
