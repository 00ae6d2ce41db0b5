/*
 * ExpressionConverters for PhoneSystem fields. Each sets a CP2GUI delegate and a GUI2CP delegate
 * as integer functions. The attributes bind each class to a field, a product family and, for
 * BRPC_RINGTONELEVEL, a version range, so four classes split that one field by family and version.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
	/// <summary>
	/// The offset pair is exact both ways. For example, CP 30 gives GUI 5, and GUI 5 gives CP 30.
	/// </summary>
	[BLValueConverterAttribute("PhoneSystem", "BRPC_RINGTONELEVEL", ProductFamily.STARDUST, "01.00.00-03.99.99")]
	public class RingToneLevel_dB_preR270_ParadiseRepeater_Converter : ExpressionConverter
	{
		public RingToneLevel_dB_preR270_ParadiseRepeater_Converter()
		{
			CP2GUI = new ConvertInteger(delegate(int value) { return value - 25; });
			GUI2CP = new ConvertInteger(delegate(int value) { return value + 25; });
		}
	}

	//BRPC_RINGTONELEVEL
	[BLValueConverterAttribute("PhoneSystem", "BRPC_RINGTONELEVEL", ProductFamily.GALAXY, "01.00.00-17.99.99")]
	public class RingToneLevel_dB_pre_R270_MatrixRepeater_Converter : ExpressionConverter
	{
		/// <summary>
		/// Same offset of 25 as the STARDUST class, applied to GALAXY versions up to 17.99.99.
		/// </summary>
		public RingToneLevel_dB_pre_R270_MatrixRepeater_Converter()
		{
			CP2GUI = new ConvertInteger(delegate(int value) { return value - 25; });
			GUI2CP = new ConvertInteger(delegate(int value) { return value + 25; });
		}
	}

    /// <summary>
    /// From this version on, the scale doubles. For example, CP 30 gives GUI 13, and GUI 13 gives
    /// (13 + 47) / 2 = 30.
    /// </summary>
    [BLValueConverterAttribute("PhoneSystem", "BRPC_RINGTONELEVEL", ProductFamily.STARDUST, "04.00.00")]
	public class RingToneLevel_dB_R270_ParadiseRepeater_Converter : ExpressionConverter
	{
		public RingToneLevel_dB_R270_ParadiseRepeater_Converter()
		{
			CP2GUI = new ConvertInteger(delegate(int value) { return (value * 2) - 47; });
            // Integer division truncates, so an even GUI value such as 14 gives (61) / 2 = 30 and
            // reads back as 13.
            GUI2CP = new ConvertInteger(delegate(int value) { return (value + 47) / 2; });
		}
	}

    /// <summary>
    /// Same doubled scale as the STARDUST class, applied to GALAXY from 18.00.00.
    /// </summary>
    [BLValueConverterAttribute("PhoneSystem", "BRPC_RINGTONELEVEL", ProductFamily.GALAXY, "18.00.00")]
	public class RingToneLevel_dB_R270_MatrixRepeater_Converter : ExpressionConverter
	{
		public RingToneLevel_dB_R270_MatrixRepeater_Converter()
		{
			CP2GUI = new ConvertInteger(delegate(int value) { return (value * 2) - 47; });
            GUI2CP = new ConvertInteger(delegate(int value) { return (value + 47) / 2; });
		}
	}


	/// <summary>
	/// The three ASTROTRBO tone level converters share the same exact offset of 25.
	/// </summary>
	[BLValueConverterAttribute("PhoneSystem", "BRPC_DTPBTLV", ProductFamily.ASTROTRBO)]
	public class BusyToneLevel_dB_Converter : ExpressionConverter
	{
		public BusyToneLevel_dB_Converter()
		{
			CP2GUI = new ConvertInteger(delegate(int value) { return value - 25; });
			GUI2CP = new ConvertInteger(delegate(int value) { return value + 25; });
		}

	}

	[BLValueConverterAttribute("PhoneSystem", "BRPC_DTPBSWTTNLVL", ProductFamily.ASTROTRBO)]
	public class BRPC_DTPBSWTTNLVL_Converter : ExpressionConverter
	{
		public BRPC_DTPBSWTTNLVL_Converter()
		{
			CP2GUI = new ConvertInteger(delegate(int value) { return value - 25; });
			GUI2CP = new ConvertInteger(delegate(int value) { return value + 25; });
		}

	}

	[BLValueConverterAttribute("PhoneSystem", "BRPC_DTPTIDRTLV", ProductFamily.ASTROTRBO)]
	public class RequestToneLevel_dB_Converter : ExpressionConverter
	{
		public RequestToneLevel_dB_Converter()
		{
			CP2GUI = new ConvertInteger(delegate(int value) { return value - 25; });
			GUI2CP = new ConvertInteger(delegate(int value) { return value + 25; });
		}

	}

	[BLValueConverterAttribute("PhoneSystem", "CS_DTMFPTM", ProductFamily.ASTROTRBO)]
	public class CS_DTMFPTM_Converter : ExpressionConverter
	{
		public CS_DTMFPTM_Converter()
		{
			// Division truncates. For example, GUI 1200 packs to CP 2 and unpacks to 1000.
			GUI2CP = new ConvertInteger(delegate(int value) { return value / 500; });
			CP2GUI = new ConvertInteger(delegate(int value) { return value * 500; });
		}

	}

	[BLValueConverterAttribute("PhoneSystem", "DVSLELL_INITDL", ProductFamily.ASTROTRBO)]
	public class DVSLELL_INITDL_Converter : ExpressionConverter
	{
		public DVSLELL_INITDL_Converter()
		{
			// For example, GUI 50 packs to CP 2 and unpacks to 40.
			GUI2CP = new ConvertInteger(delegate(int value) { return value / 20; });
			CP2GUI = new ConvertInteger(delegate(int value) { return value * 20; });
		}
	}
}
