using System.IO;

namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// Represents an interface for providing drive information.
    /// </summary>
    public interface IDriveInfo
    {
        /// <summary>
        /// Gets a value indicating whether the drive is ready.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Gets the type of the drive.
        /// </summary>
        DriveType DriveType { get; }

        /// <summary>
        /// Gets the total free space available on the drive.
        /// </summary>
        long TotalFreeSpace { get; }

        /// <summary>
        /// Gets the name of the drive.
        /// </summary>
        string Name { get; }
    }
}
