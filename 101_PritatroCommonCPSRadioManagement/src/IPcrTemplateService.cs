/*
 * Extends the template service contract with PCR operations that check a template against a
 * codeplug, derive an upgraded template for a firmware group, and upgrade one radio inside a batch
 * job.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.ServiceModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// PCRTemplateService contract
    /// </summary>
    [ServiceContract(ConfigurationName = "PcrTemplateService")]
    public interface IPcrTemplateService : ITemplateService
    {
        bool ValidateCFS(MatrixTemplate source, MatrixCodeplug target);
        /// <summary>
        /// The upgraded template comes back through the out parameter, not the return value.
        /// </summary>
        void GetSyncDataForUpgrade(MatrixTemplate template, PCRFirmwareCodeplugPairGroup firmware, out MatrixTemplate upgradedTemplate);
        RadioSummaryDTO UpgradePCRRadioBatch(Guid jobContainerGuid, PCRFirmwareCodeplugPairGroup firmware, MatrixRadio radio, MatrixTemplate upgradeTemplate);
    }
}
