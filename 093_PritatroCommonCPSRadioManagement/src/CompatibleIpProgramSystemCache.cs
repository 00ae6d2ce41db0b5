/*
 * Builds a ViewCache of IPProgramSystem items backed by a CompatibleIpProgramSystemViewProvider
 * made from the given radio identifiers, with no filter passed.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CompatibleIpProgramSystemCache : ViewCache<IPProgramSystem>
    {
        public CompatibleIpProgramSystemCache(List<Guid> radioUUIDList)
        : base(new CompatibleIpProgramSystemViewProvider(radioUUIDList))
        {
        }
    }
}
