/*
 * Blocks reference selections on a conventional channel while option board trunking is on for a
 * digital channel, and ties option board field visibility to the radio's capability. The emergency
 * system, group list and scan or roam list validators all call the same private helper, send their
 * own error code and return false, whichever record was chosen. CP_OPBEN and CP_OBTRUNKMODE are
 * shown and applicable only when the radio reports option board capability.
 */
using BL.Core.Interface;

using Pritatro.Common.LegacyCustomException;

using Pritatro.CommonCPS.Server.EntityModel;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass(ConstraintGroup.ConventionalPersonality, ConstraintLevel.External)]
    public static class OptionBoardTrunking
    {

        [HostNode("Valid_Record", "CP_EMSYSIT")]
        [ReferSet("DigitalEmergencySystems", Optional = true)]
        [ReferSet("CapacityPlusEmergencySystems", Optional = true)]
        public static bool EmergencySystem_Valid(INode self, IRecord refRecord)
        {
            if (self.OptionBoardTrunkingInDigitalChannel())
            {
                self.SendInvalidError(CPSErrorCodes.Relation202011001);
                return false;
            }
            return true;
        }

        [HostNode("Valid_Record", "CP_TGLISTIT")]
        [ReferSet("DigitalRXGroupList", Optional = true)]
        [ReferSet("CapacityPlusRXGroupList", Optional = true)]
        public static bool GroupList_Valid(INode self, IRecord refRecord)
        {
            if (self.OptionBoardTrunkingInDigitalChannel())
            {
                self.SendInvalidError(CPSErrorCodes.Relation202012001);
                return false;
            }
            return true;
        }

        [HostNode("Valid_Record", "CP_SCNROAMLISTIT")]
        [ReferSet("ScanItems", Optional = true)]
        [ReferSet("RoamList", Optional = true)]
        public static bool Scan_RoamList_M_ValidRec(INode self, IRecord rec)
        {
            if (self.OptionBoardTrunkingInDigitalChannel())
            {
                self.SendInvalidError(CPSErrorCodes.Relation202001204);
                return false;
            }
            return true;
        }

        private static bool OptionBoardTrunkingInDigitalChannel(this INode self)
        {
            // Both conditions must hold: the CP_OBTRUNKMODE boolean is enabled and the field lies
            // in a digital channel, so analog channels pass even with trunking mode on.
            return self.IsBoolFieldEnabled("CP_OBTRUNKMODE") && self.Cast<IField>().IsInDigitalChannel();
        }

        [HostNode("Visible", "CP_OPBEN")]
        [HostNode("Applicable", "CP_OPBEN")]
        [HostNode("Visible", "CP_OBTRUNKMODE")]
        [HostNode("Applicable", "CP_OBTRUNKMODE")]
        [ReferSet("Radios")]
        public static bool OptionBoard_Visible(INode self)
        {
            return self.GetOptionBoardCapable();
        }

    }
}
