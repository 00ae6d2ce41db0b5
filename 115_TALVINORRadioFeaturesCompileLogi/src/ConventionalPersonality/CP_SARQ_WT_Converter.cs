/*
 * Offsets CP_SARQ_WT by 300 and divides by the field's Step when packing, then multiplies back and
 * removes the offset when unpacking.
 */
using System;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Compile.Interface;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SARQ_WT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Site_DMR2Trunking)]
    public class CP_SARQ_WT_Converter : AbstractBLValueConverter
    {

        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IIntegerField intField = dlField as IIntegerField;
            // With Step 100, a value of 200 packs to 5 and unpacks to 5 * 100 - 300 = 200. The
            // division is integer, so a value of 250 also packs to 5.
            intField.CPValue = Convert.ToInt32((intField.Value + 300) / intField.Step);
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField intField = dlField as IIntegerField;
            intField.Value = Convert.ToInt32(intField.CPValue, NumberFormatInfo.InvariantInfo) * intField.Step - 300;
        }
    }
}
