/*
 * Specializes the shared firmware update base so that its pair-based Update step passes the radio,
 * its working codeplug and the chosen firmware/codeplug pair to the special-features upgrade
 * routine.
 */
using System.Collections.Generic;
using PCR.SpecialFeatures;
using Pritatro.CommonCPS.Server.RMServerContract;
using Entity = Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class FirmwareUpgradeImp : FirmwareUpdateImp
    {
        public FirmwareUpgradeImp(IServerAccessor serverAccessor)
            : base(serverAccessor)
        {
        }

        // Commonized SO logic for the "upgrade"
        protected override KeyValuePair<Entity.Radio, Entity.Codeplug> Update(
            KeyValuePair<Entity.Radio, Entity.Codeplug> emRadio, Entity.PCRFirmwareCodeplugPair pairForRadio,
            out List<Entity.RadioFeatureRequest> cfsChanges)
        {
            // Returns the upgraded radio/codeplug pair and passes the feature requests straight
            // through as cfsChanges.
            return PCRSpecialFeatures.Instance.UpgradeRadio(emRadio, pairForRadio, out cfsChanges);
        }
    }
}
