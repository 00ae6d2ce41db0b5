/*
 * Gives the component collection for binding and a call to start installation.
 */
using BootstrapperApp.Model;
using System.Collections.ObjectModel;

namespace BootstrapperApp.Installer.InstallerManager;

public interface IInstallerManager
{
    ObservableCollection<Component> GetComponents();

    void StartInstallation();
}
