/*
 * Encodes LIP_DISTANCE with two step sizes. GUI distances up to 10000 are stored in steps of 100
 * as CP values 0 to 100. Larger distances are stored in steps of 500 and shifted by 80. Unpack
 * reverses this by choosing the branch from the CP value.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "LIP_DISTANCE", ProductFamily.APEX, "")]
    public class LipDistanceConverter : CPIntegerConverter
    {
        /// <summary>
        /// This is the GUI boundary between the fine and coarse ranges. At exactly 10000 both
        /// formulas give CP 100, so the two ranges meet without a gap.
        /// </summary>
        private const int MaxShortDistanceGui = 10000;
        private const int MaxShortDistanceCp = 100;
        private const int StepShortDistance = 100;
        private const int StepLongDistance = 500;
        /// <summary>
        /// The offset puts coarse values just above the fine ones. For example, 10500 / 500 + 80
        /// gives 101.
        /// </summary>
        private const int OffsetLongDistance = 80;

        public override void Pack(IField dlField)
        {
            IIntegerField lIntegerField = dlField.Cast<IIntegerField>();
            int guiValue = lIntegerField.Value;
            if (guiValue <= MaxShortDistanceGui)
            {
                // Integer division truncates. For example, 250 packs to 2, which unpacks to 200.
                lIntegerField.CPValue = guiValue / StepShortDistance;
            }
            else
            {
                // For example, 12000 becomes 24 + 80 = 104, and 10400 truncates to 20 + 80 = 100,
                // which unpacks as 10000.
                lIntegerField.CPValue = (guiValue / StepLongDistance) + OffsetLongDistance;
            }
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField lIntegerField = dlField.Cast<IIntegerField>();
            int cpValue = Convert.ToInt32(lIntegerField.CPValue, NumberFormatInfo.InvariantInfo);
            // CP values of 100 and below are read as fine steps. Only values above 100 use the
            // coarse formula, so 104 unpacks to (104 - 80) * 500 = 12000.
            if (cpValue <= MaxShortDistanceCp)
            {
                lIntegerField.Value = cpValue * StepShortDistance;
            }
            else
            {
                lIntegerField.Value = (cpValue - OffsetLongDistance) * StepLongDistance;
            }
        }
    }
}
