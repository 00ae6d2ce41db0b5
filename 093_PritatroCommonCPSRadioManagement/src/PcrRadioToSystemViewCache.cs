/*
 * Builds a ViewCache of the PCRSystem entries linked to one radio, with no filter and the value
 * 500 passed to the base constructor.
 */
using System;
using System.Data.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrRadioToSystemViewCache : ViewCache<PCRSystem>
    {
        public PcrRadioToSystemViewCache(Guid radioUuid)
            : base(new PcrRadioToSystemViewProvider(radioUuid), null, 500)
        {
        }
    }
}
