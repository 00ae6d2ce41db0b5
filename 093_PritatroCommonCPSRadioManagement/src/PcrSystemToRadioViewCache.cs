/*
 * Builds a ViewCache of the PCRSystem entries linked to one system info within an optional group,
 * with no filter and the value 500 passed to the base constructor.
 */
using System;
using System.Data.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrSystemToRadioViewCache : ViewCache<PCRSystem>
    {
        public PcrSystemToRadioViewCache(Guid? groupId, PCRSystemInfo sysInfo)
            : base(new PcrSystemToRadioViewProvider(groupId, sysInfo), null, 500)
        {
        }
    }
}
