/*
 * Event data for a finished package: its id, which must not be null, and its integer status.
 */
namespace Bootstrapper.Shared.EventArgs
{
    public class PackageExecuteCompleteEventArgs(string packageId, int status) : System.EventArgs
    {
        public string PackageId { get; } = packageId ?? throw new ArgumentNullException(nameof(packageId));

        public int Status { get; } = status;
    }
}
