/*
 * Stores the CM200 fields CP_S1SCHGPSSLBRDKTOT and CP_S2SCHGPSSLBRDKTOT as multiples of 5, counted
 * from zero.
 */
using System;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Compile.Interface;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_S1SCHGPSSLBRDKTOT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM200)]
    [BLValueConverter("ConventionalPersonality", "CP_S2SCHGPSSLBRDKTOT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM200)]
    public class CP_S1SCHGPSSLBRDKTOT_Converter : AbstractBLValueConverter
    {

        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IIntegerField intField = this.ConvertTo<IIntegerField>(dlField);
            // A value of 30 packs to 5. Integer division drops remainders, so 32 also packs to 5,
            // and 0 packs to -1.
            intField.CPValue = (intField.Value / 5 - 1);
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField intField = this.ConvertTo<IIntegerField>(dlField);
            // A raw 5 gives (5 + 1) * 5 = 30.
            intField.Value = (Convert.ToInt32(intField.CPValue, NumberFormatInfo.InvariantInfo) + 1) * 5;
        }
    }
}
