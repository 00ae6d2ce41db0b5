using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
	/// <summary>
	/// Converter class that resets fields to their default value.
	/// </summary>
    [BLValueConverter("GeneralSettings", "RD_LASTSELPERSIT", ProductFamily.All, "")]
    [BLValueConverter("GeneralSettings", "RD_LASTSCAN", ProductFamily.R2SKMA, "")]
    [BLValueConverter("GeneralSettings", "RD_STKYMONITOR", ProductFamily.R2SKMA, "")]
    [BLValueConverter("GeneralSettings", "RD_KEYPADLOCK", ProductFamily.R2SKMA, "")]
    [BLValueConverter("ConventionalPersonality", "CP_VOICELMT", ProductFamily.R2SKMA, "")]
    [BLValueConverter("ConventionalPersonality", "CP_DATALMT", ProductFamily.R2SKMA, "")]
    [BLValueConverter("GeneralSettings", "RI_NUMRADIORST", ProductFamily.All, "")]
    [BLValueConverter("GeneralSettings", "RC_RDINHIBITSTATE", ProductFamily.RXD, "")]
    [BLValueConverter("GeneralSettings", "RC_CPVERIFYFLAG", ProductFamily.All, "")]
    [BLValueConverter("GeneralSettings", "RC_SELCALLENTRYITEMTYPE", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("GeneralSettings", "RC_SELCALLENTRYITEMID", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("GeneralSettings", "RC_SELSTATUSITEMTYPE", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("GeneralSettings", "RC_SELSTATUSITEMID", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("GeneralSettings", "RC_GLOBALTELEGRAMITEMTYPE", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("GeneralSettings", "RC_GLOBALTELEGRAMITEMID", ProductFamily.R2_2_2_1, "")]
	[BLValueConverter("GeneralSettings", "PSWD_RADIOLCSTT", ProductFamily.R2SKMA, "")]
    [BLValueConverter("GeneralSettings", "BR_RPTLCKSTTFLG", ProductFamily.R2K, "")]
    [BLValueConverter("ConventionalPersonality", "CP_AESSTATUS", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("Sites", "BR_MNOS", ProductFamily.R1, "12.02.00-14.00.00")]
    [BLValueConverter("Network", "RMPG_USERNAME", ProductFamily.R2K, "")]
    [BLValueConverter("ConventionalPersonality", "CP_OTARSTATUS", ProductFamily.R2_5, "")]
    [BLValueConverter("ConventionalPersonality", "VAC_TEXTTOSPEECHSPEEDRATECHANGE", ProductFamily.R2_5, "")]
    [BLValueConverter("Network", "WAVECFGBLK_WAVESERVERTYPE", ProductFamily.R2_5, "")]
	public class ResetSetConvert : ResetToDefalutConverter
	{

	}
}
