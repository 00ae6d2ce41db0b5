/*
 * Builds a ViewCache of PCRSystem summaries for an optional group, with no filter and the value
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
    public class PcrSystemViewCache : ViewCache<PCRSystem>
    {
        public PcrSystemViewCache(Guid? groupId)
            : base(new PcrSystemViewProvider(groupId), null, 500)
        {
        }
    }
}
