/*
 * Maps the display value "∅" for AESPRI_PKEY to and from an all-F string, for BPLUS only.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

using System;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
	[BLValueConverter("AESKeys", "AESPRI_PKEY", productFamily: ProductFamily.BPLUS, Version = "")]
	public class AESPRI_PKEY_Converter : CPStringConverter
	{
		public override void Pack(IField dlField)
		{
			IStrField dlField_converted = ConvertTo<IStrField>(dlField);

			// Only an exact "∅" triggers the substitute; any other value goes to the base Pack
			// unchanged.
			if (dlField_converted.Value.Equals("∅"))
				base.Pack(dlField_converted, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
			else
				base.Pack(dlField);
		}

		public override void UnPack(IField dlField)
		{
			base.UnPack(dlField);
			IStrField dlField_converted = ConvertTo<IStrField>(dlField);

            // Leading zeros are removed before the comparison, so "00AB" becomes "AB". The check
            // below then matches only that exact upper-case all-F text and turns it back into "∅".
            dlField_converted.Value = dlField_converted.Value.TrimStart('0');

            if (dlField_converted.Value.Equals("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF"))
                dlField_converted.Value = "∅";
        }
	}
}
