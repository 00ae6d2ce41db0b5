/*
 * Packs this integer as a 4-bit sign-and-magnitude value: bit 3 marks a negative number and the
 * low three bits hold its size. Unpack reverses this.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_SQCHCONT", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2 | global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA | global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBO2plus, "")]
    public class CP_SQCHCONT_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            Int32 value = base.ConvertTo<IIntegerField>(dlField).Value;
            if (value < 0)
            {
                // For example, -3 packs as 0x8 | 3 = 11. Sizes above 7 keep only their low three
                // bits, so -9 packs as 0x8 | 1 = 9.
                dlField.CPValue = 0x8 | (-value & 0x07);
            } 
            else
            {
                dlField.CPValue = value;
            }
        }
        
        public override void UnPack(IField dlField)
        {
            IIntegerField integerField = base.ConvertTo<IIntegerField>(dlField);
            Int32 value = Convert.ToInt32(integerField.CPValue, NumberFormatInfo.InvariantInfo);
            if (value > 0x07)
            {
                // For example, 11 unpacks to -(11 & 7) = -3 and 8 unpacks to 0, so values from -7
                // to 7 round-trip unchanged.
                integerField.Value = -(value & 0x07);
            } else
            {
                integerField.Value = value;
            }
        }
    }
}
