/*
 * Unpacks BR_DCTXPWER12V by copying the decimal value of its sibling BR_DCTXPWER1, which
 * Band1DCTXPower_W_Bahama1dot1_Converter decodes.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("GeneralSettings", "BR_DCTXPWER12V", ProductFamily.Andros, "03.00.00")]
    public class DCTXPower12V_W_Converter : UnpackOnlyConverter
    {
        public DCTXPower12V_W_Converter()
        {
            // Clears the inherited checkCPValueForUnpack flag. UnPack below never reads this
            // field's own CPValue.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            (dlField as IDecimalField).Value = (((INode)dlField).GetSibling("BR_DCTXPWER1") as IDecimalField).Value;
        }
    }
}
