using Bootstrapper.Shared.Services;
using System.Collections.Generic;

namespace Bootstrapper.Services.Abstractions;

/// <summary>
/// An abstraction over file system operations to allow for testability.
/// </summary>
public interface IFileSystemService
{
    /// <summary>
    /// Gets information about all logical drives on the computer.
    /// </summary>
    /// <returns>An enumerable collection of drive information.</returns>
    IEnumerable<IDriveInfo> GetDrives();

    /// <summary>
    /// Gets information about a drive from its path.
    /// </summary>
    /// <param name="path">The path to get the drive from.</param>
    /// <returns>Information about the drive containing the path.</returns>
    IDriveInfo GetDriveInfo(string path);
}
