/*
 * Keeps the trunking-system key field and TRKSATLELL_TSN in step. When packing, TSN's stored
 * string is taken from the key's value. When unpacking, the key is filled from TSN's BL value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.CommonTypeIITrunkingSystem
{
	/// <summary>
	/// Set xMLValue
	/// </summary>
	[BLValueConverter("CommonTypeIITrunkingSystem", "TrkSysGeneralKeyofTrunkingSystem_A12658",
		ProductFamily.STR6R)]
	public class TrkSysGeneralKeyofTrunkingSystem_A12658_Converter : UnpackOnlyConverter
	{
		public override void UnPack(IField dlField)
		{
			var tgtField = dlField as IStrField;
			var TRKSATLELL_TSN = dlField.GetSibling("TRKSATLELL_TSN") as IStrField;
			// The as-string cast yields null if TSN's BL value is not a string.
			tgtField.Value = this.GetBLValueOfOtherField(TRKSATLELL_TSN) as string;
		}
	}
	[BLValueConverter("CommonTypeIITrunkingSystem", "TRKSATLELL_TSN",
		ProductFamily.STR6R)]
	public class TRKSATLELL_TSN_Converter : CPStringConverter
	{
		public override void Pack(IField dlField)
		{
			var tgtField = dlField as IStrField;
			var key = dlField.GetSibling("TrkSysGeneralKeyofTrunkingSystem_A12658") as IStrField;

			base.Pack(tgtField, key.Value);
		}
	}

}
