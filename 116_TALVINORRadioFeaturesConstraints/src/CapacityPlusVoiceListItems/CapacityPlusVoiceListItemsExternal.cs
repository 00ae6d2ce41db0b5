/*
 * Validates entries of the Capacity Plus voice list and caps how many entries there may be. An
 * entry refers to a zone item. TP_PERSIT_Valid checks it in three steps, each stopping with its
 * own error: the zone item's reference must target the ConventionalPersonality set, the
 * personality must resolve, and it must be a CPC voice channel. The maximum is overridden to 8
 * when the model set satisfies IsTimorPCrete and a Capacity Plus option is on.
 */
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusVoiceListItems
{
    [ConstraintSettingClass("CapacityPlusVoiceListItems", ConstraintLevel.External)]
    public static class CapacityPlusVoiceListItemsExternal
    {
        /// <summary>
        /// TP_PERSIT_Valid(self, record)
        /// The referenced zone item must point to a conventional personality that is a Capacity Plus voice channel.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.All, ConstraintType.Valid_Record, CONSTCONSTANTS.TP_PERSIT)]
        [ReferSet("CapacityPlusVoiceList")]
        [ReferSet(Program.All, "Zone")]
        [ReferSet(Program.All, "ZoneItems")]
        [ReferSet(Program.All, "ConventionalPersonality")]
        public static bool TP_PERSIT_Valid(INode self, IRecord record)
        {
            // Checks which set the zone item's ZP_PERSIT reference points into before resolving
            // it, so a reference into any other set fails with DATAISINVALID.
            var type = record.GetFieldNotNull<IRefField>(CONSTCONSTANTS.ZP_PERSIT).GetRefSetNameOfRefField();
            if (type != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.DATAISINVALID);
                return false;
            }

            var node = record.GetReferPerosnalityOfZoneItem();
            // A zone item whose personality does not resolve is rejected with the
            // empty-personality error before the channel check runs.
            if (node == null)
            {
                self.SendInvalidError(CPSErrorCodes.Zone_ZoneItem_PersonalityIsEmpty);
                return false;
            }

            if (!node.IsCpcVoiceChannel())
            {
                self.SendInvalidError(CPSErrorCodes.AnalogPersonalityWithCPCSupportError);
                return false;
            }

            return true;
        }


        /// <summary>
        /// CapacityPlusVoiceListItems_MaxNum(self)
        /// on first render of Code Plug > CapacityPlusVoiceListItems > Capacity Plus Voice Items
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.All, ConstraintType.MaxNum, "RecSet")]
        [ReferSet(Program.All, "VirtualRadioModel")]
        [ReferSet(Program.All, "VirtualRadioOptions")]
        public static int CapacityPlusVoiceListItems_MaxNum(INode self)
        {
            var modelVP = self.GetVirtualRadioModelSet();
            var optionVP = self.CreateVirtualOptionsFields();
            if (modelVP.IsTimorPCrete())
            {
                // Either option is enough: for example, that model with only
                // LinkedCapacityPlusEnabled set still gives 8.
                if (optionVP.CapacityPlusEnabled || optionVP.LinkedCapacityPlusEnabled)
                {
                    return 8;
                }
            }

            // Every other case falls back to the record set's original maximum, so other models
            // keep their configured limit.
            return self.Cast<IRecSet>().MaxNumOriginal;
        }
    }
}
