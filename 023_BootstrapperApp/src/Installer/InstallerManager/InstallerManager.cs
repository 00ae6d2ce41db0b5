/*
 * Supplies the UI with installable components and starts an install through the bootstrapper
 * model.
 */
using BootstrapperApp.Installer.EngineManager;
using BootstrapperApp.Model;
using System.Collections.ObjectModel;
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.Installer.InstallerManager
{
    public class InstallerManager(WiXBootstrapperModel wixBootstrapperModel) : IInstallerManager
    {
        private readonly WiXBootstrapperModel _wixBootstrapperModel = wixBootstrapperModel;

        private readonly IEngineManager _engineManager;

        public ObservableCollection<Component> GetComponents()
        {
            // Returns a new collection on each call, leaving out null entries and prerequisites,
            // so adding or removing items in it does not touch the model.
            return new ObservableCollection<Component>(_wixBootstrapperModel.Components.Where(a => a != null && !a.IsPrerequisite));
        }

        public void StartInstallation()
        {
            WiXBoostrapperApp.WiXBaModel.Plan(LaunchAction.Install);
        }
    }
}
