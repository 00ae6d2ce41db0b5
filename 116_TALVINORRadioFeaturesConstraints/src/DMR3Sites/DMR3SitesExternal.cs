/*
 * Validation rules for DMR3 channel plan list records, checking that a plan's band type fits the
 * band of the radio model being configured. ChannelPlan_ItemValid and ChannelPlanBand_Valid both
 * read the first VirtualRadioModel record's band and compare it with the plan's
 * DMR3_CHAN_PLAN_BANDTYPE through IsBandMatch. On a mismatch they raise an invalid-value error
 * carrying the radio band's display name and return false. PackPBAUsed separately reports whether
 * the sibling list type is the RF site entry.
 */
using System;
using System.Linq;
using System.Text;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Sites
{
    [ConstraintSettingClass("DMR3Sites", ConstraintLevel.Record)]
    public static class Dmr3SitesExternal
    {
        [HostNode("PackPBAUsed", "DMR3_CHAN_PLAN_LIST")]
        [ReferSet("VirtualRadioModel")]
        public static bool DMR3SitesChannelplan_PackPBAUsed(INode self)
        {
            // GetSiblingNotNull expects the SLIST_TYPE sibling to be present, so the rule reads
            // its value directly.
            var keyValue = self.GetSiblingNotNull<IListField>("SLIST_TYPE").Value;
            return keyValue == SLIST_TYPE_Lov.RFSITE.Key;
        }

        [HostNode("Valid_Record", "DMR3_CHAN_PLAN_LIST")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("DMR3SiteSelection", Optional = true)]
        [ReferSet("DMR3SiteSelectionSites", Optional = true)]
        [ConsException(Source = ConsExceptionType.Record)]
        public static bool ChannelPlan_ItemValid(INode self, IRecord record)
        {
            var result = true;
            // Only the first VirtualRadioModel record decides the radio band.
            var virtualRecord = self.GetRecSetOfTopLevel("VirtualRadioModel").FirstOrDefault();
            // Repeater and bandit models check the band only when the parent record references
            // ConventionalPersonality, and other models only when it references
            // DMR3SiteSelectionSites. With no such reference the record passes unchecked.
            if (virtualRecord.IsRepeater() || virtualRecord.IsBandit())
            {
                var referCPSet = (self.Parent as IRecord).ListAllReferFieldsInSet("ConventionalPersonality");
                if (referCPSet.Any())
                {
                    result = IsMatchValidRecord(self, record, virtualRecord);
                }
            }
            else if ((self.Parent as IRecord).ListAllReferFieldsInSet("DMR3SiteSelectionSites").Any())
            {
                result = IsMatchValidRecord(self, record, virtualRecord);
            }
            return result;
        }

        private static bool IsMatchValidRecord(INode self, IRecord record, IRecord virtualRecord)
        {
            var band = virtualRecord.GetBand();
            var planBand = (record.GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField).Value;
            // The display name comes from RFResources first, then PCRRFResources when that lookup
            // returns null.
            var radioBandName = RFResources.ResourceManager.GetString(band) ?? PCRRFResources.ResourceManager.GetString(band);
            if (!IsBandMatch(band, planBand))
            {
                self.SendInvalidError(CPSErrorCodes.REF_FIELD_VALUE_EMPTY, radioBandName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A wide band on either side accepts its member bands, otherwise the keys must be equal.
        /// For example, plan BAND_8_900 with radio BAND_800 matches, but plan BAND_800 with radio
        /// BAND_900 does not.
        /// </summary>
        private static bool IsBandMatch(string radioBand, string planBand)
        {
            if (planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key))
            {
                return radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key)
                    || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
                    || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key);
            }

            if (planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key))
            {
                return radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key)
                    || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
                    || radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key);
            }

            // Mirrors the first two checks so that a wide radio band also accepts narrower plan
            // bands.
            if (radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key))
            {
                return planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key)
                    || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
                    || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key);
            }

            if (radioBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key))
            {
                return planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key)
                    || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
                    || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key);
            }

            // The radio key here comes from Band_Lov. A radio of BAND_350_470 accepts a plan of
            // BAND_350, BAND_UHF or BAND_350_470, but a radio of BAND_UHF with a plan of
            // BAND_350_470 reaches the final equality test and fails.
            if (radioBand.Equals(Band_Lov.BAND_350_470.Key))
            {
                return planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key)
                    || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key)
                    || planBand.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350_470.Key);
            }

            // Every other pair needs identical keys.
            return planBand.Equals(radioBand);
        }

        public static bool ChannelPlanBand_Valid(INode self)
        {
            var band = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self).GetBand();
            // Here self is a reference field, and a field with no selected record is accepted.
            var record = (self as IRefField).SelRecord;
            if (record == null)
            {
                return true;
            }
            var planBand = (record.GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField).Value;
            // Only RFResources supplies the display name here, without the PCRRFResources fallback
            // used in IsMatchValidRecord.
            var radioBandName = RFResources.ResourceManager.GetString(band);
            if (!IsBandMatch(band, planBand))
            {
                self.SendInvalidError(CPSErrorCodes.REF_FIELD_VALUE_EMPTY, radioBandName);
                return false;
            }
            return true;
        }
    }
}
