/*
 * Compresses the CM200 value CP_PLDEV into steps of 50 above a base of 400, with step numbers
 * starting at 1.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using System.Globalization;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.CompileLogic.Const;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_PLDEV", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM200)]
    public class CP_PLDEV_Converter : AbstractBLValueConverter
    {

        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IIntegerField intField = this.ConvertTo<IIntegerField>(dlField);
            // Integer division truncates: 750 packs to 8, and 420 packs to 1, which unpacks as
            // 400.
            intField.CPValue = (intField.Value - 400) / 50 + 1;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField intField = this.ConvertTo<IIntegerField>(dlField);
            //Calculation:
            //(commercial codeplug value -1 ) * compressed step + base value = CPS value
            intField.Value = 400 + (Convert.ToInt32(intField.CPValue, NumberFormatInfo.InvariantInfo) - 1) * 50;
        }
    }
}
