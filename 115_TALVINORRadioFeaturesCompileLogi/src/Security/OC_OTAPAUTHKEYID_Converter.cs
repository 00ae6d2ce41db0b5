/*
 * Keeps OC_OTAPAUTHKEYID and its sibling OC_OTAPAUTHKEYID_CPS in step, for BPLUS. On pack, the CPS
 * field's Value becomes the other field's CPValue. On unpack, the other field's CPValue is
 * converted back into an integer Value on the CPS field. Both directions throw if either field is
 * missing or is not an IIntegerField.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

using System;
using System.Globalization;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("OTAPAuthenticationKey", "OC_OTAPAUTHKEYID", productFamily: ProductFamily.BPLUS, Version = "", EnabledInRM = false)]
    public class OC_OTAPAUTHKEYID_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField CpsField = dlField.GetSibling("OC_OTAPAUTHKEYID_CPS") as IIntegerField;            
            IIntegerField DlField = dlField as IIntegerField;
            if (DlField != null && CpsField != null)
            {
                DlField.CPValue = CpsField.Value;
            }
            else
            {
                // The message names only the field passed in, not its sibling.
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }

    }
    [BLValueConverter("OTAPAuthenticationKey", "OC_OTAPAUTHKEYID_CPS", productFamily: ProductFamily.BPLUS, Version = "")]
    public class OC_OTAPAUTHKEYID_CPS_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField DlField = dlField.GetSibling("OC_OTAPAUTHKEYID") as IIntegerField;
            IIntegerField CpsField = dlField as IIntegerField;
            if (DlField != null && CpsField != null)
            {
                // Convert.ToInt32 with the invariant culture accepts any convertible CPValue. A
                // null CPValue gives 0, and a value outside the Int32 range throws
                // OverflowException.
                CpsField.Value = Convert.ToInt32(DlField.CPValue, CultureInfo.InvariantCulture);
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
    }
}
