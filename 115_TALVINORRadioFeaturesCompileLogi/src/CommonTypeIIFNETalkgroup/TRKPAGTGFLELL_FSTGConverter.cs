/*
 * Splits one talkgroup list setting into two stored one-bit integers and rebuilds it from them.
 * The list field has only an unpack step and the two integer fields have only pack steps. Each
 * integer is derived from the list choice when packing, and the list choice is looked up from both
 * integers when unpacking.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Common.RadioFeatures.Consts;
using System;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.CommonTypeIIFNETalkgroup
{
	/// <summary>
	/// Set xMLValue
	/// </summary>
	[BLValueConverter("CommonTypeIIFNETalkgroup", "TRKPAGTGFLELL_FSTGPSEN",
		ProductFamily.STR6R)]
	public class TRKPAGTGFLELL_FSTGPSEN_Converter : UnpackOnlyConverter
	{
		public override void UnPack(IField dlField)
		{
			var TRKPAGTGFLELL_FSTGEN_Value = (dlField.GetSibling("TRKPAGTGFLELL_FSTGEN") as IIntegerField).CPValue;
			var TRKPAGTGFLELL_FSTGSFPEN_Value = (dlField.GetSibling("TRKPAGTGFLELL_FSTGSFPEN") as IIntegerField).CPValue;

			// FSTGSFPEN is bit 1 and FSTGEN is bit 0. FSTGSFPEN 1 with FSTGEN 1 gives 3, FSTGSFPEN
			// 0 with FSTGEN 1 gives 1, and both 0 gives 0; that number is then looked up in the
			// list's choice map.
			var combinedValue = (Convert.ToInt32(TRKPAGTGFLELL_FSTGSFPEN_Value, System.Globalization.NumberFormatInfo.InvariantInfo) << 1)
								+ Convert.ToInt32(TRKPAGTGFLELL_FSTGEN_Value, System.Globalization.NumberFormatInfo.InvariantInfo);

			(dlField as IListField).Value = (dlField as IListField).ValueChoiceMap.FindStringValueByCPValue(combinedValue);
		}
	}
	[BLValueConverter("CommonTypeIIFNETalkgroup", "TRKPAGTGFLELL_FSTGEN",
		ProductFamily.STR6R)]
	public class TRKPAGTGFLELL_FSTGEN_Converter : PackOnlyConverter
	{
		public override void Pack(IField dlField)
		{
			var combine = dlField.GetSibling("TRKPAGTGFLELL_FSTGPSEN") as IListField;
			// Every choice other than STR_DISABLED sets the enable bit, PRIMARYSECONDARY included,
			// so PRIMARYSECONDARY ends up as combined value 3.
			if (combine.Value == CommonTRKPAGTGFLELL_FSTGPSEN_Lov.STR_DISABLED.Key)
			{
				(dlField as IIntegerField).CPValue = 0;
			}
			else
			{
				(dlField as IIntegerField).CPValue = 1;
			}
		}
	}

	[BLValueConverter("CommonTypeIIFNETalkgroup", "TRKPAGTGFLELL_FSTGSFPEN",
		ProductFamily.STR6R)]
	public class TRKPAGTGFLELL_FSTGSFPEN_Converter : PackOnlyConverter
	{
		public override void Pack(IField dlField)
		{
			var combine = dlField.GetSibling("TRKPAGTGFLELL_FSTGPSEN") as IListField;
			// Only PRIMARYSECONDARY sets this bit; disabled and every other choice leave it 0.
			if (combine.Value == CommonTRKPAGTGFLELL_FSTGPSEN_Lov.PRIMARYSECONDARY.Key)
			{
				(dlField as IIntegerField).CPValue = 1;
			}
			else
			{
				(dlField as IIntegerField).CPValue = 0;
			}
		}
	}
}
