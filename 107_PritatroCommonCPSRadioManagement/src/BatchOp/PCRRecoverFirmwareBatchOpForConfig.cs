/*
 * Recovers firmware on a radio from the config page by reusing the config-page upgrade batch
 * operation and replacing only its per-radio step. Recovery sync data is fetched from the radio
 * service and then passed to the same batch upgrade call that an upgrade uses.
 */
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.CustomException;
namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Recover firmware batchOp for config page.
    /// </summary>
    public class PCRRecoverFirmwareBatchOpForConfig : PCRUpgradeFirmwareBatchOpForConfig
    {
        #region System Method

        /// <summary>
        /// contrustor
        /// </summary>
        public PCRRecoverFirmwareBatchOpForConfig(UIModels.Firmware selectedFirmware, List<RadioBase> allSelectRadios) : base(selectedFirmware, allSelectRadios)
        {
        }
        #endregion
        
        #region protected methods

        /// <summary>
        /// Fetches the recovery sync data first, because the upgrade call needs both the
        /// radio/codeplug pair and the feature requests that this call fills through its out
        /// parameter.
        /// </summary>
        protected override RadioSummaryDTO DoBatchOperation(IPcrRadioService service, MatrixRadio radioToUpgrade, PCRFirmwareCodeplugPairGroup firmware)
        {
            List<RadioFeatureRequest> radioFeatureRequest;
            KeyValuePair<Pritatro.CommonCPS.Server.EntityModel.Radio,
                Pritatro.CommonCPS.Server.EntityModel.Codeplug> syncData = service.GetSyncDataForRecover(radioToUpgrade, firmware, out radioFeatureRequest);
            return service.UpgradePCRRadioBatch(JobContainerGuid, firmware, radioToUpgrade, syncData, radioFeatureRequest);
        }
        
        #endregion
    }
}
