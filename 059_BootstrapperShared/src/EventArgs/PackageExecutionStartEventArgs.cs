/*
 * Event data naming the package that started executing; a null id throws.
 */
namespace Bootstrapper.Shared.EventArgs
{
    public class PackageExecutionStartEventArgs(string packageId) : System.EventArgs
    {
        public string PackageId { get; } = packageId ?? throw new ArgumentNullException(nameof(packageId));
    }
}
