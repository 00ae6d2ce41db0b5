/*
 * Supplies constraint callbacks for DMR3 channel records, picked out by their HostNode attributes.
 * Two callbacks decide whether packed fields are used, and two return the allowed receive and
 * transmit frequency ranges as arrays of [min, max] pairs. A range is built from the selected plan
 * only when the channel is fixed and a channel plan is selected on the record three levels up. The
 * first source tried is a band table for non-Bandit, non-Andros models with 800-type plans,
 * filtered for the NA region. After that comes a Spain range for EMEA models, and last a
 * repeater-aware band or general frequency range.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Constraints.DMR3Sites;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;
using System.Collections.Generic;
using System;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Channels
{
    /// <summary>
    /// DMR3 Channels
    /// </summary>
    [ConstraintSettingClass("DMR3Channels", ConstraintLevel.External)]
    public static class Dmr3ChannelsExternal
    {
        /// <summary>
        /// PackPBAUsed
        /// </summary>
        /// <param name="self"></param>
        /// <returns>PackPBAUsed</returns>
        [HostNode("PackPBAUsed", "S1SCHGPSPRWDRSV")]
        [HostNode("PackPBAUsed", "S1SCHGPSSLTEN")]
        [HostNode("PackPBAUsed", "S1SCHGPSWDSZ")]
        [HostNode("PackPBAUsed", "S1SCF")]
        [HostNode("PackPBAUsed", "S2SCHGPSPRWDRSV")]
        [HostNode("PackPBAUsed", "S2SCHGPSSLTEN")]
        [HostNode("PackPBAUsed", "S2SCHGPSWDSZ")]
        [HostNode("PackPBAUsed", "S2SCF")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        public static bool DMR3ChannelsEGPS_PackPBAUsed(INode self)
        {
            // Starts false, and each branch can only set it to true.
            bool packPBA = false;

            // When no virtual options record exists, the && short-circuits and enhanced GPS counts
            // as off.
            IRecord virOption = DeviceRelatedUtil.GetVirtualOptionsSetIfExists(self);
            bool enhGPS = virOption != null && (virOption.GetField("OPTIONS_CFS_ENHGPS") as IBoolField).Value;
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Repeater and Bandit models follow the same rule throughout this class.
            bool isRepeaterOrBandit = DeviceRelatedUtil.IsRepeater(virtualRadioModel) || DeviceRelatedUtil.IsBandit(virtualRadioModel);

            if (enhGPS)
            {
                // With enhanced GPS on, a repeater or Bandit model packs only if the parent record
                // has refer fields listed in the ConventionalPersonality set; any other model
                // always packs.
                if (isRepeaterOrBandit)
                {
                    //ConventionalPersonality/ConventionalPersonality[]
                    if ((self.Parent as IRecord).ListAllReferFieldsInSet("ConventionalPersonality").Any())
                    {
                        packPBA = true;
                    }
                }
                else
                {
                    packPBA = true;
                }
            }
            else
            {
                // Without enhanced GPS, packing needs a valid band on the channel plan field held
                // by the ancestor three levels up. It also needs the parent record to have refer
                // fields listed in the DMR3Channels set.
                if (Dmr3SitesExternal.ChannelPlanBand_Valid((self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_LIST") as IRefField)
                    && self.Parent.Cast<IRecord>().ListAllReferFieldsInSet("DMR3Channels").Any())
                {
                    packPBA = true;
                }
            }
            return packPBA;
        }

        /// <summary>
        /// PackPBAUsed
        /// </summary>
        /// <param name="self"></param>
        /// <returns>PackPBAUsed</returns>
        [HostNode("PackPBAUsed", "DMR3CHAN_RXFREQ")]
        [HostNode("PackPBAUsed", "DMR3CHAN_TXFREQ")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("DMR3SiteSelection", Optional = true)]
        [ReferSet("DMR3SiteSelectionSites", Optional = true)]        
        public static bool DMR3Channels_PackPBAUsed(INode self)
        {
            bool packPBA = false;
            // The channel plan list field lives three levels above the frequency field; the range
            // methods below use the same path.
            IRecord parentRecord = self.Parent.Parent.Parent as IRecord;
            IRefField channelPlanField = parentRecord.GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
            // Index 0 requires the VirtualRadioModel set to hold at least one record.
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isRepeaterOrBandit = DeviceRelatedUtil.IsRepeater(virtualRadioModel) || DeviceRelatedUtil.IsBandit(virtualRadioModel);
           
            // An invalid channel plan band means nothing is packed for either model kind.
            if (Dmr3SitesExternal.ChannelPlanBand_Valid(channelPlanField))
            {
                if (isRepeaterOrBandit)
                {
                    if ((self.Parent as IRecord).ListAllReferFieldsInSet("DMR3Channels").Any())
                    {
                        packPBA = true;
                    }
                }
                else
                {
                    //ConventionalPersonality - DMR3SiteSelection/DMR3SiteSelectionSites[]
                    if (parentRecord.ListAllReferFieldsInSet("DMR3SiteSelectionSites").Any())
                    {
                        packPBA = true;
                    }
                }
            }            
            return packPBA;
        }

        /// <summary>
        /// Receive-frequency range callback; passes bRx true to the shared helper.
        /// </summary>
        [HostNode("RangeSection", "DMR3CHAN_RXFREQ")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("Radios")]
        public static decimal[][] Frequency_MHz_CP_RXFREQ_Max(INode self)
        {
            return DMR3_Utility_Frequency_MHz_Range(self, true);
        }     
        
        /// <summary>
        /// Transmit-frequency range callback; passes bRx false to the same helper.
        /// </summary>
        [HostNode("RangeSection", "DMR3CHAN_TXFREQ")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("Radios")]
        public static decimal[][] Frequency_MHz_Max(INode self)
        {
            return DMR3_Utility_Frequency_MHz_Range(self, false);
        }

        /// <summary>
        /// Without a fixed channel, a channel plan field and a selected plan, the result is the
        /// single wide pair 1.000 to 1000.000. Otherwise the range follows the selected plan and
        /// whether its band is valid.
        /// </summary>
        private static decimal[][] DMR3_Utility_Frequency_MHz_Range(INode self, bool bRx)
        {
            decimal[][] ret = null;
            bool isFixed = (self.GetSibling("DMR3CHAN_FIXED") as IBoolField).Value;
            IRecord parentRecord = self.Parent.Parent.Parent as IRecord;
            IRefField channelPlanField= parentRecord.GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
            if (isFixed && channelPlanField!= null && channelPlanField.SelRecord != null)
            {
                IRecord channelPlanRecord = channelPlanField.SelRecord;

                ret = FrequencyWithCFS(self, channelPlanRecord, bRx, Dmr3SitesExternal.ChannelPlanBand_Valid(channelPlanField));
            }
            else
            {
                ret = new decimal[1][];
                ret[0] = new decimal[2]
                {
                    1.000M,
                    1000.000M
                };
            }
            return ret;
        }

        /// <summary>
        /// Tries three sources in order and keeps the first that returns any pair. A null or empty
        /// array both mean no result, which is why the helpers return empty arrays to fall through.
        /// For example, a Bandit model skips the first source; if the Spain checks fail, it lands
        /// in the repeater source.
        /// </summary>
        private static decimal[][] FrequencyWithCFS(INode self, IRecord channelplan, bool bRx, bool isMatch)
        {
            IListField bandtypefield = channelplan.GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField;
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self);
            string radioBand = DeviceRelatedUtil.GetBand(virtualRadioModel);

            decimal[][] range = FrequencyWithCFSNonBanditAndros(self, bandtypefield, bRx, virtualRadioModel, radioBand);
            if (range == null || !range.Any())
            {
                range = FrequencyWithCFSSpainFreq(self, isMatch, radioBand);
            }

            if (range == null || !range.Any())
            {
                range = FrequencyWithCFSRepeater(self, bandtypefield, bRx, isMatch, virtualRadioModel);
            }

            return range;
        }

        /// <summary>
        /// Applies only to models that are neither Bandit nor Andros and to plans with band type
        /// 8_900, 800 or 900; otherwise it returns an empty array.
        /// </summary>
        private static decimal[][] FrequencyWithCFSNonBanditAndros(INode self, IListField bandtype, bool bRx, IRecord virtualRadioModel, string radioBand)
        {
            if (!DeviceRelatedUtil.IsBandit(virtualRadioModel) && !DeviceRelatedUtil.IsAndros(virtualRadioModel) && IsBandApplicableForCanadaFreq(bandtype))
            {
                // Uses the radio's band when it differs from the plan's band and is not 8_900;
                // otherwise it uses the plan's band. For example, radio 800 with plan 8_900 gives
                // 800, and radio 8_900 with plan 800 also gives 800, from the plan.
                string realbandtype = (!radioBand.EqualsOrdinal(bandtype.Value) 
                    && !radioBand.EqualsOrdinal(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)) 
                    ? radioBand : bandtype.Value;

                //Canada band Filter
                if (!IsCanadaFreqApplicable(self, realbandtype) || IsCanadaFreqPurchased(self))
                {
                    return Constraints.DMR3FlexibleChannelPlanList.Dmr3FlexibleChannelPlanListInternal.GetRangebyband(realbandtype, bRx);
                }
                else
                {
                    return GetCanadaNonFullFreqRange(bRx, realbandtype);
                }
            }
            return new decimal[0][];
        }

        /// <summary>
        /// Needs a valid plan band, the EMEA region, the option field set and a supported model;
        /// the range then depends only on the radio band and ignores bRx.
        /// </summary>
        private static decimal[][] FrequencyWithCFSSpainFreq(INode self, bool isMatch, string radioBand)
        {
            if (IsSpainFreqApplicable(self, isMatch) && IsSpainFreqPurchased(self) && IsModelSupportsSpainFreq(self))
            {
                return Constraints.DMR3FlexibleChannelPlanList.Dmr3FlexibleChannelPlanListInternal.GetRangebybandWhenSpainBandEnabled(radioBand);
            }
            return new decimal[0][];
        }

        private static decimal[][] FrequencyWithCFSRepeater(INode self, IListField bandtype, bool bRx, bool isMatch, IRecord virtualRadioModel)
        {
            bool isRepeaterOrBandit = DeviceRelatedUtil.IsRepeater(virtualRadioModel) || DeviceRelatedUtil.IsBandit(virtualRadioModel);
            // Repeater and Bandit models keep the requested direction, while other models pass the
            // inverted flag, so bRx true becomes false.
            bool bTxRx = isRepeaterOrBandit ? bRx : !bRx;

            // An invalid plan band falls back to the plan's band table; a valid one defers to the
            // general frequency utility.
            if (!isMatch)
            {
                return Constraints.DMR3FlexibleChannelPlanList.Dmr3FlexibleChannelPlanListInternal.GetRangebyband(bandtype.Value, bTxRx);
            }
            else
            {
                return Frequency.Utility_Frequency_MHz_Range(self, bTxRx);
            }
        }

        /// <summary>
        /// Always false when the plan band is not valid; otherwise true only when the model's
        /// region is EMEA.
        /// </summary>
        private static bool IsSpainFreqApplicable(INode self, bool isMatch)
        {
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (isMatch)
            {
                return (DeviceRelatedUtil.GetRegion(virtualRadioModel).Equals(RS_RGNID_Lov.EMEA.Key));
            }
            else
            {
                return false;
            }
        }

        private static bool IsSpainFreqPurchased(INode self)
        {
            IRecord virtualRadioOptions = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            // Requires a VirtualRadioOptions record to exist; the option field's boolean then
            // decides.
            return  !(virtualRadioOptions is null) && (virtualRadioOptions?.GetField("OPTIONS_EM_TRBOCPS_NONSPAINFREQ") as IBoolField).Value;
        }

        private static bool IsModelSupportsSpainFreq(INode self)
        {
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Requires a Paradise-family product line and a model that is either VHF or all-UHF.
            return (self.Document.ProductLine.IsParadiseFamilyDerivative() && (DeviceRelatedUtil.IsVHF(virtualRadioModel)
                        || DeviceRelatedUtil.IsAllUHF(virtualRadioModel)));
        }

        private static bool IsCanadaFreqApplicable(INode self, string realbandtype)
        {
            string region = DeviceRelatedUtil.GetRegion(self.GetRecSetOfTopLevel("VirtualRadioModel")[0]);
            // Only the 900 band is excluded, so 800 and 8_900 bands in the NA region are filtered.
            return region.Equals(RS_RGNID_Lov.NA.Key) && !realbandtype.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key);
        }
        
        private static bool IsCanadaFreqPurchased(INode self)
        {
            IRecord virtualRadioOptions = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            return !(virtualRadioOptions is null) && (virtualRadioOptions?.GetField("OPTIONS_NA_TRBOCPS_NPSPAC") as IBoolField).Value;
        }

        private static bool IsBandApplicableForCanadaFreq(IListField bandtype)
        {
            return bandtype.Value == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key ||
                bandtype.Value == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key||
                bandtype.Value == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key;
        }

        /// <summary>
        /// Starts from the 800 list and appends one extra pair for the 8_900 band. For example, bRx
        /// true with 8_900 yields the twelve 800 pairs plus 896 to 902, thirteen in all.
        /// </summary>
        private static decimal[][] GetCanadaNonFullFreqRange(bool bRx, string realbandtype)
        {
            List<decimal[]> list = GetBand800NonFullFreqRange(bRx);

            if (realbandtype == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                decimal[] new900NonFullFreq =
                    bRx ?
                    new decimal[2] {
                        896.000000M,
                        902.000000M
                    }
                    : new decimal[2]
                    {
                        935.000000M,
                        941.000000M
                    };
                list.Add(new900NonFullFreq);
            }
            return list.ToArray();
        }

        private static List<decimal[]> GetBand800NonFullFreqRange(bool bRx)
        {
            // Pairs whose min equals max allow exactly one frequency, and the others are spans.
            // Each transmit value sits 45 above its receive value, for example 809 to 820.9875
            // against 854 to 865.9875.
            List<decimal[]> list;
            if (bRx)
            {
                list = new List<decimal[]>();
                list.Add(new decimal[2] { 806.0125M, 806.0125M });
                list.Add(new decimal[2] { 806.5125M, 806.5125M });
                list.Add(new decimal[2] { 807.0125M, 807.0125M });
                list.Add(new decimal[2] { 807.5125M, 807.5125M });
                list.Add(new decimal[2] { 808.0125M, 808.0125M });
                list.Add(new decimal[2] { 809M, 820.9875M });
                list.Add(new decimal[2] { 821.0125M, 821.0125M });
                list.Add(new decimal[2] { 821.5125M, 821.5125M });
                list.Add(new decimal[2] { 822.0125M, 822.0125M });
                list.Add(new decimal[2] { 822.5125M, 822.5125M });
                list.Add(new decimal[2] { 823.0125M, 823.0125M });
                list.Add(new decimal[2] { 824M, 825M });
            }
            else
            {
                list = new List<decimal[]>();
                list.Add(new decimal[2] { 851.0125M, 851.0125M });
                list.Add(new decimal[2] { 851.5125M, 851.5125M });
                list.Add(new decimal[2] { 852.0125M, 852.0125M });
                list.Add(new decimal[2] { 852.5125M, 852.5125M });
                list.Add(new decimal[2] { 853.0125M, 853.0125M });
                list.Add(new decimal[2] { 854M, 865.9875M });
                list.Add(new decimal[2] { 866.0125M, 866.0125M });
                list.Add(new decimal[2] { 866.5125M, 866.5125M });
                list.Add(new decimal[2] { 867.0125M, 867.0125M });
                list.Add(new decimal[2] { 867.5125M, 867.5125M });
                list.Add(new decimal[2] { 868.0125M, 868.0125M });
                list.Add(new decimal[2] { 869M, 870M });
            }

            return list;
        }
    }
}
