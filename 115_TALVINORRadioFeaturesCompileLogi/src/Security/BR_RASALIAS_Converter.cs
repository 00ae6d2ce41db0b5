/*
 * Packs BR_RASALIAS for BPLUS by copying the Value of the sibling RASDATA_RASALIAS.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
	[BLValueConverter("RASKeys", "BR_RASALIAS", productFamily: ProductFamily.BPLUS, Version = "")]
	public class BR_RASALIAS_Converter : PackOnlyConverter
	{
		public override void Pack(IField dlField)
		{
            // If the sibling is missing or is not an IStrField, the cast yields null and reading
            // Value throws.
            dlField.CPValue = (dlField.GetSibling("RASDATA_RASALIAS") as IStrField).Value;
		}
	}
}
