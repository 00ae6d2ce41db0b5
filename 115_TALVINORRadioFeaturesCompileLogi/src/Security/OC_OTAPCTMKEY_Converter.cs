/*
 * Converts the OTAP key string with the base string converter, with one exception: ∅ is packed as
 * FFFFFFFFFF, and that value unpacks back to ∅ once leading zeros are dropped.
 */
using System;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("OTAPAuthenticationKey", "OC_OTAPCTMKEY", ProductFamily.HIGGINS, "")]
    public class OC_OTAPCTMKEY_Converter : CPStringConverter
    {
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);

            IStrField strField = ConvertTo<IStrField>(dlField);
            // Trimming also shortens ordinary keys; for example, 0A12 becomes A12.
            strField.Value = strField.Value.TrimStart('0');
            if (strField.Value.Equals("FFFFFFFFFF"))
            {
                strField.Value = "∅";
            }
        }

        public override void Pack(IField dlField)
        {
            IStrField strField = ConvertTo<IStrField>(dlField);
            // Only the exact ∅ string takes the fill path; every other value, empty included, goes
            // to the base Pack.
            if (strField.Value.Equals("∅"))
            {
                string fillValue = "FFFFFFFFFF";
                Pack(strField, fillValue);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
