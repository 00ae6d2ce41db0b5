/*
 * Packs CP_OTARCKR from its sibling CP_OTARCKR_GUI reference. A prepended choice becomes 0, or
 * 65535 for RANDOM, and a selected key record supplies its OPC_OTARTEKCKR number. UnPack does
 * nothing here; CpOtarckrGuiConverter rebuilds the GUI field from this CP value.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_OTARCKR
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_OTARCKR", ProductFamily.CLx_Software, "09.02.00")]
    [BLValueConverter("ConventionalPersonality", "CP_OTARCKR", ProductFamily.UHF1_Micro_Portable & ~ProductFamily.CLx_Software, "")]
    public class CpOtarckrConverter : CPListConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            IRefField cpOtarCkrGuiRefIfField = dlField.GetSiblingNotNull<IRefField>("CP_OTARCKR_GUI");
            // When IsValuePrepend is set, the value is compared as text. SelRecord is read only in
            // the else branch.
            if (cpOtarCkrGuiRefIfField.IsValuePrepend)
            {
                // Any prepended value other than RANDOM packs as 0, which CpOtarckrGuiConverter
                // reads back as NONE.
                if (cpOtarCkrGuiRefIfField.Value != "RANDOM")
                {
                    dlField.Cast<IIntegerField>().CPValue = 0;
                }
                else
                {
                    dlField.Cast<IIntegerField>().CPValue = 65535;
                }
            }
            else
            {
                IIntegerField otarTekcRgiIfField = cpOtarCkrGuiRefIfField.SelRecord.GetFieldNotNull<IIntegerField>("OPC_OTARTEKCKR");
                // The key record's GUI Value is packed, while the reverse lookup compares against
                // that field's CP value.
                dlField.Cast<IIntegerField>().CPValue = otarTekcRgiIfField.Value;
            }
        }

        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public sealed override void UnPack(IField dlField)
        {
            // Keep original value. Don't need to de-compile it
        }
    }
}
