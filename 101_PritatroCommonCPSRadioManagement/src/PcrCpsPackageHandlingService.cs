using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The PCR program's package service: only the installed packages of the regions of the given
    /// PCR devices are read.
    /// </summary>
    public class PcrCpsPackageHandlingService : CpsPackageHandlingService
    {
        protected override IEnumerable<PCRFirmwareCodeplugPairPackageFileInfo> Scope(List<PCRFirmwareCodeplugPairPackageFileInfo> installed, IList<DeviceInfo> devices)
        {
            return installed.Where(p => Enum.TryParse(p.Region, out RegionName region) && devices.OfType<PCRDeviceInfo>().Any(d => d.Region == (int)region));
        }
    }
}
