/*
 * Rebuilds the CP_OTARCKR_GUI reference on unpack from the number in the sibling CP_OTARCKR's CP
 * value. A value of 0 becomes NONE and 65535 becomes RANDOM. Any other number selects the OTAR key
 * record whose OPC_OTARTEKCKR CP value matches.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_OTARCKR_GUI
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_OTARCKR_GUI", ProductFamily.CLx_Software, "09.02.00")]
    [BLValueConverter("ConventionalPersonality", "CP_OTARCKR_GUI", ProductFamily.UHF1_Micro_Portable & ~ProductFamily.CLx_Software, "")]
    public class CpOtarckrGuiConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public sealed override void UnPack(IField dlField)
        {
            // This reads the same number that CpOtarckrConverter packs into the sibling.
            int curValue = Convert.ToInt32(dlField.GetSiblingNotNull<IIntegerField>("CP_OTARCKR").CPValue, NumberFormatInfo.InvariantInfo);

            if (curValue == 0)
            {
                dlField.Cast<IRefField>().Value = CP_OTARCKR_GUI_Lov.NONE.Key;
            }
            else if (curValue == 65535)
            {
                dlField.Cast<IRefField>().Value = CP_OTARCKR_GUI_Lov.RANDOM.Key;
            }
            else
            {
                //Find associated OTAR key record
                var enhkeksrecordset = (dlField.GetRecSetOfTopLevel("Security")[0].GetChild("OTARKeys") as IRecSet);
                // Only the OTARKeys set under the first Security record is searched. If that set
                // is missing, or no record matches, this method leaves the field unchanged.
                if (enhkeksrecordset != null)
                {
                    // The loop does not stop at a match, so if several records carry the same
                    // number, the last one is kept.
                    foreach (IRecord otark in enhkeksrecordset)
                    {
                        if (Convert.ToInt32(otark.GetFieldNotNull<IIntegerField>("OPC_OTARTEKCKR").CPValue, NumberFormatInfo.InvariantInfo) == curValue)
                        {
                            dlField.Cast<IRefField>().Value = otark.UUID;
                        }
                    }
                }
            }
        }
    }
}
