/*
 * Declares one lookup that builds Package entries from the file system for a given list of device
 * descriptions.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface ICpsPackageHandlingService
    {
        List<Package> GetPackageInfoFromFileSystem(IList<Pritatro.Common.Communication.CommonUtil.DeviceInfo> devices);
    }
}
