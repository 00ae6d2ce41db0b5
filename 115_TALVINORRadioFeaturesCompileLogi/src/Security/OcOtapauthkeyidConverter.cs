/*
 * Packs OC_OTAPAUTHKEYID by copying the integer GUI value of its sibling OC_OTAPAUTHKEYID_CPS into
 * this field's CP value, so the field's own GUI value is ignored. OcOtapauthkeyidCpsConverter does
 * the reverse copy on unpack.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("OTAPAuthenticationKey",
                      "OC_OTAPAUTHKEYID",
                      (ProductFamily)8324,
                      "",
                      EnabledInRM = false)]
    public class OcOtapauthkeyidConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField cpsField = dlField.GetSiblingNotNull<IIntegerField>("OC_OTAPAUTHKEYID_CPS");
            IIntegerField intField = dlField.Cast<IIntegerField>();
            intField.CPValue = cpsField.Value;
        }
    }
}
