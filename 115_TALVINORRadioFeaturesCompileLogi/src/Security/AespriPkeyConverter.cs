/*
 * Converts the AESPRI_PKEY string field between its GUI form and its CP form through the
 * CPStringConverter base. On pack, a GUI value of "∅" is replaced with a fixed all-F hex string
 * before the base packs it, and any other value is packed unchanged. On unpack, leading zeros are
 * stripped from the base result, and any text that remains is shown as "∅".
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("AESKeys",
                      "AESPRI_PKEY",
                      (ProductFamily)8324,
                      "")]
    public class AespriPkeyConverter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField strField = dlField.Cast<IStrField>();
            if (strField.Value.Equals("∅"))
            {
                base.Pack(strField, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
            }
            else
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
            IStrField strField = dlField.Cast<IStrField>();
            // An all-zero or empty CP key trims to an empty string and stays empty, so only a
            // non-zero key is shown as "∅".
            strField.Value = strField.Value.TrimStart('0');
            if (!string.IsNullOrEmpty(strField.Value))
            {
                strField.Value = "∅";
            }
        }
    }
}
