/*
 * Converts CP_RXDPLCD and CP_TXTDPLCD between a string of octal digits and its packed integer, for
 * ProductFamily.APX_4000Q and ION. One class serves both fields through its two registrations.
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
    /// CP_RXTXTDPLCD converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_RXDPLCD.ElementName, ProductFamily.APX_4000Q | ProductFamily.ION)]
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_TXTDPLCD.ElementName, ProductFamily.APX_4000Q | ProductFamily.ION)]
    internal class CpRxtxtdplcdConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="dlField">dlField</param>
        public override void Pack(IField dlField)
        {
            IStrField to = dlField.Cast<IStrField>();
            // The string is parsed in base 8, so "023" packs to 2*8+3 = 19. A digit 8 or 9 makes
            // Convert throw a FormatException.
            to.CPValue = Convert.ToInt32(to.Value, 8);
        }

        /// <summary>
        /// UnPack method
        /// </summary>
        /// <param name="dlField">dlField</param>
        public override void UnPack(IField dlField)
        {
            IStrField to = dlField.Cast<IStrField>();
            // Reverses Pack: 19 becomes "23" and is then left-padded with zeros to MaxLength,
            // giving "023" for a length of 3. A negative CPValue makes ToUInt32 fail.
            to.Value = Convert.ToString(Convert.ToUInt32(to.CPValue, NumberFormatInfo.InvariantInfo), 8).PadLeft(to.MaxLength, '0');
        }
    }
}
