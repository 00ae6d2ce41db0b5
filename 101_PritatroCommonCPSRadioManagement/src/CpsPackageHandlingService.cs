using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Reads the firmware/codeplug pair groups installed in the program's package folders. The only
    /// such packages the program keeps on disk are the PCR ones (the install infos under the PCR
    /// product key), so a line with no package type of its own reads them all, unscoped, and the
    /// update dialog matches them to its devices.
    /// </summary>
    public class CpsPackageHandlingService : ICpsPackageHandlingService
    {
        public List<Package> GetPackageInfoFromFileSystem(IList<DeviceInfo> devices)
        {
            var installed = RegistryAndSettingProxy.GetInstance().RegistryAndSetting.GetPCRFirmwareInstallInfos();
            return RadioFeatureOperationFactory.GetInstance().PCRFWCPInfos(Scope(installed, devices).Cast<PackageFileInfo>().ToList());
        }

        protected virtual IEnumerable<PCRFirmwareCodeplugPairPackageFileInfo> Scope(List<PCRFirmwareCodeplugPairPackageFileInfo> installed, IList<DeviceInfo> devices)
        {
            return installed;
        }
    }
}
