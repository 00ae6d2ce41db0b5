using BL.Core.Interface;

using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.Constraints.DMR3FlexibleChannelPlanList {
	/// <summary>
	/// Ranges and defaults here depend only on the plan's band type and never on the radio.
	/// </summary>
	[ConstraintSettingClass("DMR3FlexibleChannelPlanList", ConstraintLevel = ConstraintLevel.Internal)]
	public static class Dmr3FlexibleChannelPlanListInternal {
		
		#region Frequency_MHz_Range_RX
		
		/// <summary>
		/// for DMR3_FlexibleChannelPlanList, depends on DMR3_FlexibleChannelPlanList.DMR3_CHAN_PLAN_BANDTYPE, RX:
		/// if band = UHFB2: 450~527
		/// if band = UHF: 403~470
		/// if band = UHFWB: 403~527
		/// if band = 300: 300~360
		/// if band = 350: 350~400
		/// if band = VHF: 136~174
		/// if band = 800: 806~825
		/// if band = 900: 896~902
		/// if band = 8/900: 806~825, 896~902
		/// </summary>
		[HostNode("RangeSection", "FLXCHANPLANLISTDLL_RXFREQUENCY_SU")]
		public static decimal[][] Frequency_MHz_Range_RX(INode self) {
			// Three levels up from the cell is the channel plan record that holds
			// DMR3_CHAN_PLAN_BANDTYPE.
			return GetRangebyband((( self.Parent.Parent.Parent as IRecord ).GetField( "DMR3_CHAN_PLAN_BANDTYPE" ) as IListField ).Value, true);
		}
		
		#endregion
		
		#region Frequency_MHz_Range_TX
		
		/// <summary>
		/// for DMR3_FlexibleChannelPlanList, depends on DMR3_FlexibleChannelPlanList.DMR3_CHAN_PLAN_BANDTYPE, TX:
		/// if band = UHFB2: 450~527
		/// if band = UHF: 403~470
		/// if band = UHFWB: 403~527
		/// if band = 300: 300~360
		/// if band = 350: 350~400
		/// if band = VHF: 136~174
		/// if band = 800: 851~870
		/// if band = 900: 935~941
		/// if band = 8/900: 851~870, 935~941
		/// </summary>
		[HostNode("RangeSection", "FLXCHANPLANLISTDLL_TXFREQUENCY_SU")]
		public static decimal[][] Frequency_MHz_Range_TX(INode self) {
			return GetRangebyband((( self.Parent.Parent.Parent as IRecord ).GetField( "DMR3_CHAN_PLAN_BANDTYPE" ) as IListField ).Value, false);
		}	
		
		#endregion
		
		#region Frequency_MHz_DE_RX
		
		/// <summary>
		/// for DMR3_FlexibleChannelPlanList, depends on DMR3_FlexibleChannelPlanList.DMR3_CHAN_PLAN_BANDTYPE
		/// if band = UHFB2, RX : default value is 470.025
		/// if band = UHF, RX : default value is 413.025
		/// if band = UHFWB, RX : default value is 413.025
		/// if band = 300, RX : default value is 300.025
		/// if band = 350, RX : default value is 355.025
		/// if band = VHF, RX : default value is 141.225
		/// if band = 800, RX : default value is 807.0125
		/// if band = 900, RX : default value is 896.0125
		/// if band =8/900, RX : default value is 806.0125
		/// </summary>
		[HostNode("Default", "FLXCHANPLANLISTDLL_RXFREQUENCY_SU")]
		public static decimal Frequency_MHz_DE_RX(INode self) {
			return GetDefaultbyband((( self.Parent.Parent.Parent as IRecord ).GetField( "DMR3_CHAN_PLAN_BANDTYPE" ) as IListField ).Value, true);
		}
		
		#endregion
		
		#region Frequency_MHz_DE_TX
		
		/// <summary>
		/// for DMR3_FlexibleChannelPlanList, depends on DMR3_FlexibleChannelPlanList.DMR3_CHAN_PLAN_BANDTYPE
		/// if band = UHFB2, TX : default value is 465.025
		/// if band = UHF, TX : default value is 408.025
		/// if band = UHFWB, TX : default value is 408.025
		/// if band = 300, TX : default value is 305.025
		/// if band = 350, TX : default value is 360.025
		/// if band = VHF, TX : default value is 136.225
		/// if band = 800, TX : default value is 852.0125
		/// if band = 900, TX : default value is 935.0125
		/// if band =8/900, TX : default value is 852.0125
		/// </summary>
		[HostNode("Default", "FLXCHANPLANLISTDLL_TXFREQUENCY_SU")]
		public static decimal Frequency_MHz_DE_TX(INode self) {
			return GetDefaultbyband((( self.Parent.Parent.Parent as IRecord ).GetField( "DMR3_CHAN_PLAN_BANDTYPE" ) as IListField ).Value,false);
		}
		
		#endregion

		#region common 
		/// <summary>
		/// An unrecognised or empty band gives 0, not an error.
		/// </summary>
		private static decimal GetDefaultbyband(string band, bool isRX) {
			decimal result = 0;
			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key) {
				result = GetDefaultUhfb2(isRX);
			}
			else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key || band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key) {
				result = GetDefaultUhf(isRX);
			}
			else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key) {
				result = GetDefault300(isRX);
			}
			else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key) {
				result = GetDefault350(isRX);
			}
			else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key) {
				result = GetDefaultVhf(isRX);
			}
			else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key) {
				result = GetDefault800(isRX);
			}
			else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key) {
				result = GetDefault900(isRX);
			}
			else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key) {
				result = GetDefault8900(isRX);
			}
			return result;
		}

		private static decimal GetDefaultUhfb2(bool isRX) {
			decimal result;
			if (isRX) {
				result = 470.025m;
			}
			else {
				result = 465.025m;
			}
			return result;
		}

		private static decimal GetDefaultUhf(bool isRX) {
			decimal result;
			if (isRX) {
				result = 413.025m;
			}
			else {
				result = 408.025m;
			}
			return result;
		}

		private static decimal GetDefault300(bool isRX) {
			decimal result;
			if (isRX) {
				result = 300.025m;
			}
			else {
				result = 305.025m;
			}
			return result;
		}

		private static decimal GetDefault350(bool isRX) {
			decimal result;
			if (isRX) {
				result = 355.025m;
			}
			else {
				result = 360.025m;
			}
			return result;
		}

		private static decimal GetDefaultVhf(bool isRX) {
			decimal result;
			if (isRX) {
				result = 141.225m;
			}
			else {
				result = 136.225m;
			}
			return result;
		}

		private static decimal GetDefault800(bool isRX) {
			decimal result;
			if (isRX) {
				result = 807.0125m;
			}
			else {
				result = 852.0125m;
			}
			return result;
		}

		private static decimal GetDefault900(bool isRX) {
			decimal result;
			if (isRX) {
				result = 896.0125m;
			}
			else {
				result = 935.0125m;
			}
			return result;
		}

		/// <summary>
		/// For 800/900 the RX default comes from the 800 block at 806.0125, one channel below the
		/// plain 800 default of 807.0125. The TX default matches plain 800 at 852.0125.
		/// </summary>
		private static decimal GetDefault8900(bool isRX) {
			decimal result;
			if (isRX) {
				result = 806.0125m;
			}
			else {
				result = 852.0125m;
			}
			return result;
		}

		/// <summary>
		/// Each inner array is a {min, max} pair in MHz. Bands below 800 ignore isRX and return the
		/// same range both ways. An unknown band gives an empty array; callers test for this with
		/// Any() and keep their own range.
		/// </summary>
		public static decimal[][] GetRangebyband(string band, bool isRX) {
			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key) {
				return new[]{new decimal[]{450, 527}};
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key) {
				return new[]{new decimal[]{403m, 470m}};
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key) {
				return new[]{new decimal[]{403m, 527m}};
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key) {
				return new[]{new decimal[]{300m, 360m}};
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key) {
				return new[]{new decimal[]{350m, 400m}};
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key) {
				return new[]{new decimal[]{136m, 174m}};
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key) {
				return GetRange800(isRX);
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key) {
				return GetRange900(isRX);
			}

			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key) {
				return GetRange8900(isRX);
			}

			return new decimal[0][];
		}

		private static decimal[][] GetRange800(bool isRX) {
			var ret = new decimal[1][];
			if (isRX) {
				ret[0] = (new decimal[]{806m, 825m});
			}
			else {
				ret[0] = (new decimal[]{851m, 870m});
			}
			return ret;
		}

		private static decimal[][] GetRange900(bool isRX) {
			decimal[][] ret;
			if(isRX){
				ret = new decimal[1][];
				ret[0] = (new decimal[]{896m, 902m});
			}
			else {
				ret = new decimal[1][];
				ret[0] = (new decimal[]{935m, 941m});
			}
			return ret;
		}

		private static decimal[][] GetRange8900(bool isRX) {
			// RX and TX are separate blocks per band. Example: 800 RX is 806~825 while 800 TX is
			// 851~870, and the 800/900 result holds both blocks of one direction.
			var ret = new decimal[2][];
			if (isRX) {
				ret[0] = (new decimal[]{806m, 825m});
				ret[1] = (new decimal[]{896m, 902m});
			}
			else {
				ret[0] = (new decimal[]{851m, 870m});
				ret[1] = (new decimal[]{935m, 941m});
			}
			return ret;
		}

		/// <summary>
		/// Takes the radio band, not the plan band, and has no RX/TX split. UHF and UHFWB give two
		/// blocks with a gap between 430 and 440. Bands not listed give an empty array, and the
		/// caller then keeps the radio range.
		/// </summary>
		public static decimal[][] GetRangebybandWhenSpainBandEnabled(string band) {
			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key) {
				return new[]{new decimal[]{450, 470}};
			}
			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key || band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key) {
				return new[] { new decimal[] { 406.1m, 430m }, new decimal[] { 440, 470 } };
			}
			if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key) {
				return new [] {new decimal[] {146m, 174m}};
			}
			return new decimal[0][];
		}
		#endregion
	}
}
