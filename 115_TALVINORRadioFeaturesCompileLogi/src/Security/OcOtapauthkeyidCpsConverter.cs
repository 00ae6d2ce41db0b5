/*
 * Fills OC_OTAPAUTHKEYID_CPS on unpack only, converting the CP value of the sibling
 * OC_OTAPAUTHKEYID to an int with invariant formatting.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("OTAPAuthenticationKey",
                      "OC_OTAPAUTHKEYID_CPS",
                      (ProductFamily)8324,
                      "")]
    public class OcOtapauthkeyidCpsConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField otapField = dlField.GetSiblingNotNull<IIntegerField>("OC_OTAPAUTHKEYID");
            IIntegerField cpsField = dlField.Cast<IIntegerField>();
            // Convert.ToInt32 returns 0 for a null CP value and throws if the value lies outside
            // the int range.
            cpsField.Value = Convert.ToInt32(otapField.CPValue, NumberFormatInfo.InvariantInfo);
        }
    }
}
