/*
 * Converts the four duplex-split decimal fields of the channel plan list to and from integer
 * codeplug values. Pack scales the value by one million, checks that it lies on the field's step
 * and on a 2500 grid, then stores value / 2500 offset by 20000. UnPack subtracts 20000 and divides
 * by 400, which inverts Pack because 2500 / 1,000,000 = 1 / 400.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Diagnostics;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3ChannelPlanList
{
    /// <summary>
    /// Converter for DMR3SYS_FDUPLEXSPLIT_ Tool List Item.
    /// MGNIS-2305
    /// FlexWan CPS : Channel plan and source list not supported as CustomVirtualRadio
    /// Mantis 15856
    /// 0x0044
    /// </summary>
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_1", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_2", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_3", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_4", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class FDuplexSplitConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // Stays 0 when the field is not an IDecimalField, so such a field is packed as 0.
            var result = 0;
            var dfield = dlField as IDecimalField;
            if (null != dfield)
            {
                var value = dfield.Value;
                var formatValue = (decimal) 1e6;

                var realValue = value*formatValue;
                var realStep = Convert.ToDecimal(Convert.ToDecimal(dfield.Step)*formatValue);
                // Both checks run on the scaled value so decimal fractions compare exactly; a
                // value off the step or off the 2500 grid throws ArgumentException rather than
                // being rounded.
                if ((realValue%realStep) == 0m)
                {
                    const decimal barkerForPack = 20000;
                    if ((realValue%2500) == 0m)
                    {
                        // Example: value 0.0125 scales to 12500, 12500 / 2500 = 5, and adding
                        // 20000 gives 20005.
                        value = (realValue/2500) + barkerForPack;
                    }                    
                    else
                    {
                        throw new ArgumentException("TornevanResources.UI_Value_Not_On_Step");
                    }
                }
                else
                {
                    throw new ArgumentException("cpResources.UI_Value_Not_On_Step");
                }

                result = (int)value;
            }

            dlField.CPValue = result;
        }

        public override void UnPack(IField dlField)
        {
            double result = 0;
            const double barkerForUnpack = 20000;

            var dfield = dlField as IDecimalField;
            if (null != dfield)
            {
                if (null != dfield.CPValue)
                {
                    // Example: CPValue 20005 gives (20005 - 20000) / 400 = 0.0125, the value Pack
                    // started from.
                    result = (Convert.ToDouble(dfield.CPValue, NumberFormatInfo.InvariantInfo) - barkerForUnpack) / 400;
                }
                else
                {
                    // A null CPValue is only traced, and the field still receives 0.
                    Trace.WriteLine("incorrect unpacking : " + dlField.FullName);
                }

                dfield.Value = Convert.ToDecimal(result);
            }
        }
    }
}
