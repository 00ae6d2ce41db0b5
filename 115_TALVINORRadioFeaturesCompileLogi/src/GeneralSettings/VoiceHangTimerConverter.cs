/*
 * Fills the MNIS voice hang time fields for emergency, private and group calls from the matching
 * hang timers in the first DMR3Systems record. The timers are in seconds and are packed as
 * milliseconds. Each converter only packs, because UnPack is empty, so packing depends on a
 * DMR3Systems record being present.
 */
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Utility;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("MNISSystem", "MNISSYS_VOICE_EMERGENCY_CALL_HANG_TIME", ProductFamily.EVOLVE_DMRIR | ProductFamily.EVOLVE_DMR_P25IR, "")]
    public class MNISSYS_VOICE_EMERGENCY_CALL_HANG_TIME_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord record = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // Example: a 3-second timer packs as 3000. Only record 0 of DMR3Systems is consulted.
            int erstimerInSec = ConvertTo<IIntegerField>(record.GetField("ERS_EMERALDEMERGENCYVOICECALLHANG")).Value;
            dlField.CPValue = erstimerInSec * 1000;
        }

        /// <summary>
        /// Empty because the value is always derived from DMR3Systems when packing, never stored
        /// back.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }

    }

    [BLValueConverter("MNISSystem", "MNISSYS_VOICE_PRIVATE_CALL_HANG_TIME", ProductFamily.EVOLVE_DMRIR | ProductFamily.EVOLVE_DMR_P25IR, "")]
    public class MNISSYS_VOICE_PRIVATE_CALL_HANG_TIME_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord record = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // Uses the individual-call timer with the same seconds-to-milliseconds scaling.
            int erstimerInSec = ConvertTo<IIntegerField>(record.GetField("ERS_EMERALDINDIVIDUALVOICECALLHANG")).Value;
            dlField.CPValue = erstimerInSec * 1000;
        }


        public override void UnPack(IField dlField)
        {
        }

    }
    [BLValueConverter("MNISSystem", "MNISSYS_VOICE_GROUP_CALL_HANG_TIME", ProductFamily.EVOLVE_DMRIR | ProductFamily.EVOLVE_DMR_P25IR, "")]
    public class MNISSYS_VOICE_GROUP_CALL_HANG_TIME_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord record = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // Uses the group-call timer, scaled the same way: 5 seconds packs as 5000.
            int erstimerInSec = ConvertTo<IIntegerField>(record.GetField("ERS_EMERALDGROUPVOICECALLHANG")).Value;
            dlField.CPValue = erstimerInSec * 1000;
        }

        public override void UnPack(IField dlField)
        {
        }

    }
}
