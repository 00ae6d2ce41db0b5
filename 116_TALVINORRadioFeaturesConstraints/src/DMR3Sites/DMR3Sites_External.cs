/*
 * Static constraint rules that check a DMR3 channel plan's band type against the band of the radio
 * model at the top level of the configuration. Both the per-record rule and the standalone
 * reference-field check work the same way. They read the radio band through DeviceRelatedUtil and
 * compare it with the plan's band field using the shared compatibility test. On a mismatch they
 * report Equipment_BandNotMatch with the radio band's resource text. A separate rule marks the
 * plan list as packed only when the sibling list type is the RF site value.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Sites
{
    [ConstraintSettingClass("DMR3Sites", ConstraintLevel.ALL)]
    public static class DMR3Sites_External
    {
        private const string LIST_TYPE_ID = "SLIST_TYPE";
        private const string RECORD_VIRTUAL_RADIO_MODEL = "VirtualRadioModel";
        private const string REFERSET_CONVENTIONAL_PERSONALITY = "ConventionalPersonality";
        private const string REFERSET_DMR3_SITE_SELECTION_SITES = "DMR3SiteSelectionSites";
        private const string FIELD_BANDTYPE = "DMR3_CHAN_PLAN_BANDTYPE";

        [ReferSet("VirtualRadioModel")]
        [HostNode("PackPBAUsed", "DMR3_CHAN_PLAN_LIST")]
        public static bool DMR3SitesChannelplan_PackPBAUsed(INode self)
        {
            // True only when the sibling list-type field holds the RFSITE key; every other list
            // type leaves the plan list unpacked.
            return (self.GetSibling(LIST_TYPE_ID) as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key;
        }

        [HostNode("Valid_Record", "DMR3_CHAN_PLAN_LIST")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("DMR3SiteSelection", Optional = true)]
        [ReferSet("DMR3SiteSelectionSites", Optional = true)]
        [ConsException(Source = ConsExceptionType.SELF)]
        public static bool ChannelPlan_ItemValid(INode self, IRecord record)
        {
            bool result = true;
            // Only the first VirtualRadioModel record is used as the radio whose band is checked.
            IRecord virtualRecord = self.GetRecSetOfTopLevel(RECORD_VIRTUAL_RADIO_MODEL).FirstOrDefault();
            // For repeater or bandit models the band is checked only when the parent record has
            // fields referring into the ConventionalPersonality set. For other models it is
            // checked only when the parent refers into DMR3SiteSelectionSites. With no such
            // references the record is accepted.
            if (DeviceRelatedUtil.IsRepeater(virtualRecord) || DeviceRelatedUtil.IsBandit(virtualRecord))
            {
                if ((self.Parent as IRecord).ListAllReferFieldsInSet(REFERSET_CONVENTIONAL_PERSONALITY).Any())
                {
                    result = IsMatchValidRecord(self, record, virtualRecord);
                }
            }
            else if ((self.Parent as IRecord).ListAllReferFieldsInSet(REFERSET_DMR3_SITE_SELECTION_SITES).Any())
            {
                result = IsMatchValidRecord(self, record, virtualRecord);
            }
            return result;
        }

        private static bool IsMatchValidRecord(INode self, IRecord record, IRecord virtualRecord)
        {
            string radioBand = DeviceRelatedUtil.GetBand(virtualRecord);
            string planBand = (record.GetField(FIELD_BANDTYPE) as IListField).Value;
            // The radio band key is turned into its resource string so the error shows that text
            // instead of the raw key.
            string radioBandResourceStr = RFResources.ResourceManager.GetString(radioBand);

            if (!IsBandMatch(radioBand, planBand))
            {
                self.SendInvalidError(CPSErrorCodes.Equipment_BandNotMatch, new string[] { radioBandResourceStr });
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wide bands match their narrower members in either direction. A plan of 8/900 accepts
        /// radio 800, 900 or 8/900, and a radio of UHFWB accepts plan UHF, UHFB2 or UHFWB, with the
        /// mirrored cases handled the same way.
        /// </summary>
        private static bool IsBandMatch(string radioBand, string planBand)
        {
            if (planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key))
            {
                return radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key) || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key) || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key);
            }
            else if (planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key))
            {
                return radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key) || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key) || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key);
            }
            else if (radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key))
            {
                return planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key) || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key) || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key);
            }
            else if (radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key))
            {
                return planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key) || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key) || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key);
            }
            // Every other pair must be the same key, so a plan of 800 with a radio of 900 fails.
            return planBand.Equals(radioBand);
        }

        public static bool ChannelPlanBand_Valid(INode self)
        {
            string radioBand = DeviceRelatedUtil.GetBand(self.GetRecSetOfTopLevel(RECORD_VIRTUAL_RADIO_MODEL).FirstOrDefault());
            // This check runs on a reference field and validates the plan record it currently
            // selects.
            IRecord selectRecord = (self as IRefField).SelRecord;
            // An empty selection passes without any band comparison.
            if (selectRecord == null)
            {
                return true;
            }
            string planBand = (selectRecord.GetField(FIELD_BANDTYPE) as IListField).Value;
            string radioBandResourceStr = RFResources.ResourceManager.GetString(radioBand);
            if (!IsBandMatch(radioBand, planBand))
            {
                self.SendInvalidError(CPSErrorCodes.Equipment_BandNotMatch, new string[] { radioBandResourceStr });
                return false;
            }
            return true;
        }
    }
}
