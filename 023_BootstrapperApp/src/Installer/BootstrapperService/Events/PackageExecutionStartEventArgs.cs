/*
 * Names the package starting execution; a null id throws ArgumentNullException at construction.
 */
namespace BootstrapperApp.Installer.BootstrapperService.Events
{
    public class PackageExecutionStartEventArgs(string packageId) : EventArgs
    {
        public string PackageId { get; } = packageId ?? throw new ArgumentNullException(nameof(packageId));
    }

}
