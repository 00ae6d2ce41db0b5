/*
 * Decides whether DMR3 channel and GPS fields are packed, and what frequency ranges a channel's RX
 * and TX fields may take. The pack checks combine a model test (repeater or bandit), an option
 * flag and DMR3Sites_External.ChannelPlanBand_Valid on the channel plan referenced three levels
 * above the field. Both range hosts go through DMR3_Utility_Frequency_MHz_Range. That helper gives
 * a 1–1000 span unless the channel is fixed to a plan. In that case FrequencyWithCFS picks among a
 * Canada rule, a Spain rule and a default, drawing on the band tables in
 * DMR3FlexibleChannelPlanList_Internal and on an 800-band table of channel-level ranges kept here.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Constraints.DMR3FlexibleChannelPlanList;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Channels
{
    [ConstraintSettingClass("DMR3Channels", ConstraintLevel.Transfer_External)]
    public static class DMR3Channels_External
    {
        /// <summary>
        /// DMR3ChannelsEGPS_PackPBAUsed
        /// </summary>
        /// <param name="self">The Host Node.</param>
        /// <returns>whether the node is used</returns>
        [HostNode("PackPBAUsed", "S1SCHGPSSLTEN")]
        [HostNode("PackPBAUsed", "S1SCHGPSWDSZ")]
        [HostNode("PackPBAUsed", "S1SCHGPSPRWDRSV")]
        [HostNode("PackPBAUsed", "S1SCF")]
        [HostNode("PackPBAUsed", "S2SCHGPSSLTEN")]
        [HostNode("PackPBAUsed", "S2SCHGPSWDSZ")]
        [HostNode("PackPBAUsed", "S2SCHGPSPRWDRSV")]
        [HostNode("PackPBAUsed", "S2SCF")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        public static bool DMR3ChannelsEGPS_PackPBAUsed(INode self)
        {
            // Starts false; each branch below can only set it to true.
            bool bUsed = false;
            IRecord virtualRadioOptions = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            // With the OPTIONS_CFS_ENHGPS option on, packing depends on the model. With it off,
            // packing falls back to the DMR3 channel-plan rule in the else branch.
            bool bValid = virtualRadioOptions != null && ((IBoolField)virtualRadioOptions.GetField("OPTIONS_CFS_ENHGPS")).Value;
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isRepeaterOrBandit = DeviceRelatedUtil.IsRepeater(virtualRadioModel) || DeviceRelatedUtil.IsBandit(virtualRadioModel);
            
            if (bValid)
            {
                // Repeaters and bandits pack these fields only when the parent record has refer
                // fields in the ConventionalPersonality set. Other models pack them whenever the
                // option is on.
                if (isRepeaterOrBandit)
                {
                    if (((IRecord)self.Parent).ListAllReferFieldsInSet("ConventionalPersonality").Any())
                        bUsed = true;
                }
                else
                {
                    bUsed = true;
                }
            }
            else
            {
                // Without the option, packing needs a valid band on the channel plan held three
                // levels up and at least one DMR3Channels refer field on the parent record.
                if (DMR3Sites.DMR3Sites_External.ChannelPlanBand_Valid(((INodePath)self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_LIST") as IRefField)
                     && ((IRecord)self.Parent).ListAllReferFieldsInSet("DMR3Channels").Any())
                {
                    bUsed = true;
                }
            }
            return bUsed;
        }

        /// <summary>
        /// DMR3Channels_PackPBAUsed
        /// </summary>
        /// <param name="self">The Host Node.</param>
        /// <returns>whether the node is used</returns>
        [HostNode("PackPBAUsed", "DMR3CHAN_RXFREQ")]
        [HostNode("PackPBAUsed", "DMR3CHAN_TXFREQ")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("DMR3SiteSelection", Optional = true)]
        [ReferSet("DMR3SiteSelectionSites", Optional = true)]
        public static bool DMR3Channels_PackPBAUsed(INode self)
        {
            bool bUsed = false;
            // The record three levels above the field holds the DMR3_CHAN_PLAN_LIST reference that
            // both pack checks and the range helper read.
            IRecord currentRecord = self.Parent.Parent.Parent as IRecord;
            IRefField channelPlanIDRef = currentRecord.GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isRepeaterOrBandit = DeviceRelatedUtil.IsRepeater(virtualRadioModel) || DeviceRelatedUtil.IsBandit(virtualRadioModel);
            // An invalid plan band leaves both frequency fields unpacked whatever the model.
            if (DMR3Sites.DMR3Sites_External.ChannelPlanBand_Valid(channelPlanIDRef))
            {
                // Repeaters and bandits need a DMR3Channels refer field on the parent record.
                // Other models instead need a DMR3SiteSelectionSites refer field on the
                // plan-holding record.
                if(isRepeaterOrBandit)
                {
                    if (((IRecord)self.Parent).ListAllReferFieldsInSet("DMR3Channels").Any())
                        bUsed = true;
                }
                else if(currentRecord.ListAllReferFieldsInSet("DMR3SiteSelectionSites").Any())
                {
                    bUsed = true;
                }
                    
            }
            return bUsed;
        }

        /// <summary>
        /// Supplies the valid RX frequency range.
        /// </summary>
        /// <param name="self">The Host Node.</param>
        /// <returns>the valid frequency range</returns>
        [HostNode("RangeSection", "DMR3CHAN_RXFREQ")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("Radios")]
        public static decimal[][] Frequency_MHz_CP_RXFREQ_Max(INode self)
        {
            // Passing true selects the RX direction in every table reached below.
            return DMR3_Utility_Frequency_MHz_Range(self, true);
        }

        /// <summary>
        /// Supplies the valid TX frequency range.
        /// </summary>
        /// <param name="self">The Host Node.</param>
        /// <returns>the valid frequency range</returns>
        [HostNode("RangeSection", "DMR3CHAN_TXFREQ")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("Radios")]
        public static decimal[][] Frequency_MHz_Max(INode self)
        {
            return DMR3_Utility_Frequency_MHz_Range(self, false);
        }
        /// <summary>
        /// Shared by the RX and TX range hosts; bRx picks the direction passed down.
        /// </summary>
        private static decimal[][] DMR3_Utility_Frequency_MHz_Range(INode self, bool bRx)
        {
            decimal[][] range = null;
            bool fixedFlag = (self.GetSibling("DMR3CHAN_FIXED") as IBoolField).Value;
            IRefField channelInfo = ((INodePath)self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
            // Plan-specific limits apply only when DMR3CHAN_FIXED is set and a channel plan record
            // is selected. Otherwise the field is open from 1 to 1000.
            if (fixedFlag && channelInfo != null && channelInfo.SelRecord != null)
            {
                IRecord channelplan = channelInfo.SelRecord;
                // The band-validity result is passed on as isMatch. It gates the Spain rule and
                // picks the table used by the default branch.
                range = FrequencyWithCFS(self, channelplan, bRx, (DMR3Sites.DMR3Sites_External.ChannelPlanBand_Valid(channelInfo)));
            }
            else
            {
                range = new decimal[1][] { new decimal[2] { 1.000m, 1000.000m } }; ;
            }
            return range;
        }

        /// <summary>
        /// Three rules are tried in order: Canada, then Spain, then the default. The first one
        /// whose condition holds fixes the result.
        /// </summary>
        private static decimal[][] FrequencyWithCFS(INode self, IRecord channelplan, bool bRx, bool isMatch)
        {
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            IListField bandField = channelplan.GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField;
            string deviceBand = ((IListField)virtualRadioModel.GetField("Band")).Value;
            decimal[][] range = null;
            // The Canada branch needs a model that is neither bandit nor Andros and a plan band of
            // BAND_800, BAND_900 or BAND_8_900.
            if (!DeviceRelatedUtil.IsBandit(virtualRadioModel) && !DeviceRelatedUtil.IsAndros(virtualRadioModel)
                && IsBandApplicableForCanadaFreq(bandField))
            {
                // The plan band is used when it equals the device band or the device is
                // BAND_8_900; otherwise the device band is used. Example: plan BAND_900 on a
                // BAND_800 device gives BAND_800, while plan BAND_800 on a BAND_8_900 device keeps
                // BAND_800.
                string realbandtype = bandField.Value == deviceBand || deviceBand == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key ? bandField.Value : deviceBand;
                // The channel-level table applies only when the region is NA, the band is not
                // BAND_900, and OPTIONS_NA_TRBOCPS_NPSPAC is off. In every other case the whole
                // band from GetRangebyband is allowed.
                range = IsCanadaFreqApplicable(self, realbandtype) && !IsCanadaFreqPurchased(self)
                    ? GetCanadaNonFullFreqRange(bRx, realbandtype)
                    : DMR3FlexibleChannelPlanList_Internal.GetRangebyband(range, realbandtype, bRx);
            }
            else if (IsSpainFreqApplicable(self, isMatch) && IsSpainFreqPurchased(self) && IsModelSupportsSpainFreq(self))
            {
                // Uses the device band, not the plan band, and gives the same range for RX and TX.
                // range is still null here, so a band missing from the Spain table yields null.
                range = DMR3FlexibleChannelPlanList_Internal.GetRangebybandWhenSpainBandEnabled(range, deviceBand);
            }
            else
            {
                bool isVHFAndRepeater = DeviceRelatedUtil.IsRepeater(virtualRadioModel) || DeviceRelatedUtil.IsBandit(virtualRadioModel);
                // For models that are neither repeater nor bandit the direction is swapped, so the
                // RX field gets the plan's TX range and the TX field gets its RX range.
                bool isRX = isVHFAndRepeater ? bRx : !bRx;
                // With a valid plan band the limits come from ConventionalPersonality_External;
                // otherwise they come from the plan's own band table.
                range = isMatch ? ConventionalPersonality.ConventionalPersonality_External.Utility_Frequency_MHz_Range(self, isRX):
                DMR3FlexibleChannelPlanList_Internal.GetRangebyband(range, bandField.Value, isRX);
            }
            return range;
        }

        /// <summary>
        /// Determines whether [is spain freq applicable].
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="isMatch">if set to <c>true</c> [is match].</param>
        /// <returns>
        ///   <c>true</c> if [is spain freq applicable]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsSpainFreqApplicable(INode self, bool isMatch)
        {
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // isMatch is tested first, so an invalid plan band skips the region lookup.
            return isMatch && DeviceRelatedUtil.GetRegion(virtualRadioModel).Equals(RS_RGNID_Lov.EMEA.Key);          
        }

        /// <summary>
        /// Determines whether [is spain freq purchased].
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>
        ///   <c>true</c> if [is spain freq purchased]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsSpainFreqPurchased(INode self)
        {
            IRecord virtualRadioOptions = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            return virtualRadioOptions != null && ((IBoolField)virtualRadioOptions.GetField("OPTIONS_EM_TRBOCPS_NONSPAINFREQ")).Value;
        }

        /// <summary>
        /// Determines whether [is model supports spain freq].
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>
        ///   <c>true</c> if [is model supports spain freq]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsModelSupportsSpainFreq(INode self)
        {
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Requires one of the MTRAC, MTRAC_SLE or MXMTRAC_SLE product lines and a VHF or
            // all-UHF model.
            return (self.Document.ProductLine == ProductFamily.MTRAC || self.Document.ProductLine == ProductFamily.MTRAC_SLE 
                    || self.Document.ProductLine == ProductFamily.MXMTRAC_SLE)
                && (DeviceRelatedUtil.IsVHF(virtualRadioModel) || DeviceRelatedUtil.IsAllUHF(virtualRadioModel));
        }

        private static bool IsCanadaFreqApplicable(INode self, string realbandtype)
        {
            IRecord virtualRadioOptions = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // BAND_900 is excluded, so a 900 plan on an NA model keeps the full 896–902 or 935–941
            // band.
            return DeviceRelatedUtil.GetRegion(virtualRadioModel).Equals(RS_RGNID_Lov.NA.Key) 
                    && !realbandtype.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key);
        }

        private static bool IsCanadaFreqPurchased(INode self)
        {
            IRecord virtualRadioOptions = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            return virtualRadioOptions != null && ((IBoolField)virtualRadioOptions.GetField("OPTIONS_NA_TRBOCPS_NPSPAC")).Value;
        }

        private static bool IsBandApplicableForCanadaFreq(IListField bandtype)
        {
            // These are exactly the bands that can enter the Canada branch of FrequencyWithCFS.
            return bandtype.Value == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key
                        || bandtype.Value == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key
                        || bandtype.Value == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key;
        }

        /// <summary>
        /// Starts from the 800-band channel table and, for BAND_8_900 only, appends the full 900
        /// span for the chosen direction.
        /// </summary>
        private static decimal[][] GetCanadaNonFullFreqRange(bool bRx, string realbandtype)
        {
            System.Collections.Generic.List<decimal[]> list_range = GetBand800NonFullFreqRange(bRx);
            if (realbandtype == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                // At scale 6, new decimal(896000000,0,0,false,6) is 896.000000, so RX gets 896–902
                // and TX gets 935–941.
                list_range.Add(bRx ? new decimal[2] { new decimal(896000000,0,0,false,6), new decimal(902000000,0,0,false,6) }
                                   : new decimal[2] { new decimal(935000000,0,0,false,6), new decimal(941000000,0,0,false,6) });
            }
            return list_range.ToArray();
        }

        /// <summary>
        /// Builds a new list on each call, so the caller can append to it without changing later
        /// results.
        /// </summary>
        private static System.Collections.Generic.List<decimal[]> GetBand800NonFullFreqRange(bool bRx)
        {
            System.Collections.Generic.List<decimal[]> list_range;
            // Each pair is [min, max] in MHz at scale 6; for example, 806012500 at scale 6 is
            // 806.0125. A pair with equal ends admits one exact frequency.
            if (bRx)
            {
                list_range = new System.Collections.Generic.List<decimal[]>();
                // Five single channels 0.5 apart, from 806.0125 to 808.0125.
                list_range.Add(new decimal[2] { new decimal(806012500, 0, 0, false, 6), new decimal(806012500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(806512500, 0, 0, false, 6), new decimal(806512500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(807012500, 0, 0, false, 6), new decimal(807012500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(807512500, 0, 0, false, 6), new decimal(807512500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(808012500, 0, 0, false, 6), new decimal(808012500, 0, 0, false, 6) });

                // A continuous span from 809.0000 to 820.9875.
                list_range.Add(new decimal[2] { new decimal(809000000, 0, 0, false, 6), new decimal(820987500, 0, 0, false, 6) });

                // Five more single channels, from 821.0125 to 823.0125.
                list_range.Add(new decimal[2] { new decimal(821012500, 0, 0, false, 6), new decimal(821012500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(821512500, 0, 0, false, 6), new decimal(821512500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(822012500, 0, 0, false, 6), new decimal(822012500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(822512500, 0, 0, false, 6), new decimal(822512500, 0, 0, false, 6) });
                list_range.Add(new decimal[2] { new decimal(823012500, 0, 0, false, 6), new decimal(823012500, 0, 0, false, 6) });

                // A closing span from 824 to 825.
                list_range.Add(new decimal[2] { new decimal(824000000, 0, 0, false, 6), new decimal(825000000, 0, 0, false, 6) });
                return list_range;
            }

            // Each TX pair is the matching RX pair plus 45. For example, 806.0125 becomes 851.0125
            // and 824–825 becomes 869–870.
            list_range = new System.Collections.Generic.List<decimal[]>();
            list_range.Add(new decimal[2] { new decimal(851012500, 0, 0, false, 6), new decimal(851012500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(851512500, 0, 0, false, 6), new decimal(851512500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(852012500, 0, 0, false, 6), new decimal(852012500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(852512500, 0, 0, false, 6), new decimal(852512500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(853012500, 0, 0, false, 6), new decimal(853012500, 0, 0, false, 6) });

            list_range.Add(new decimal[2] { new decimal(854000000, 0, 0, false, 6), new decimal(865987500, 0, 0, false, 6) });

            list_range.Add(new decimal[2] { new decimal(866012500, 0, 0, false, 6), new decimal(866012500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(866512500, 0, 0, false, 6), new decimal(866512500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(867012500, 0, 0, false, 6), new decimal(867012500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(867512500, 0, 0, false, 6), new decimal(867512500, 0, 0, false, 6) });

            list_range.Add(new decimal[2] { new decimal(868012500, 0, 0, false, 6), new decimal(868012500, 0, 0, false, 6) });
            list_range.Add(new decimal[2] { new decimal(869000000, 0, 0, false, 6), new decimal(870000000, 0, 0, false, 6) });
            return list_range;
        }
    }
}
