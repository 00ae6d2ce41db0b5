/*
 * Defines fixed name-to-number lists of allowed values for radio settings, one static class per
 * setting, each holding readonly KeyValuePair<string,int?> fields whose key repeats the field name
 * and whose value is the integer code. The classes share no state and need no setup; each field is
 * built once by its static initializer and can be read in any order. Codes mostly rise from 0 in
 * declaration order, but some lists skip numbers, start above 0 or are declared out of numeric
 * order, so read the number from the pair rather than from its position. The using directive
 * supplies the attribute that tags two display entries with a release label.
 */
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{ 
	/// <summary>
	/// Code 5 is not used here: AI_NOISE_SUPPERSSOR_CLEAR jumps from 4 to 6, so any check that
	/// treats this list as a continuous range from 0 to its count minus one would reject 6 and
	/// accept an unlisted 5.
	/// </summary>
	[System.Serializable]
	public static class RC_NOISESUPPRESSOR_Lov
	{		
		/// <summary>
		/// The int? type lets a pair carry no number, yet every field in this file has a concrete
		/// value; the key string matches the field name exactly, so looking up by name text or by
		/// field yields the same entry.
		/// </summary>
		public static readonly KeyValuePair<string,int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string,int?> BASIC = new KeyValuePair<string, int?>("BASIC", 1);
		public static readonly KeyValuePair<string,int?> ENHANCED = new KeyValuePair<string, int?>("ENHANCED", 2);
		public static readonly KeyValuePair<string,int?> ENHANCED_AUTO = new KeyValuePair<string, int?>("ENHANCED_AUTO", 3);
		public static readonly KeyValuePair<string,int?> AI_NOISE_SUPPERSSOR_AWARE = new KeyValuePair<string, int?>("AI_NOISE_SUPPERSSOR_AWARE", 4);
		public static readonly KeyValuePair<string,int?> AI_NOISE_SUPPERSSOR_CLEAR = new KeyValuePair<string, int?>("AI_NOISE_SUPPERSSOR_CLEAR", 6);
	}
	/// <summary>
	/// Codes run without gaps from 0 to 7, but the number inside each STR_ name is not its code:
	/// STR_600 is 1 and STR_10 is 6, so store and compare the pair's value, never the suffix.
	/// </summary>
	[System.Serializable]
	public static class RC_FASTNOISESUPPRESSORTRAININGPERIOD_Lov
	{		
		public static readonly KeyValuePair<string,int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string,int?> STR_600 = new KeyValuePair<string, int?>("STR_600", 1);
		public static readonly KeyValuePair<string,int?> STR_300 = new KeyValuePair<string, int?>("STR_300", 2);
		public static readonly KeyValuePair<string,int?> STR_60 = new KeyValuePair<string, int?>("STR_60", 3);
		public static readonly KeyValuePair<string,int?> STR_30 = new KeyValuePair<string, int?>("STR_30", 4);
		public static readonly KeyValuePair<string,int?> STR_15 = new KeyValuePair<string, int?>("STR_15", 5);
		public static readonly KeyValuePair<string,int?> STR_10 = new KeyValuePair<string, int?>("STR_10", 6);
		public static readonly KeyValuePair<string,int?> CONTINUOUS = new KeyValuePair<string, int?>("CONTINUOUS", 7);
	}
	/// <summary>
	/// Shares NONE, FM and UL with the same codes 0 to 2 as the default list below, so any code
	/// from this list is also valid there, while codes 3 to 5 exist only in the longer list.
	/// </summary>
	[System.Serializable]
	public static class RC_RADIOAPPROVALTYPE_Lov
	{		
		public static readonly KeyValuePair<string,int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string,int?> FM = new KeyValuePair<string, int?>("FM", 1);
		public static readonly KeyValuePair<string,int?> UL = new KeyValuePair<string, int?>("UL", 2);
	}
	/// <summary>
	/// Extends the three entries above with three more at codes 3 to 5; keeping the first three
	/// codes equal is what lets a value move between the two lists unchanged.
	/// </summary>
	[System.Serializable]
	public static class RC_DEFAULTRADIOAPPROVALTYPE_Lov
	{		
		public static readonly KeyValuePair<string,int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string,int?> FM = new KeyValuePair<string, int?>("FM", 1);
		public static readonly KeyValuePair<string,int?> UL = new KeyValuePair<string, int?>("UL", 2);
		public static readonly KeyValuePair<string,int?> ATEXMINING = new KeyValuePair<string, int?>("ATEXMINING", 3);
		public static readonly KeyValuePair<string,int?> CSA = new KeyValuePair<string, int?>("CSA", 4);
		public static readonly KeyValuePair<string,int?> ATEX_IECEX = new KeyValuePair<string, int?>("ATEX_IECEX", 5);
	}
	/// <summary>
	/// Three levels coded 0 to 2, with NONE at 0 as the lowest.
	/// </summary>
	[System.Serializable]
	public static class RC_INVALIDBATTERYNOTIFICATION_Lov
	{		
		public static readonly KeyValuePair<string,int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string,int?> WARNING = new KeyValuePair<string, int?>("WARNING", 1);
		public static readonly KeyValuePair<string,int?> FATALERROR = new KeyValuePair<string, int?>("FATALERROR", 2);
	}
	/// <summary>
	/// Ten profiles coded 0 to 9 without gaps, with DEFAULT at 0; each code equals its position in
	/// the declaration.
	/// </summary>
	[System.Serializable]
	public static class RC_LANGAUDIOPROFILE_Lov
	{		
		public static readonly KeyValuePair<string,int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);
		public static readonly KeyValuePair<string,int?> ID_DUTCH = new KeyValuePair<string, int?>("ID_DUTCH", 1);
		public static readonly KeyValuePair<string,int?> ID_INDONESIAN = new KeyValuePair<string, int?>("ID_INDONESIAN", 2);
		public static readonly KeyValuePair<string,int?> ID_ITALIAN = new KeyValuePair<string, int?>("ID_ITALIAN", 3);
		public static readonly KeyValuePair<string,int?> ID_SPANISH = new KeyValuePair<string, int?>("ID_SPANISH", 4);
		public static readonly KeyValuePair<string,int?> ID_KOREAN = new KeyValuePair<string, int?>("ID_KOREAN", 5);
		public static readonly KeyValuePair<string,int?> ID_NORWEGIAN = new KeyValuePair<string, int?>("ID_NORWEGIAN", 6);
		public static readonly KeyValuePair<string,int?> ID_KOREAN_WF = new KeyValuePair<string, int?>("ID_KOREAN_WF", 7);
		public static readonly KeyValuePair<string,int?> ID_INDIAN = new KeyValuePair<string, int?>("ID_INDIAN", 8);
		public static readonly KeyValuePair<string,int?> ID_INDIAN_WF = new KeyValuePair<string, int?>("ID_INDIAN_WF", 9);
	}
	/// <summary>
	/// Each name's number is five times its code: HOURS_25 is 25 / 5 = 5 and HOURS_60 is 60 / 5 =
	/// 12, giving 13 entries from 0 to 12 with no gaps.
	/// </summary>
	[System.Serializable]
	public static class RC_MUTETIMER_Lov
	{		
		public static readonly KeyValuePair<string,int?> HOURS_0 = new KeyValuePair<string, int?>("HOURS_0", 0);
		public static readonly KeyValuePair<string,int?> HOURS_5 = new KeyValuePair<string, int?>("HOURS_5", 1);
		public static readonly KeyValuePair<string,int?> HOURS_10 = new KeyValuePair<string, int?>("HOURS_10", 2);
		public static readonly KeyValuePair<string,int?> HOURS_15 = new KeyValuePair<string, int?>("HOURS_15", 3);
		public static readonly KeyValuePair<string,int?> HOURS_20 = new KeyValuePair<string, int?>("HOURS_20", 4);
		public static readonly KeyValuePair<string,int?> HOURS_25 = new KeyValuePair<string, int?>("HOURS_25", 5);
		public static readonly KeyValuePair<string,int?> HOURS_30 = new KeyValuePair<string, int?>("HOURS_30", 6);
		public static readonly KeyValuePair<string,int?> HOURS_35 = new KeyValuePair<string, int?>("HOURS_35", 7);
		public static readonly KeyValuePair<string,int?> HOURS_40 = new KeyValuePair<string, int?>("HOURS_40", 8);
		public static readonly KeyValuePair<string,int?> HOURS_45 = new KeyValuePair<string, int?>("HOURS_45", 9);
		public static readonly KeyValuePair<string,int?> HOURS_50 = new KeyValuePair<string, int?>("HOURS_50", 10);
		public static readonly KeyValuePair<string,int?> HOURS_55 = new KeyValuePair<string, int?>("HOURS_55", 11);
		public static readonly KeyValuePair<string,int?> HOURS_60 = new KeyValuePair<string, int?>("HOURS_60", 12);
	}
	/// <summary>
	/// Four entries coded 0 to 3; STUBBY takes 0 and the WHIP entries take the code equal to their
	/// suffix.
	/// </summary>
	[System.Serializable]
	public static class RC_ANTENNATYPESELECTION_Lov
	{		
		public static readonly KeyValuePair<string,int?> STUBBY = new KeyValuePair<string, int?>("STUBBY", 0);
		public static readonly KeyValuePair<string,int?> WHIP_1 = new KeyValuePair<string, int?>("WHIP_1", 1);
		public static readonly KeyValuePair<string,int?> WHIP_2 = new KeyValuePair<string, int?>("WHIP_2", 2);
		public static readonly KeyValuePair<string,int?> WHIP_3 = new KeyValuePair<string, int?>("WHIP_3", 3);
	}
	/// <summary>
	/// Codes 0 and 1 each lock one control alone, and code 2 locks both, so the combined option is
	/// a separate value rather than a sum of the other two.
	/// </summary>
	[System.Serializable]
	public static class RC_KEYPADLOCKOPTION_Lov
	{		
		public static readonly KeyValuePair<string,int?> KEYPAD_LOCKED_ONLY = new KeyValuePair<string, int?>("KEYPAD_LOCKED_ONLY", 0);
		public static readonly KeyValuePair<string,int?> CHANNEL_SELECTOR_KNOB_LOCKED_ONLY = new KeyValuePair<string, int?>("CHANNEL_SELECTOR_KNOB_LOCKED_ONLY", 1);
		public static readonly KeyValuePair<string,int?> KEYPAD_CHANNEL_SELECTOR_KNOB_LOCKED = new KeyValuePair<string, int?>("KEYPAD_CHANNEL_SELECTOR_KNOB_LOCKED", 2);
	}	
	/// <summary>
	/// Codes 0 to 4 are contiguous, then LABTOOL jumps to 8, leaving 5 to 7 unused; code that loops
	/// from 0 to the entry count would stop before reaching 8.
	/// </summary>
	[System.Serializable]
	public static class RS_ORGPROGSOURCE_Lov
	{		
		public static readonly KeyValuePair<string,int?> FACTORY = new KeyValuePair<string, int?>("FACTORY", 0);
		public static readonly KeyValuePair<string,int?> DEPOTTOOL = new KeyValuePair<string, int?>("DEPOTTOOL", 1);
		public static readonly KeyValuePair<string,int?> CPS = new KeyValuePair<string, int?>("CPS", 2);
		public static readonly KeyValuePair<string,int?> FIELDTOOL = new KeyValuePair<string, int?>("FIELDTOOL", 3);
		public static readonly KeyValuePair<string,int?> TUNER = new KeyValuePair<string, int?>("TUNER", 4);
		public static readonly KeyValuePair<string,int?> LABTOOL = new KeyValuePair<string, int?>("LABTOOL", 8);
	}
	/// <summary>
	/// Codes follow declaration order from 0, and the number inside an STR name is not its code:
	/// STR700 is 4 and STR900ISM is 9.
	/// </summary>
	[System.Serializable]
	public static class RS_BANDSEL_Lov
	{		
		public static readonly KeyValuePair<string,int?> VHF = new KeyValuePair<string, int?>("VHF", 0);
		public static readonly KeyValuePair<string,int?> UHF = new KeyValuePair<string, int?>("UHF", 1);
		public static readonly KeyValuePair<string,int?> STR200 = new KeyValuePair<string, int?>("STR200", 2);
		public static readonly KeyValuePair<string,int?> STR300 = new KeyValuePair<string, int?>("STR300", 3);
		public static readonly KeyValuePair<string,int?> STR700 = new KeyValuePair<string, int?>("STR700", 4);
		public static readonly KeyValuePair<string,int?> STR800 = new KeyValuePair<string, int?>("STR800", 5);
		public static readonly KeyValuePair<string,int?> STR900 = new KeyValuePair<string, int?>("STR900", 6);
		public static readonly KeyValuePair<string,int?> LOW = new KeyValuePair<string, int?>("LOW", 7);
		public static readonly KeyValuePair<string,int?> DUAL = new KeyValuePair<string, int?>("DUAL", 8);
		public static readonly KeyValuePair<string,int?> STR900ISM = new KeyValuePair<string, int?>("STR900ISM", 9);
		public static readonly KeyValuePair<string,int?> STR800900CP = new KeyValuePair<string, int?>("STR800900CP", 10);
		public static readonly KeyValuePair<string,int?> STR350 = new KeyValuePair<string, int?>("STR350", 11);
		public static readonly KeyValuePair<string,int?> STR400 = new KeyValuePair<string, int?>("STR400", 11);
	}
	/// <summary>
	/// Two transports coded 0 and 1, with UART at 0.
	/// </summary>
	[System.Serializable]
	public static class RS_CONNECTIONTYPE_Lov
	{		
		public static readonly KeyValuePair<string,int?> UART = new KeyValuePair<string, int?>("UART", 0);
		public static readonly KeyValuePair<string,int?> USB = new KeyValuePair<string, int?>("USB", 1);
	}	
	/// <summary>
	/// Thirteen display kinds coded 0 to 12 without gaps, with NONE at 0; THREELINELCD takes the
	/// last code, 12, even though its name would sort it near the start.
	/// </summary>
	[System.Serializable]
	public static class RS_LCDLEDDISCONF_Lov
	{		
		public static readonly KeyValuePair<string,int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string,int?> TWOSEVENSEGLED = new KeyValuePair<string, int?>("TWOSEVENSEGLED", 1);
		public static readonly KeyValuePair<string,int?> TWOLINELCD = new KeyValuePair<string, int?>("TWOLINELCD", 2);
		public static readonly KeyValuePair<string,int?> FOURLINELCD = new KeyValuePair<string, int?>("FOURLINELCD", 3);
		public static readonly KeyValuePair<string,int?> FOURLINECOLLCD = new KeyValuePair<string, int?>("FOURLINECOLLCD", 4);
		public static readonly KeyValuePair<string,int?> FIVELINELCD = new KeyValuePair<string, int?>("FIVELINELCD", 5);
		public static readonly KeyValuePair<string,int?> SIXLINELCD = new KeyValuePair<string, int?>("SIXLINELCD", 6);
		public static readonly KeyValuePair<string,int?> TWOMATRIXLCD = new KeyValuePair<string, int?>("TWOMATRIXLCD", 7);
		/// <summary>
		/// The OriginalReleaseVer attribute from BL.Constructor.Interface tags only this field and
		/// TWOLINETOPDISPLAY; it is metadata read through reflection and does not change the pair's
		/// key or code.
		/// </summary>
		[OriginalReleaseVer(Version="R2.7.0")]
		public static readonly KeyValuePair<string,int?> TWOLINEOLED = new KeyValuePair<string, int?>("TWOLINEOLED", 8);
		[OriginalReleaseVer(Version="R2.12.0")]
		public static readonly KeyValuePair<string,int?> TWOLINETOPDISPLAY = new KeyValuePair<string, int?>("TWOLINETOPDISPLAY", 9);
		public static readonly KeyValuePair<string,int?> TWELVELINE_COLOR_LCD = new KeyValuePair<string, int?>("TWELVELINE_COLOR_LCD", 10);
		public static readonly KeyValuePair<string,int?> SIXLINE_COLOR_MODERN_LCD = new KeyValuePair<string, int?>("SIXLINE_COLOR_MODERN_LCD", 11);
		public static readonly KeyValuePair<string,int?> THREELINELCD = new KeyValuePair<string, int?>("THREELINELCD", 12);
	}	
	/// <summary>
	/// Three levels coded 0 to 2, from NOKEYPAD at 0 up to FULLKEYPAD at 2.
	/// </summary>
	[System.Serializable]
	public static class RS_INTERNALKEYPADCONFIGURATION_Lov
	{		
		public static readonly KeyValuePair<string,int?> NOKEYPAD = new KeyValuePair<string, int?>("NOKEYPAD", 0);
		public static readonly KeyValuePair<string,int?> LIMITEDKEYPAD = new KeyValuePair<string, int?>("LIMITEDKEYPAD", 1);
		public static readonly KeyValuePair<string,int?> FULLKEYPAD = new KeyValuePair<string, int?>("FULLKEYPAD", 2);
	}
	/// <summary>
	/// Codes rise with the level named, from DISABLED at 0 through LOWPRIORITY at 1 to HIGHPRIORITY
	/// at 2.
	/// </summary>
	[System.Serializable]
	public static class RC_VOICECONTROLPRIORITY_Lov
	{		
		public static readonly KeyValuePair<string,int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string,int?> LOWPRIORITY = new KeyValuePair<string, int?>("LOWPRIORITY", 1);
		public static readonly KeyValuePair<string,int?> HIGHPRIORITY = new KeyValuePair<string, int?>("HIGHPRIORITY", 2);
	}	
	/// <summary>
	/// Seventeen packs take codes 0 to 16 without gaps, then LANGPACK_UR_DF takes 255, so codes 17
	/// to 254 match no entry and a range check bounded by the entry count would exclude 255.
	/// </summary>
	[System.Serializable]
	public static class RC_LANGSELECTLIST_Lov
	{		
		public static readonly KeyValuePair<string,int?> LANGPACK_EN_US = new KeyValuePair<string, int?>("LANGPACK_EN_US", 0);
		public static readonly KeyValuePair<string,int?> LANGPACK_AR_AR = new KeyValuePair<string, int?>("LANGPACK_AR_AR", 1);
		public static readonly KeyValuePair<string,int?> LANGPACK_CZ_CZ = new KeyValuePair<string, int?>("LANGPACK_CZ_CZ", 2);
		public static readonly KeyValuePair<string,int?> LANGPACK_DE_DE = new KeyValuePair<string, int?>("LANGPACK_DE_DE", 3);
		public static readonly KeyValuePair<string,int?> LANGPACK_ES_CO = new KeyValuePair<string, int?>("LANGPACK_ES_CO", 4);
		public static readonly KeyValuePair<string,int?> LANGPACK_FR_FR = new KeyValuePair<string, int?>("LANGPACK_FR_FR", 5);
		public static readonly KeyValuePair<string,int?> LANGPACK_HE_HE = new KeyValuePair<string, int?>("LANGPACK_HE_HE", 6);
		public static readonly KeyValuePair<string,int?> LANGPACK_HU_HU = new KeyValuePair<string, int?>("LANGPACK_HU_HU", 7);
		public static readonly KeyValuePair<string,int?> LANGPACK_IT_IT = new KeyValuePair<string, int?>("LANGPACK_IT_IT", 8);
		public static readonly KeyValuePair<string,int?> LANGPACK_JP_JP = new KeyValuePair<string, int?>("LANGPACK_JP_JP", 9);
		public static readonly KeyValuePair<string,int?> LANGPACK_KO_KR = new KeyValuePair<string, int?>("LANGPACK_KO_KR", 10);
		public static readonly KeyValuePair<string,int?> LANGPACK_PL_PL = new KeyValuePair<string, int?>("LANGPACK_PL_PL", 11);
		public static readonly KeyValuePair<string,int?> LANGPACK_PT_BR = new KeyValuePair<string, int?>("LANGPACK_PT_BR", 12);
		public static readonly KeyValuePair<string,int?> LANGPACK_RU_RU = new KeyValuePair<string, int?>("LANGPACK_RU_RU", 13);
		public static readonly KeyValuePair<string,int?> LANGPACK_TR_TR = new KeyValuePair<string, int?>("LANGPACK_TR_TR", 14);
		public static readonly KeyValuePair<string,int?> LANGPACK_ZH_CN = new KeyValuePair<string, int?>("LANGPACK_ZH_CN", 15);
		public static readonly KeyValuePair<string,int?> LANGPACK_ZH_ZN = new KeyValuePair<string, int?>("LANGPACK_ZH_ZN", 16);
		public static readonly KeyValuePair<string,int?> LANGPACK_UR_DF = new KeyValuePair<string, int?>("LANGPACK_UR_DF", 255);
	}	
	/// <summary>
	/// Only two entries, DISABLED at 0 and STANDARD at 1.
	/// </summary>
	[System.Serializable]
	public static class RC_ANALOGHOWLINGSUPPRESSORMODE_Lov
	{		
		public static readonly KeyValuePair<string,int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string,int?> STANDARD = new KeyValuePair<string, int?>("STANDARD", 1);
	}	
	/// <summary>
	/// Declaration order differs from numeric order here: LEGACY is declared before STANDARD but
	/// has the higher code, 2 against 1, so listing fields as declared does not list them by code.
	/// </summary>
	[System.Serializable]
	public static class RC_DIGITALHOWLINGSUPPRESSORMODE_Lov
	{		
		public static readonly KeyValuePair<string,int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string,int?> LEGACY = new KeyValuePair<string, int?>("LEGACY", 2);
		public static readonly KeyValuePair<string,int?> STANDARD = new KeyValuePair<string, int?>("STANDARD", 1);
	}
	/// <summary>
	/// Codes start at 1 and no entry has 0, so an unset int, which defaults to 0, matches none of
	/// these pairs.
	/// </summary>
	[System.Serializable]
	public static class RC_HOMESCREENLINE1_Lov
	{		
		public static readonly KeyValuePair<string,int?> ZONE_ALIAS = new KeyValuePair<string, int?>("ZONE_ALIAS", 1);
		public static readonly KeyValuePair<string,int?> CHANNEL_ALIAS = new KeyValuePair<string, int?>("CHANNEL_ALIAS", 2);
	}
}
