/*
 * Computes the allowed RX and TX frequency ranges for a row of a flexible channel plan, returned
 * as arrays of [min, max] pairs in which a single allowed frequency has equal bounds. Both public
 * methods fall back to the plan's band table from the internal constraints when no radio model or
 * no radio set is present. Otherwise FrequencyMhzFreq finds the site that refers to this plan: for
 * repeaters it goes through the DMR3 trunking personality's selected site and channel, for other
 * radios it takes the first site pointing at the plan. Only when that site's plan is this record,
 * its band is valid and the fixed-frequency flag holds does the range follow the radio. In that
 * case region and option flags decide the feature flag, and the radio's own range is then narrowed
 * by band tables or replaced by a discrete 800 MHz set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BL.Core.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External;
using TALVINOR.RadioFeatures.Constraints.DMR3Sites;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.Constraints.DMR3FlexibleChannelPlanList {
	
	[ConstraintSettingClass("DMR3FlexibleChannelPlanList", ConstraintLevel = ConstraintLevel.External)]
	public static class Dmr3FlexibleChannelPlanListExternal {
		
		#region Static constructor
		
		/// <summary>
		/// Caches the three 800/900 band keys once, so the band checks in FrequencyWithCfsTxRx,
		/// FrequencyWithCfsTxRxNormal and GetSetRange compare against fixed strings.
		/// </summary>
		static Dmr3FlexibleChannelPlanListExternal() {
			Band800 = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key;
			Band900 = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key;
			Band800900 = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key;
		}
		
		#endregion
		
		#region use field
		
		private static readonly String Band800;
		private static readonly String Band900;
		private static readonly String Band800900;
		
		#endregion
		
		#region Frequency_MHz_CP_RXFREQ_Max
		
		
		/// <summary>
		/// for DMR3_FlexibleChannelPlanList, range of the RX frequency: when the radio uses this channel plan
		/// through its selected site and channel, the range follows the radio, else the range of the channel plan band
		/// </summary>
		[HostNode("RangeSection", "FLXCHANPLANLISTDLL_RXFREQUENCY_SU")]
		[ReferSet("VirtualRadioModel", Optional = true)]
		[ReferSet("VirtualRadioOptions", Optional = true)]
		[ReferSet("Radios", Optional = true)]
		[ReferSet("ConventionalPersonality")]
		[ReferSet("DMR3SiteSelection", Optional = true)]
		[ReferSet("DMR3SiteSelectionSites", Optional = true)]
		[ConsException(Source=ConsExceptionType.Row)]
		public static decimal[][] Frequency_MHz_CP_RXFREQ_Max(INode self) {
			// An empty VirtualRadioModel set or a missing Radios set means there is no radio to
			// check against, so only the plan's band limits apply.
			if (self.GetRecSetOfTopLevel("VirtualRadioModel").TotalNum == 0 || self.GetRecSetOfTopLevel("Radios") == null) {
				return Dmr3FlexibleChannelPlanListInternal.Frequency_MHz_Range_RX(self);
			}
			return FrequencyMhzFreq(self,true);
		}
		
		#endregion
		
		#region Frequency_MHz_CP_TXFREQ_Max
		
		/// <summary>
		/// for DMR3_FlexibleChannelPlanList, range of the TX frequency: when the radio uses this channel plan
		/// through its selected site and channel, the range follows the radio, else the range of the channel plan band
		/// </summary>
		[HostNode("RangeSection", "FLXCHANPLANLISTDLL_TXFREQUENCY_SU")]
		[ReferSet("VirtualRadioModel", Optional = true)]
		[ReferSet("VirtualRadioOptions", Optional = true)]
		[ReferSet("Radios", Optional = true)]
		[ReferSet("ConventionalPersonality")]
		[ReferSet("DMR3SiteSelection", Optional = true)]
		[ReferSet("DMR3SiteSelectionSites", Optional = true)]
		[ConsException(Source=ConsExceptionType.Row)]
		public static decimal[][] Frequency_MHz_CP_TXFREQ_Max(INode self) {
			IRecSet radioModel = self.GetRecSetOfTopLevel("VirtualRadioModel");
			IRecSet radioSelected  = self.GetRecSetOfTopLevel("Radios");
            // Same fallback as the RX method: with no radio model or no radio set, the TX limits
            // come from the plan's band alone.
            if (radioModel.TotalNum == 0 || radioSelected == null) {
                return Dmr3FlexibleChannelPlanListInternal.Frequency_MHz_Range_TX(self);
			}
			return FrequencyMhzFreq(self,false);
		}

		private static decimal[][] FrequencyMhzFreq(INode self,bool isRx ) {
			IRefField    selectedChannelPlan = null;
			IRecord      radioOption   = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
			IRecord      radioModel    = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
			bool         isRepeater    = DeviceRelatedUtil.IsRepeater(radioModel) || DeviceRelatedUtil.IsBandit(radioModel);
			// The site set is reached from the node four levels up, while the channel plan record
			// itself is three levels up; this is the same record the internal constraints read the
			// band from.
			IRecSet      selfsites     = self.Parent.Parent.Parent.Parent.GetRecSetFromSelf("DMR3Sites");
			IRecord      selfchannelplan  = self.Parent.Parent.Parent as IRecord;
			bool         verifyAgainstRadio    = true;
			int          channelIDInCapMaxChannel = -1;
			// The channel ID of this frequency row; it is passed to the repeater lookup so it can
			// be compared with the personality's selected channel.
			int          channelIDInChannelPlanFreq= self.GetSiblingNotNull<IIntegerField>( "FLXCHANPLANLISTDLL_CHANNEL_ID" ).Value;
			bool         isFixedFreqUsed      = true;
			if (isRepeater) {
				FrequencyMhzFreqRepeater(self, ref selectedChannelPlan, selfsites, ref verifyAgainstRadio, ref channelIDInCapMaxChannel, channelIDInChannelPlanFreq, ref isFixedFreqUsed);
			}
			else {
				// A non-repeater takes the first site whose channel plan reference holds this
				// plan's UUID; if none matches, selectedChannelPlan stays null and the band table
				// is used.
				IRecord selectedsite = selfsites.FirstOrDefault(s => (s.GetField("DMR3_CHAN_PLAN_LIST") as IRefField).Value == selfchannelplan.UUID);
				if (selectedsite != null) {
					selectedChannelPlan = selectedsite.GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
				}
			}
			decimal[][] isrx;
			// All conditions must hold to use the radio-dependent range: the fixed-frequency flag
			// is true, a site's plan reference exists and resolves to this very record, and
			// Dmr3SitesExternal accepts its band. Any failure falls back to the band table.
			if (isFixedFreqUsed && (selectedChannelPlan != null) && (selectedChannelPlan.SelRecord != null) && (selfchannelplan.UUID == selectedChannelPlan.SelRecord.UUID) && (Dmr3SitesExternal.ChannelPlanBand_Valid(selectedChannelPlan))) {
				isrx = FrequencyMhzFreqChannelPlan(self, isRx, radioOption, radioModel);
			}
			else {
				isrx =  isRx?Dmr3FlexibleChannelPlanListInternal.Frequency_MHz_Range_RX(self):Dmr3FlexibleChannelPlanListInternal.Frequency_MHz_Range_TX(self); 
			}
			return isrx;
		}

		private static void FrequencyMhzFreqRepeater(INode self, ref IRefField selectedChannelPlan, IRecSet selfsites, ref bool isFixedFreqUsed, ref int channelIDInCapMaxChannel, int channelIDInChannelPlanFreq, ref bool verifyAgainstRadio) {
			// Only the first personality of the DMR3 trunking type is used; without one, every ref
			// argument keeps the value the caller gave it.
			IRecord     conventionalPersonality= self.GetRecSetOfTopLevel("ConventionalPersonality").FirstOrDefault(a=>(a["CP_PERSTYPE"] as IListField).Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key);
			if (conventionalPersonality != null) {
				IRecord     selectedSite = (conventionalPersonality.GetField("CP_DMR3Sites") as IRefField).SelRecord;
				if (selectedSite != null) {
					IRecord     site = selfsites.GetRecord(selectedSite.UUID); 
					// The plan reference is taken from the site record in this plan's own site set
					// whose UUID matches the personality's selected site.
					selectedChannelPlan = site.GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
					IRecord     channel = (conventionalPersonality.GetChild("CP_DMR3Channels") as IRefField).SelRecord; 
					// With no channel selected, the method leaves early and never reads the fixed
					// flag or the channel ID.
					if (channel == null) {
						verifyAgainstRadio = false;
						return;
					}
					isFixedFreqUsed         = channel.GetChildNotNull<IBoolField>("DMR3CHAN_FIXED").Value;
					channelIDInCapMaxChannel = channel.GetChildNotNull<IIntegerField>("DMR3CHAN_CHANNELID" ).Value;
					// Within this method, verifyAgainstRadio ends false when the channel is fixed
					// or when its channel ID differs from the row's, for example 5 against 7.
					if (isFixedFreqUsed	|| channelIDInCapMaxChannel!=channelIDInChannelPlanFreq) {
						verifyAgainstRadio = false;
					}
				}
			}
		}

		private static decimal[][] FrequencyMhzFreqChannelPlan(INode self, bool isRx, IRecord virtualRadioOptions, IRecord virtualRadioModel) {
			// In EMEA, VHF or all-UHF models in the family named below read the EM option flag,
			// and other EMEA models always pass false. Outside EMEA the NA option flag is read. In
			// either case, missing options mean false.
			string  region = DeviceRelatedUtil.GetRegion(virtualRadioModel);
			if (ConstraintsUtility.EqualsOrdinal(region, RS_RGNID_Lov.EMEA.Key)) {
				bool isFirootFamily = DeviceRelatedUtil.IsVHF(virtualRadioModel) || DeviceRelatedUtil.IsAllUHF(virtualRadioModel);
				if (isFirootFamily && self.Document.ProductLine.IsParadiseFamilyDerivative()) {
					bool isAppEnabled = virtualRadioOptions != null && ( virtualRadioOptions.GetField("OPTIONS_EM_TRBOCPS_NONSPAINFREQ") as IBoolField ).Value;
					return FrequencyWithCfsTxRx(self, isAppEnabled, isRx);
				}
				else {
				 	return FrequencyWithCfsTxRx(self, false, isRx);
				}
			}
			else {
				bool isAppEnabled = virtualRadioOptions != null && ( virtualRadioOptions.GetField("OPTIONS_NA_TRBOCPS_NPSPAC") as IBoolField ).Value;
				return FrequencyWithCfsTxRx(self, isAppEnabled, isRx);
			}
		}

		private static decimal[][] FrequencyWithCfsTxRx(INode self, bool appFeatureEnabled, bool isRx) {
			IRecord     virtualRadioModel= self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
			string      region = DeviceRelatedUtil.GetRegion(virtualRadioModel);
			string      radioBand = ( virtualRadioModel.GetField("Band") as IListField ).Value;
			bool        isBandit = DeviceRelatedUtil.IsBandit(virtualRadioModel);
			bool        isAndros = DeviceRelatedUtil.IsAndros(virtualRadioModel);
			bool        isRepeater = DeviceRelatedUtil.IsRepeater(virtualRadioModel) || isBandit;
			IListField  bandtype =  ( self.Parent.Parent.Parent as IRecord ).GetField( "DMR3_CHAN_PLAN_BANDTYPE" ) as IListField;
			// Repeaters ask the radio for the range in the same direction, while other radios ask
			// with the direction inverted.
			decimal[][] range = isRepeater?Frequency.Utility_Frequency_MHz_Range(self, isRx):Frequency.Utility_Frequency_MHz_Range(self, !isRx);
			
			// Bandit or Andros models, and plans outside the 800, 900 and 8/900 bands, keep the
			// radio's range. The only change is in EMEA with the flag on, where the restricted
			// table for the radio's own band replaces it. For example, a UHF radio gets
			// {406.1–430, 440–470}. A band missing from that table returns an empty array, so the
			// radio's range is kept.
			if (isBandit || isAndros || (bandtype.Value != Band800900 && bandtype.Value != Band800 && bandtype.Value !=Band900)) {
				if (appFeatureEnabled) {
		        	if(region == RS_RGNID_Lov.EMEA.Key) {
		        		var validrange = Dmr3FlexibleChannelPlanListInternal.GetRangebybandWhenSpainBandEnabled(radioBand);
						if (validrange != null && validrange.Any()) {
							range = validrange;
						}
		        	}
				}
				return range;
			}
			return FrequencyWithCfsTxRxNormal(appFeatureEnabled, isRx, region, radioBand, bandtype, range);
		}

		private static decimal[][] FrequencyWithCfsTxRxNormal(bool appFeatureEnabled, bool isRx, string region, string radioBand, IListField bandtype, decimal[][] range) {
			// The plan band is used when it equals the radio band or when the radio is 8/900;
			// otherwise the radio band wins. For example, a plan of 800 on a 900 radio gives key
			// 900, so RX is 896–902.
			string      bandkey = bandtype.Value == radioBand || radioBand == Band800900?bandtype.Value:radioBand; 
			// Unknown keys yield an empty array, which leaves the radio's range in place.
			var         validrange = Dmr3FlexibleChannelPlanListInternal.GetRangebyband(bandkey, isRx);
			if (validrange != null && validrange.Any()) {
				range = validrange;
			}
			// In NA with the flag off, any key but 900 switches to the discrete set; a key of
			// 8/900 also adds the 900 block.
			if (!appFeatureEnabled && region == RS_RGNID_Lov.NA.Key && bandkey !=Band900 ) {
				range = GetSetRange(isRx,bandkey==Band800900);
			}
			return range;
		}

		/// <summary>
		/// Fixed frequency range:
		/// 800 RX: discrete frequencies and bands between 806 MHz and 825 MHz
		/// 800 TX: discrete frequencies and bands between 851 MHz and 870 MHz
		/// 900 RX: 896 MHz ~ 902 MHz
		/// 900 TX: 935 MHz ~ 941 MHZ
		/// 800_900: 800 band range + 900 band range
		/// </summary>
		/// <param name="isRx">true when current frequency is RX otherwise it is TX</param>
		/// <param name="isRealBandType800900">true indicate that overall band Type is 800/900 </param>
		/// <returns>frequency range</returns>
		private static decimal[][] GetSetRange(bool isRx, bool isRealBandType800900) {
			// Single allowed frequencies are written as [f, f] pairs, and spans as [min, max], in
			// ascending order. For example, 800 RX gives 12 entries and 8/900 RX gives 13.
			List<decimal[]> setRange;
			if(isRx) {
				setRange = new List<decimal[]>();
				setRange.Add(new decimal[]{806.012500m, 806.012500m});
                setRange.Add(new decimal[]{806.512500m, 806.512500m});
                setRange.Add(new decimal[]{807.012500m, 807.012500m});
                setRange.Add(new decimal[]{807.512500m, 807.512500m});
                setRange.Add(new decimal[]{808.012500m, 808.012500m});
                setRange.Add(new decimal[]{809.000000m, 820.987500m});
                setRange.Add(new decimal[]{821.012500m, 821.012500m});
                setRange.Add(new decimal[]{821.512500m, 821.512500m});
                setRange.Add(new decimal[]{822.012500m, 822.012500m});
                setRange.Add(new decimal[]{822.512500m, 822.512500m});
                setRange.Add(new decimal[]{823.012500m, 823.012500m});
                setRange.Add(new decimal[]{824.000000m, 825.000000m});
                // The 896–902 block is added only for the 8/900 key, so a plain 800 key stays
                // inside 806–825.
                if (isRealBandType800900) {
                	setRange.Add(new decimal[]{896.000000m, 902.000000m});	
                }
			}
			else {
				setRange = new List<decimal[]>();
				setRange.Add(new decimal[]{851.012500m, 851.012500m});
                setRange.Add(new decimal[]{851.512500m, 851.512500m});
                setRange.Add(new decimal[]{852.012500m, 852.012500m});
                setRange.Add(new decimal[]{852.512500m, 852.512500m});
                setRange.Add(new decimal[]{853.012500m, 853.012500m});
                setRange.Add(new decimal[]{854.000000m, 865.987500m});
                setRange.Add(new decimal[]{866.012500m, 866.012500m});
                setRange.Add(new decimal[]{866.512500m, 866.512500m});
                setRange.Add(new decimal[]{867.012500m, 867.012500m});
                setRange.Add(new decimal[]{867.512500m, 867.512500m});
                setRange.Add(new decimal[]{868.012500m, 868.012500m});
                setRange.Add(new decimal[]{869.000000m, 870.000000m});
                // As on the RX side, the 935–941 block is added only for the 8/900 key.
                if (isRealBandType800900) {
                	setRange.Add(new decimal[]{935.000000m, 941.000000m});
                }
			}
			return setRange.ToArray();
		}

		#endregion
		
	}
}
