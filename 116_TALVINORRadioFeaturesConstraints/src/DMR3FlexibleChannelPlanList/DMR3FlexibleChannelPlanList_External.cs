/*
 * Works out the allowed receive or transmit frequency ranges, as arrays of {min, max} pairs, for a
 * flexible channel plan list row. The two public entry points fall back to the internal default
 * range when there is no virtual radio model record or no Radios set. Otherwise
 * Frequency_MHz_CP_FREQ looks for the DMR3 site that uses the channel plan being edited. It
 * continues only when that site's plan reference points back at this plan and its band is valid.
 * FrequencywithCFS_TX_RX then narrows the conventional personality range by band type, or swaps in
 * the fixed table from GetSetRange.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints.DMR3Sites;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3FlexibleChannelPlanList
{
    [ConstraintSettingClass("DMR3FlexibleChannelPlanList", ConstraintLevel.InterRow)]
    public class DMR3FlexibleChannelPlanList_External
    {
        [ConsException(Source = ConsExceptionType.Self)]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ReferSet("VirtualRadioOptions", Optional = true)]
        [ReferSet("Radios", Optional = true)]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("DMR3SiteSelection", Optional = true)]
        [ReferSet("DMR3SiteSelectionSites", Optional = true)]
        [HostNode("RangeSection", "FLXCHANPLANLISTDLL_RXFREQUENCY_SU")]
        public static decimal[][] Frequency_MHz_CP_RXFREQ_Max(INode self)
        {
            // An empty VirtualRadioModel set or a missing Radios set means no model-specific range
            // can be built, so the plain internal RX range is used.
            if (self.GetRecSetOfTopLevel("VirtualRadioModel").TotalNum == 0
                || self.GetRecSetOfTopLevel("Radios") == null)
            {
                return DMR3FlexibleChannelPlanList_Internal.Frequency_MHz_Range_RX(self);
            }
            // Passing true selects the receive side all the way down through
            // FrequencywithCFS_TX_RX and GetSetRange.
            return Frequency_MHz_CP_FREQ(self, true);
        }

        [ConsException(Source = ConsExceptionType.Self)]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ReferSet("VirtualRadioOptions", Optional = true)]
        [ReferSet("Radios", Optional = true)]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("DMR3SiteSelection", Optional = true)]
        [ReferSet("DMR3SiteSelectionSites", Optional = true)]
        [HostNode("RangeSection", "FLXCHANPLANLISTDLL_TXFREQUENCY_SU")]
        public static decimal[][] Frequency_MHz_CP_TXFREQ_Max(INode self)
        {
            if (self.GetRecSetOfTopLevel("VirtualRadioModel").TotalNum == 0
                || self.GetRecSetOfTopLevel("Radios") == null)
            {
                return DMR3FlexibleChannelPlanList_Internal.Frequency_MHz_Range_TX(self);
            }
            return Frequency_MHz_CP_FREQ(self, false);
        }

        /// <summary>
        /// The node three parents up from self is the channel plan record, and the node four
        /// parents up owns the DMR3Sites set. Any failed lookup leaves refDmr3SitesField null, and
        /// the method then returns the internal default range.
        /// </summary>
        private static decimal[][] Frequency_MHz_CP_FREQ(INode self, bool isRX)
        {
            const string cpDMR3Sites = "CP_DMR3Sites";

            var vro = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            var vrm = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];

            // Repeaters and bandit models are site devices. They find their plan through the DMR3
            // trunking personality, while other models search the sites for one that references
            // this plan.
            var bSite = DeviceRelatedUtil.IsRepeater(vrm) || DeviceRelatedUtil.IsBandit(vrm);

            var dmr3sites = self.Parent.Parent.Parent.Parent.GetRecSetFromSelf("DMR3Sites");
            var actchanplan = self.Parent.Parent.Parent as IRecord;

            IRefField refDmr3SitesField = null;

            if (bSite)
            {
                // Pick the site channel plan from CP in cps front-end user interface.
                var cp = ((self.GetRecSetOfTopLevel("ConventionalPersonality")).FirstOrDefault(a => (a["CP_PERSTYPE"] as IListField).Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key));

                // Only the first personality of the DMR3 trunking type is used; without one the
                // default range results.
                if (cp != null)
                {
                    var site = cp.GetField(cpDMR3Sites) as IRefField;

                    // A trunking personality with no site selected leaves the reference null, so
                    // the default range is returned.
                    if(site.SelRecord != null)
                    {
                        // The selected site is looked up in this document's DMR3Sites by UUID, and
                        // its channel plan reference is taken.
                        refDmr3SitesField = (dmr3sites.GetRecord(site.SelRecord.UUID).GetField("DMR3_CHAN_PLAN_LIST")) as IRefField;
                    }
                }
            }
            else
            {
                // From DMR3 Site selection left navigation bar.
                var actcp = dmr3sites.FirstOrDefault(s => (s.GetField("DMR3_CHAN_PLAN_LIST") as IRefField).Value == actchanplan.UUID);

                // When no site references this plan, actcp is null and the default range is
                // returned.
                if (actcp != null)
                {
                    refDmr3SitesField = (actcp.GetField("DMR3_CHAN_PLAN_LIST") as IRefField);
                }
            }
            
            // All four checks must pass. For example, if the personality's site uses plan B while
            // plan A is being edited, the UUIDs differ and plan A gets the internal default range.
            if (refDmr3SitesField != null
                && refDmr3SitesField.SelRecord != null
                && actchanplan.UUID == refDmr3SitesField.SelRecord.UUID
                && DMR3Sites_External.ChannelPlanBand_Valid(refDmr3SitesField))
            {
                var region = DeviceRelatedUtil.GetRegion(vrm);
                // In EMEA the option flag is read only for VHF or all-UHF models in the WAVE, DDMS
                // or CPS product lines; every other EMEA model passes false.
                if (region.Equals(RS_RGNID_Lov.EMEA.Key))
                // EMEA extra range 809-820.7,821-824, 896-902
                {
                    if ((DeviceRelatedUtil.IsVHF(vrm) || DeviceRelatedUtil.IsAllUHF(vrm))
                        && (self.Document.ProductLine == ProductFamily.WAVE
                            || self.Document.ProductLine == ProductFamily.DDMS
                            || self.Document.ProductLine == ProductFamily.CPS))
                    {
                        // A missing options record counts as the option being off.
                        var isEnabledSpainband = vro != null && (vro.GetField("OPTIONS_EM_TRBOCPS_NONSPAINFREQ") as IBoolField).Value;
                        return FrequencywithCFS_TX_RX(self, isEnabledSpainband, isRX);
                    }
                    else
                        return FrequencywithCFS_TX_RX(self, false, isRX);
                }
                else
                // NA normal range 806.0125 - 824 (Normal range), 851.0125 - 869 (extended range)
                {
                    // Every region other than EMEA reaches this branch and uses the NPSPAC option,
                    // treated as off when there is no options record.
                    var npspac = vro != null && (vro.GetField("OPTIONS_NA_TRBOCPS_NPSPAC") as IBoolField).Value;
                    return FrequencywithCFS_TX_RX(self, npspac, isRX);
                }
            }
            else
                return isRX ? DMR3FlexibleChannelPlanList_Internal.Frequency_MHz_Range_RX(self) : DMR3FlexibleChannelPlanList_Internal.Frequency_MHz_Range_TX(self);
        }

        // appFeatureEnabled used for both EMEA spain band and NA NPSpec flag.
        private static decimal[][] FrequencywithCFS_TX_RX(INode self, bool appFeatureEnabled, bool isRx)
        {
            var vrm = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];

            var region = DeviceRelatedUtil.GetRegion(vrm);
            var targetbandtype = (vrm.GetField("Band") as IListField).Value;
            var bIsBandit = DeviceRelatedUtil.IsBandit(vrm);
            var bIsAndros = DeviceRelatedUtil.IsAndros(vrm);
            var bSite = DeviceRelatedUtil.IsRepeater(vrm) || bIsBandit;

            var band800Range = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key;
            var band900Range = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key;
            var band8_900Range = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key;

            var selectedbandtype = ((self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField);
            // Starts from the conventional personality range. Site devices pass the direction as
            // given, and other models pass it inverted, so a non-site RX limit is read with the TX
            // flag.
            var range = bSite
                ? ConventionalPersonality_External.Utility_Frequency_MHz_Range(self, isRx)
                : ConventionalPersonality_External.Utility_Frequency_MHz_Range(self, !isRx);

            // For bandit and andros, we using its real range required.
            if (!bIsBandit && !bIsAndros)
            {
                // Only the 800, 900 and 800/900 band types are narrowed here; bandit, andros and
                // other band types skip to the EMEA step.
                if ((selectedbandtype.Value == band8_900Range || selectedbandtype.Value == band800Range || selectedbandtype.Value == band900Range))
                {
                    // The chosen plan band is kept when it equals the model's band or the model is
                    // 800/900; otherwise the model's own band is used. For example, plan 800 on a
                    // 900 model gives 900, and plan 900 on an 800/900 model gives 900.
                    var realBandType = (selectedbandtype.Value == targetbandtype || targetbandtype == band8_900Range) ? selectedbandtype.Value : targetbandtype;
                    range = DMR3FlexibleChannelPlanList_Internal.GetRangebyband(range, realBandType, isRx);

                    // In NA with the option off, any band except 900 has its range replaced by the
                    // fixed table, with the extra segment added for 800/900.
                    if (!appFeatureEnabled && region == RS_RGNID_Lov.NA.Key && realBandType != band900Range)
                        range = GetSetRange(isRx, realBandType == band8_900Range);

                    // Returning here means the EMEA band extraction below is never applied to
                    // these band types.
                    return range;
                }
            }

            // No need to reset range to 800band, extract range instead.
            if (appFeatureEnabled && region == RS_RGNID_Lov.EMEA.Key)
                range = DMR3FlexibleChannelPlanList_Internal.GetRangebybandWhenSpainBandEnabled(range, targetbandtype);

            // This return is reached for bandit and andros models and for plans outside the three
            // bands, with the range narrowed by band only when the EMEA option is on.
            return range;
        }

        /// <summary>
        /// Get the channelplan range for NA normal.
        /// </summary>
        private static decimal[][] GetSetRange(bool isRx, bool isRealBandType800900)
        {
            // Each entry is a {min, max} pair, and an entry whose min equals its max allows one
            // exact frequency. The two directions use separate tables with the same shape,
            // returned as an array.
            List<decimal[]> range;
            if (isRx)
            {
                range = new List<decimal[]>
                    {
                        new decimal[] { 806.0125m, 806.0125m },
                        new decimal[] { 806.5125m, 806.5125m },
                        new decimal[] { 807.0125m, 807.0125m },
                        new decimal[] { 807.5125m, 807.5125m },
                        new decimal[] { 808.0125m, 808.0125m },
                        new decimal[] { 809m, 820.9875m },
                        new decimal[] { 821.0125m, 821.0125m },
                        new decimal[] { 821.5125m, 821.5125m },
                        new decimal[] { 822.0125m, 822.0125m },
                        new decimal[] { 822.5125m, 822.5125m },
                        new decimal[] { 823.0125m, 823.0125m },
                        new decimal[] { 824m, 825m }
                    };
                // The 800/900 band type appends one more segment to the receive table.
                if (isRealBandType800900)
                {
                    range.Add(new decimal[] { 896m, 902m });
                }
            }
            else
            {
                range = new List<decimal[]>
                    {
                        new decimal[] { 851.0125m, 851.0125m },
                        new decimal[] { 851.5125m, 851.5125m },
                        new decimal[] { 852.0125m, 852.0125m },
                        new decimal[] { 852.5125m, 852.5125m },
                        new decimal[] { 853.0125m, 853.0125m },
                        new decimal[] { 854m, 865.9875m },
                        new decimal[] { 866.0125m, 866.0125m },
                        new decimal[] { 866.5125m, 866.5125m },
                        new decimal[] { 867.0125m, 867.0125m },
                        new decimal[] { 867.5125m, 867.5125m },
                        new decimal[] { 868.0125m, 868.0125m },
                        new decimal[] { 869m, 870m }
                    };
                // The 800/900 band type appends one more segment to the transmit table.
                if (isRealBandType800900)
                {
                    range.Add(new decimal[] { 935m, 941m });
                }
            }
            return range.ToArray();
        }
    }
}
