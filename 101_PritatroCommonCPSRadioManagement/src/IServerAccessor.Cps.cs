/*
 * Adds to the partial IServerAccessor the calls that force a radio's data sync, read PCR system
 * link and system info by serial number, and reset a radio's identifiers.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using SystemInfo = Pritatro.CommonCPS.Server.EntityModel.SystemInventoryModel.SystemInfo;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The members the identifier reset and the single radio operation call.
    /// </summary>
    public partial interface IServerAccessor
    {
        void ForceToSyncRadioData(Guid RadioUuid);
        LESystemLinkInfo GetPCRLESystemLinkInfo(string serialNum);
        SystemInfo GetPCRDMR3SystemInfo(string serialNum);
        /// <summary>
        /// RadioID, CAI and linkType are nullable, so a caller can pass null for any of them.
        /// </summary>
        RadioSummaryDTO ResetIdentifiers(Guid radioID, int? RadioID, int? CAI, string password, LinkType? linkType, ValidateEntitySet validateEntitySet);
    }
}
