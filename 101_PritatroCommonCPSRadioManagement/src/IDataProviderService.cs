/*
 * Declares queries for radios referenced by template UUIDs in pairs. A count method pairs with a
 * paged method that takes startIndex and count, so callers can size a list before paging through
 * it.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IDataProviderService
    {
        int GetReferencedRadiosCount(List<Guid> templateUuidList);

        /// <summary>
        /// UI list radio needful entity summary and radio summary.
        /// </summary>
        /// <param name="templateUuidList"></param>
        /// <returns></returns>
        Dictionary<EntitySummary, RadioSummaryDTO> GetReferencedRadios(List<Guid> templateUuidList, int startIndex, int count);

        /// <summary>
        /// Pairs with GetUpgradeMatchedMatrixRadiosCount, which takes the same template list, group
        /// Guid and downgrade flag but has no paging arguments.
        /// </summary>
        Dictionary<EntitySummary, MatrixRadioSummaryDTO> GetMatchedReferenceRadiosForUpgrade(List<Guid> matrixTemplateUuidList,
            Guid PCRFirmwareCodeplugGroupUuid, bool isAllowDowngrade, int startIndex, int count);

        int GetUpgradeMatchedMatrixRadiosCount(List<Guid> matrixTemplateUuidList, Guid pcrFWGroupUuid, bool isAllowDowngrade);
    }
}
