/*
 * Converts OC_OTAPCTMKEY as a CP string through CPStringConverter without showing the stored key.
 * Unpack strips leading zeros from the base result and shows any remaining text as "∅", while an
 * all-zero or empty key stays empty. Pack turns "∅" into a fixed all-F string and sends any other
 * value to the base pack.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("OTAPAuthenticationKey",
                      "OC_OTAPCTMKEY",
                      (ProductFamily)8324,
                      "")]
    public class OcOtapctmkeyConverter : CPStringConverter
    {
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
            IStrField strField = dlField.Cast<IStrField>();
            strField.Value = strField.Value.TrimStart('0');
            if (!string.IsNullOrEmpty(strField.Value))
            {
                strField.Value = "∅";
            }
        }

        public override void Pack(IField dlField)
        {
            IStrField strField = dlField.Cast<IStrField>();
            if (strField.Value.Equals("∅"))
            {
                string value = "FFFFFFFFFF";
                base.Pack(strField, value);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
