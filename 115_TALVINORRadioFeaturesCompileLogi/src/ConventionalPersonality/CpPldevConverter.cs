/*
 * Maps CP_PLDEV between a GUI value in steps of 50 from 400 and a 1-based CP index.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_PLDEV
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_PLDEV", ProductFamily.ASTRO25_SUBSCRIBER | ProductFamily.SLTR_SPECIAL, "")]
    public class CpPldevConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            IIntegerField curField = dlField.Cast<IIntegerField>();
            // Example: 500 packs as (500 - 400) / 50 + 1 = 3. Integer division drops remainders,
            // so 520 also packs as 3.
            curField.CPValue = (curField.Value - 400) / 50 + 1;
        }


        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public override void UnPack(IField dlField)
        {
            IIntegerField curField = dlField.Cast<IIntegerField>();
            // Inverse: CP 3 unpacks to 400 + 2 * 50 = 500, and CP 1 unpacks to 400.
            curField.Value = 400 + (Convert.ToInt32(curField.CPValue, NumberFormatInfo.InvariantInfo) - 1) * 50;
        }
    }
}
