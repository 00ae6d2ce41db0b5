/*
 * Supplies drive information behind IDriveInfo by wrapping System.IO.DriveInfo objects in
 * DriveInfoWrapper, either for every drive or for the drive of a given path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bootstrapper.Services.Abstractions;
using Bootstrapper.Services.System;
using Bootstrapper.Shared.Services;

using IDriveInfo = Bootstrapper.Shared.Services.IDriveInfo;

namespace Bootstrapper.Services;

public class FileSystemService : IFileSystemService
{
    public IEnumerable<IDriveInfo> GetDrives()
    {
        return DriveInfo.GetDrives().Select(d => new DriveInfoWrapper(d));
    }

    public IDriveInfo GetDriveInfo(string path)
    {
        return new DriveInfoWrapper(new DriveInfo(path));
    }
}
