/*
 * Converts a DC transmit power between a decimal value in watts and a logarithmic integer radio
 * value, where the radio value is 1280 times (log10 of watts plus 3). On pack, Andros radios take
 * the watts from the sibling BR_DCTXPWER12V, while other radios use this field's own value. On
 * unpack, the decoded watts always go back into this field. DCTXPower12V_W_Converter then copies
 * them into BR_DCTXPWER12V.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;
using System;
using TALVINOR.RadioFeatures.Utility;
using System.Globalization;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Converts the power value stored in CPS internally (in W) to the radio's logarithmic value and back.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_DCTXPWER1", ProductFamily.Andros, "03.00.00")]
    public class Band1DCTXPower_W_Bahama1dot1_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IDecimalField dlField1 = dlField as IDecimalField;
            // The first VirtualRadioModel record is only used to decide which field supplies the
            // watts.
            IRecord record = ((INodePath)dlField).GetRecSetOfTopLevel("VirtualRadioModel")[0];

            decimal value = 0M;

            if (DeviceRelatedUtil.IsAndros(record))
            {
                value = (((INode)dlField).GetSibling("BR_DCTXPWER12V") as IDecimalField).Value;
            }
            else
            {
                value = dlField1.Value;
            }

            // Worked example: 1 W gives log10(1)=0, plus 3 is 3, times 1280 is 3840, and 0.5 W
            // gives about 3454.68, which rounds to 3455.
            double temp = 1280 * (Math.Log10(Convert.ToDouble(value)) + 3);
            // A value of 0 W makes log10 return negative infinity, so the radio value is set to 0
            // instead of converting infinity.
            if (!double.IsNegativeInfinity(temp))
            {
                dlField1.CPValue = Convert.ToInt64(Math.Round(temp, 0, MidpointRounding.AwayFromZero));                
            }
            else
            {
                dlField1.CPValue = 0;
            }            
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField cpsField = dlField as IDecimalField;

            // Inverse of Pack: 3840/1280 - 3 = 0 and 10^0 = 1 W. A radio value of 0 gives 10^-3 =
            // 0.001, which rounds to 0.0 W, so a packed zero comes back as zero.
            decimal cpValue = Convert.ToDecimal(Math.Pow(10d, Convert.ToUInt64(cpsField.CPValue, NumberFormatInfo.InvariantInfo) / 1280d - 3));
            cpsField.Value =  Math.Round(cpValue, 1, MidpointRounding.AwayFromZero);
        }

    }

}
