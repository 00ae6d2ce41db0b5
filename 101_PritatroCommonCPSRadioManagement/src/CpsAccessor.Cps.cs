// The identifier reset's and radio sync's server operations: like the ones in
// CpsAccessor.Server.cs, each fails with NotSupportedException.
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using SystemInfo = Pritatro.CommonCPS.Server.EntityModel.SystemInventoryModel.SystemInfo;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class CpsAccessor
    {
        /// <summary>
        /// Each of these throws at once, as explicit IServerAccessor members. A sync, link-info,
        /// system-info or reset request through this accessor changes nothing, and its arguments,
        /// even a null serialNum or password, are not looked at.
        /// </summary>
        void IServerAccessor.ForceToSyncRadioData(Guid RadioUuid) => throw NotSupported();
        LESystemLinkInfo IServerAccessor.GetPCRLESystemLinkInfo(string serialNum) => throw NotSupported();
        SystemInfo IServerAccessor.GetPCRDMR3SystemInfo(string serialNum) => throw NotSupported();
        /// <summary>
        /// The nullable RadioID, CAI and linkType make no difference here: the call throws whatever
        /// they hold.
        /// </summary>
        RadioSummaryDTO IServerAccessor.ResetIdentifiers(Guid radioID, int? RadioID, int? CAI, string password, LinkType? linkType, ValidateEntitySet validateEntitySet) => throw NotSupported();
    }
}
