using Bootstrapper.Shared.Services;
using System;
using System.IO;

namespace Bootstrapper.Services.System;

/// <summary>
/// A wrapper around the static System.IO.DriveInfo class, allowing it to be mocked for testing purposes.
/// </summary>
public class DriveInfoWrapper : IDriveInfo
{
    private readonly DriveInfo _driveInfo;

    public DriveInfoWrapper(DriveInfo driveInfo)
    {
        _driveInfo = driveInfo ?? throw new ArgumentNullException(nameof(driveInfo));
    }

    public bool IsReady => _driveInfo.IsReady;
    public DriveType DriveType => _driveInfo.DriveType;
    /// <summary>
    /// A drive that is not ready reports zero free space, because reading it would otherwise throw.
    /// </summary>
    public long TotalFreeSpace => _driveInfo.IsReady ? _driveInfo.TotalFreeSpace : 0;
    public string Name => _driveInfo.Name;
}
