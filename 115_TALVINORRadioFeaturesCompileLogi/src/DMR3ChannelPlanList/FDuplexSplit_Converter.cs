/*
 * Converts the four DMR3 full-duplex split fields between a GUI value in MHz and a packed count of
 * 2.5 kHz steps offset by 20000. Pack first checks that the value is a whole multiple of the
 * field's own Step, then that it falls on the 2500 Hz grid, and throws an ArgumentException if
 * either check fails. UnPack subtracts the same 20000 offset and divides by 400, the number of 2.5
 * kHz steps in 1 MHz.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3ChannelPlanList
{
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_1", ProductFamily.XPR_Family, "")]
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_2", ProductFamily.XPR_Family, "")]
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_3", ProductFamily.XPR_Family, "")]
    [BLValueConverter("DMR3ChannelPlanList", "DMR3SYS_FDUPLEXSPLIT_4", ProductFamily.XPR_Family, "")]
    public class FDuplexSplit_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // A field that is not an IDecimalField skips the conversion and packs 0.
            Int32 cpValue = 0;
            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                decimal guiValue = decimalField.Value;
                decimal guiToHzMultiplier = 1000000;
                decimal bias = 20000;
                decimal valueInHz = guiValue * guiToHzMultiplier;

                // Step is given in the same MHz unit as Value, so it is scaled to Hz before the
                // modulo test.
                decimal stepInHz = Convert.ToDecimal(Convert.ToDecimal(decimalField.Step) * guiToHzMultiplier);

                if (valueInHz % stepInHz == 0.0m)
                {
                    decimal duplexStep = 2500; //Hz
                    if ((valueInHz % duplexStep) == 0.0m)
                    {
                        // Example: 5 MHz is 5,000,000 Hz, which is 2000 steps of 2500 Hz; adding
                        // 20000 packs 22000. A split of -5 MHz packs as 18000, so the offset keeps
                        // negative splits positive.
                        guiValue = (valueInHz / duplexStep) + bias;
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

                // After both step checks the quotient is whole, so the cast loses nothing.
                cpValue = (Int32)guiValue;
            }

            dlField.CPValue = cpValue;
        }

        public override void UnPack(IField dlField)
        {
            double guiValue = 0;
            double unitInverter = 20000;

            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                if (decimalField.CPValue != null)
                {
                    // Example: 22000 minus 20000 is 2000 steps, and 2000 divided by 400 gives 5
                    // MHz, matching the Pack example.
                    guiValue = (Convert.ToDouble(decimalField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) - unitInverter) / 400;
                }
                else
                {
                    // A null CPValue is only traced, so guiValue stays 0 and the field's Value
                    // becomes 0.
                    System.Diagnostics.Trace.WriteLine("incorrect unpacking : " + dlField.FullName);
                }
            }
            decimalField.Value = Convert.ToDecimal(guiValue);
        }
    }
}
