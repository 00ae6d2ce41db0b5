using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
	/// <summary>
	/// This Converter is defined for the Fields DMR3CHAN_RXFREQ and DMR3CHAN_TXFREQ
	/// </summary>
	[BLValueConverter("DMR3Channels", "DMR3CHAN_RXFREQ", ProductFamily.DM5)]
	[BLValueConverter("DMR3Channels", "DMR3CHAN_TXFREQ", ProductFamily.DM5)]
	public class DMR3CHAN_RXFREQ_Converter : MhzFrequencyConverter
	{
		/// <summary>
		/// Turns on the base converter's CPValue check when packing, for both receive and transmit
		/// frequency. The MHz conversion itself comes from MhzFrequencyConverter.
		/// </summary>
		public DMR3CHAN_RXFREQ_Converter()
		{
			this.checkCPValueForNonCPFieldWhenPacking = true;
		}
	}

	/// <summary>
	/// This Converter is defined for the Fields FLXCHANPLANLISTDLL_RXFREQUENCY_SU and FLXCHANPLANLISTDLL_TXFREQUENCY_SU
	/// </summary>
	[BLValueConverter("DMR3FlexibleChannelPlanList", "FLXCHANPLANLISTDLL_RXFREQUENCY_SU", ProductFamily.DM5)]
	[BLValueConverter("DMR3FlexibleChannelPlanList", "FLXCHANPLANLISTDLL_TXFREQUENCY_SU", ProductFamily.DM5)]
	public class DMR3FlexibleChannel_RXFREQ1_Converter : MhzFrequencyConverter
	{
		/// <summary>
		/// Turns on the same pack-time check for the flexible channel plan's receive and transmit
		/// frequencies.
		/// </summary>
		public DMR3FlexibleChannel_RXFREQ1_Converter()
		{
			this.checkCPValueForNonCPFieldWhenPacking = true;
		}
	}
}
