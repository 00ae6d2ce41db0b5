/*
 * Forwards each query about radios that reference templates to the accessor from
 * ServerAccessor.GetInstance, adding no logic of its own. Each count method has a matching paged
 * fetch that takes the same lists plus startIndex and count.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class DataProviderService : IDataProviderService
    {
        #region referenced codeplug

        public int GetReferencedRadiosCount(List<Guid> templateUuidList)
        {
            // Two fixed flags, false and true, are passed here; the other methods forward only
            // caller values.
            return ServerAccessor.GetInstance().GetReferencedRadiosCount(templateUuidList, false, true);
        }

        public Dictionary<EntitySummary, RadioSummaryDTO> GetReferencedRadios(List<Guid> templateUuidList, int startIndex, int count)
        {
            return ServerAccessor.GetInstance().GetReferencedRadiosbyTemplateList(templateUuidList, startIndex, count);
        }

        public Dictionary<EntitySummary, MatrixRadioSummaryDTO> GetMatchedReferenceRadiosForUpgrade(List<Guid> matrixTemplateUuidList, Guid PCRFirmwareCodeplugGroupUuid, bool isAllowDowngrade, int startIndex, int count)
        {
            // Takes the same list, group and isAllowDowngrade as the count at 252, so the count
            // matches the pages only when the values are the same.
            return ServerAccessor.GetInstance().GetMatchedReferenceRadiosForUpgrade(matrixTemplateUuidList, PCRFirmwareCodeplugGroupUuid, isAllowDowngrade, startIndex, count);
        }

        public int GetUpgradeMatchedMatrixRadiosCount(List<Guid> matrixTemplateUuidList, Guid pcrFWGroupUuid, bool isAllowDowngrade)
        {
            return ServerAccessor.GetInstance().GetUpgradeMatchedMatrixRadiosCount(matrixTemplateUuidList, pcrFWGroupUuid, isAllowDowngrade);
        }

        #endregion
    }
}
