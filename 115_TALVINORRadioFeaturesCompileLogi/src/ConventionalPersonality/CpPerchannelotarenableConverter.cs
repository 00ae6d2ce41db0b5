/*
 * Packs CP_PERCHANNELOTARENABLE from ListFieldEquals on the sibling CP_OTARMODE, tested against
 * the AHOY_DISABLED and STANDARD keys. UnPack leaves the field untouched; CpOtarmodeConverter
 * reads this flag's CP value to rebuild the mode.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_PERCHANNELOTARENABLE
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_PERCHANNELOTARENABLE", ProductFamily.UHF1_Micro_Portable, "")]
    public class CpPerchannelotarenableConverter : CPBoolConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            IBoolField curField = dlField.Cast<IBoolField>();
            base.Pack(curField, dlField.ListFieldEquals("CP_OTARMODE", CP_OTARMODE_Lov.AHOY_DISABLED.Key, CP_OTARMODE_Lov.STANDARD.Key));
        }
        public sealed override void UnPack(IField dlField)
        {
            // Keep original value. Don't need to de-compile it
        }
    }
    
}
