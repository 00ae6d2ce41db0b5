/*
 * Packs the CP_OPBEN flag from the user's setting only when GetOptionBoardCapable reports true.
 * Otherwise the field's Default is packed, so a user change has no effect there. Unpacking stays
 * with CPBoolConverter.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_OPBEN
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_OPBEN", ProductFamily.ASTRO25_SUBSCRIBER | ProductFamily.SLTR_SPECIAL, "")]
    public class CpOpbenConverter : CPBoolConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            IBoolField curField = dlField.Cast<IBoolField>();

            if (!dlField.GetOptionBoardCapable())
            {
                // The user's current value is ignored on this path.
                base.Pack(curField, curField.Default);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
