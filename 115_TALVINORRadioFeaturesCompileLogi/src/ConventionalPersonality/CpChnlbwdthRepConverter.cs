/*
 * Unpacks the repeater channel bandwidth code into a list key. When the virtual radio model passes
 * both IsBanditOrParadiseRepeater and IsVHF, it picks STR_12PT5_15_KHZ or STR_25_30_KHZ; otherwise
 * it picks the plain keys. Any other code, and all of Pack, use the base list converter.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Read/Write BL value converter for CP_CHNLBWDTH (repeater).
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_CHNLBWDTH", ProductFamily.PCR | ProductFamily.PCR5_0, "")]
    public class CpChnlbwdthRepConverter : CPListConverter
    {
        /// <summary>
        /// True only when the virtual radio model set passes both IsBanditOrParadiseRepeater and
        /// IsVHF.
        /// </summary>
        private bool IsVHFBanditBahama(IField dlField)
        {
            var radioModelSet = dlField.GetVirtualRadioModelSet();
            return (radioModelSet.IsBanditOrParadiseRepeater() && radioModelSet.IsVHF());
        }
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IListField>();
            // Each of the two known codes maps to one of two keys depending on the model; e.g. the
            // STR_25KHZ code on a VHF repeater model becomes STR_25_30_KHZ.
            if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Value)
            {
                if (IsVHFBanditBahama(dlField))
                {
                    field.Value = CP_CHNLBWDTH_Lov.STR_12PT5_15_KHZ.Key;
                }
                else
                {
                    field.Value = CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key;
                }
            }
            else if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_25KHZ.Value)
            {
                if (IsVHFBanditBahama(dlField))
                {
                    field.Value = CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key;
                }
                else
                {
                    field.Value = CP_CHNLBWDTH_Lov.STR_25KHZ.Key;
                }
            }
            else
            {
                // Any other code keeps the inherited choice-map lookup.
                base.UnPack(dlField);
            }
        }
    }
}
