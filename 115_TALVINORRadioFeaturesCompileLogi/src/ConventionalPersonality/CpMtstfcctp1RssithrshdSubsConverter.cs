/*
 * Holds the GUI-side value paired with CP_MTSTFCCTP1RSSITHRSHD for subscriber products. Pack
 * writes this field's value plus 130 into its own CP value. UnPack recovers the GUI value from the
 * sibling CP_MTSTFCCTP1RSSITHRSHD's CP value rather than from its own.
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
    /// Converter for CP_MTSTFCCTP1RSSITHRSHD_SUBS
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_MTSTFCCTP1RSSITHRSHD_SUBS", ProductFamily.ASTRO25_SUBSCRIBER, "")]
    public class CpMtstfcctp1RssithrshdSubsConverter : AbstractBLValueConverter
    {
        public CpMtstfcctp1RssithrshdSubsConverter()
        {
            // UnPack takes its input from the sibling's CP value, not from this field's, and this
            // flag is cleared to match.
            this.checkCPValueForUnpack = false;
        }

        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            IIntegerField curField = dlField.Cast<IIntegerField>();
            curField.CPValue = curField.Value + 130;
        }


        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public override void UnPack(IField dlField)
        {
            IIntegerField curField = dlField.Cast<IIntegerField>();
            IIntegerField mtstfcctp1rssithrshdField = dlField.GetSiblingNotNull<IIntegerField>("CP_MTSTFCCTP1RSSITHRSHD");
            // Example: a sibling CP value of 40 gives 40 - 130 = -90.
            curField.Value = Convert.ToInt32(mtstfcctp1rssithrshdField.CPValue, NumberFormatInfo.InvariantInfo) - 130;
        }
    }
}
