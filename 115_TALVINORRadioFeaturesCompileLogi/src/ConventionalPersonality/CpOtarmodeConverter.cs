/*
 * Derives the CP_OTARMODE list on unpack from two sibling flags. CP_PERCHANNELOTARENABLE false
 * gives DISABLED. When it is true, CP_AHOYDISABLE false gives STANDARD and true gives
 * AHOY_DISABLED. The first flag is the one CpPerchannelotarenableConverter packs from this mode.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_OTARMODE
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_OTARMODE", ProductFamily.UHF1_Micro_Portable, "")]
    public class CpOtarmodeConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public sealed override void UnPack(IField dlField)
        {
            var listField = dlField.Cast<IListField>();

            // Both flags are read from their stored CP values, so the result follows the data that
            // was read in, not the siblings' GUI values.
            if (!Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("CP_PERCHANNELOTARENABLE").CPValue, NumberFormatInfo.InvariantInfo))
            {
                listField.Value = CP_OTARMODE_Lov.DISABLED.Key;
            }
            else
            {
                // CP_AHOYDISABLE is consulted only after per-channel OTAR has been found enabled.
                if (!Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("CP_AHOYDISABLE").CPValue, NumberFormatInfo.InvariantInfo))
                {
                    listField.Value = CP_OTARMODE_Lov.STANDARD.Key;
                }
                else
                {
                    listField.Value = CP_OTARMODE_Lov.AHOY_DISABLED.Key;
                }
            }
        }
    }
    
}
