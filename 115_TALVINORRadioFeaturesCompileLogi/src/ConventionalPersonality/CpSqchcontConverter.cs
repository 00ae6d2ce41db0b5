/*
 * Converts CP_SQCHCONT for ALL_DEVICES between a signed level and a 4-bit sign-and-magnitude code.
 * Bit 3 marks a negative level, and bits 0 to 2 hold its magnitude.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using System;
    using System.Globalization;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// 2017878-30359647-CP_SQCHCONT
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SQCHCONT.ElementName, ProductFamily.ALL_DEVICES)]
    public class CpSqchcontConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            int libIoperLevel = dlField.Cast<IIntegerField>().Value;
            if (libIoperLevel < 0)
            {
                // Example: -3 packs to 0x8 | 3 = 11. Only the low three bits of the magnitude are
                // kept.
                dlField.CPValue = 0x8 | (-libIoperLevel & 0x7);
            }
            else
            {
                // Zero and positive levels are stored unchanged.
                dlField.CPValue = libIoperLevel;
            }
        }

        /// <summary>
        /// UnPack
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            IIntegerField to = dlField.Cast<IIntegerField>();
            int packedValue = Convert.ToInt32(to.CPValue, NumberFormatInfo.InvariantInfo);
            // Any code above 7 has bit 3 set, so 11 unpacks to -(11 & 7) = -3. Levels from -7 to 7
            // come back unchanged after a round trip.
            if (packedValue > 7)
            {
                to.Value = -(packedValue & 0x7);
            }
            else
            {
                to.Value = packedValue;
            }
        }
    }
}
