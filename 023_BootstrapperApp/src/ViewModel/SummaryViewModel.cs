using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using BootstrapperApp.CloseAppsWindow;
using BootstrapperApp.Installer;
using BootstrapperApp.Installer.InstallerManager;
using BootstrapperApp.Model;
using Caliburn.Micro;
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.ViewModel
{
    /// <summary>
    /// Summary page; Install checks for blocking processes, then starts installation.
    /// </summary>
    internal class SummaryViewModel : BaseViewModel
    {
        private readonly IInstallerManager _installerManager;
       
        public SummaryViewModel(IEventAggregator eventAggregator)
        {
            PageName = "Summary";
            PageId = PageId.Summary;
            NextStepAction = "Install";
            
            eventAggregator.SubscribeOnPublishedThread(this);
            _installerManager = new InstallerManager(WiXBoostrapperApp.WiXBaModel);
        }

        public override void Execute(object? parameter)
        {
            // An empty list also counts here, because All returns true on an empty sequence.
            if (Components.All(a => a.DetectedState == PackageState.Obsolete) || Components.Count == 0 )
            {
                // The message box is only shown for full UI; otherwise execution continues to the
                // process check.
                if (WiXBoostrapperApp.WiXBaModel.Command.Display == Display.Full)
                {
                    var result = MessageBox.Show(GetResourceValueById("IDS_NEWER_VERSION_INSTALLED") ,
                        WiXBoostrapperApp.WiXBaModel.InstallerName, MessageBoxButton.OK, MessageBoxImage.Error);
                    if (result == MessageBoxResult.OK)
                        WiXBoostrapperApp.WiXBaModel.CloseInstaller();
                }
            }

            // Item1 tells whether any blocking process runs; Item2 lists the component names that
            // own them.
            var result2 = IsSomeApplicationRunningThatDeniesStartInstallation();
            
            if (!result2.Item1) _installerManager.StartInstallation();
            else if (new CloseAppsWindow.CloseAppsWindow(result2.Item2).ShowDialog() is true)
            { 
                // Re-runs the whole check after the dialog, so installation starts only once no
                // listed process remains.
                Execute(null);
            }
            else
            {
                WiXBoostrapperApp.WiXBaModel.CloseInstaller();
            }

        }

        /// <summary>
        /// A component blocks installation only when its process name is set and at least one
        /// process with that name is running.
        /// </summary>
        private (bool,List<string>) IsSomeApplicationRunningThatDeniesStartInstallation()
        {
           var processesToKills = new List<string>();
            foreach (var component in Components)
            {
                if(string.IsNullOrEmpty(component.ProcessNameThatNeedsToBeStoppedBeforeInstallationBegin))
                    continue;
                if(Process.GetProcessesByName(component.ProcessNameThatNeedsToBeStoppedBeforeInstallationBegin).Length ==0 )
                    continue;
                processesToKills.Add(component.Name);
            }

            return (processesToKills.Count > 0, processesToKills);
        }

        /// <summary>
        /// Recomputed on every read, and each read also updates the upgrade service selection.
        /// </summary>
        public static ObservableCollection<Component> Components => GetComponentsToInstall();
            
        public static ObservableCollection<Component> Prerequisities => GetPrerequisitesToInstall();

        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            NextStepAction = GetResourceValueById("IDS_INSTALL");
            return Task.CompletedTask;
        }
        
        private static ObservableCollection<Component> GetComponentsToInstall()
        {
            var dependentPackageIds = new HashSet<string> { "RM_Device_Programmer", "RM_Job_Processor", "RM_ServerFeature" }; 
            var components = WiXBoostrapperApp.WiXBaModel.Components;

            // The upgrade service is wanted when any of the three dependent features is checked.
            var shouldBeUpgradeServicePresent = components.Any(c => dependentPackageIds.Contains(c.PackageId) && c.Checked);

            var upgradeService = components.FirstOrDefault(c => c.PackageId.Equals("RM_Upgrade_Service"));
            if (upgradeService != null)
            {
                upgradeService.Checked = shouldBeUpgradeServicePresent;
                upgradeService.RequestState = shouldBeUpgradeServicePresent ? RequestState.Present : RequestState.None;
            }

            // Keeps only requested install or repair states and leaves out suite items.
            return new ObservableCollection<Component>(components
                .Where(c => c.RequestState is RequestState.Present or RequestState.ForcePresent or RequestState.Repair && 
                            !c.IsSuiteItem));
        }
         
        /// <summary>
        /// SQL prerequisites appear only when the server feature is checked, and drivers only when
        /// a feature that needs them is checked; installed items are never listed.
        /// </summary>
        private static ObservableCollection<Component> GetPrerequisitesToInstall()
        {
            var sqlPackageIds = new HashSet<string> { "sqlServer2022Express", "sqlServer2022ExpressCu" };
            var driverPackageIds = new HashSet<string> { "pritatroFlashzapDriver", "pritatroRadioDriver" };
            
            var driverFeaturePackageIds = new HashSet<string> { "RM_Device_Programmer", "CPS", "CPSLite" };

            bool shouldDriversBeVisible = WiXBoostrapperApp.WiXBaModel.Components.Any(c => driverFeaturePackageIds.Contains(c.PackageId) && c.Checked);
            bool shouldSqlsBeVisible = WiXBoostrapperApp.WiXBaModel.Components.FirstOrDefault(a =>a.PackageId.Equals("RM_ServerFeature"))?.Checked ?? false;
            return new ObservableCollection<Component>(
                WiXBoostrapperApp.WiXBaModel.Components
                .Where(c => c is not null && !c.IsAlreadyInstalled && c.IsPrerequisite)
                .Where(c => shouldSqlsBeVisible || !sqlPackageIds.Contains(c.PackageId))
                .Where(c => shouldDriversBeVisible || !driverPackageIds.Contains(c.PackageId)));
        }
    }
}
