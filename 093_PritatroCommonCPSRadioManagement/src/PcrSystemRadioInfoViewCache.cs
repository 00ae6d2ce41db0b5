/*
 * Builds a ViewCache of PCRSystemRadioInfo entries for an optional group, with no filter and the
 * value 500 passed to the base constructor.
 */
using System;
using System.Data.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrSystemRadioInfoViewCache : ViewCache<PCRSystemRadioInfo>
    {
        public PcrSystemRadioInfoViewCache(Guid? groupId)
            : base(new PcrSystemRadioInfoViewProvider(groupId), null, 500)
        {
        }
    }
}
