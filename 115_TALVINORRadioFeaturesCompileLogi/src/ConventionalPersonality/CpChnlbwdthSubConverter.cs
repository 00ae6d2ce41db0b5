/*
 * Unpacks CP_CHNLBWDTH for the subscriber product families, mapping the STR_12PT5KHZ and STR_25KHZ
 * codes straight to their own keys with no model check, unlike the repeater converter registered
 * for the same field.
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
    /// Read/Write BL value converter for CP_CHNLBWDTH (subscriber).
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_CHNLBWDTH", (ProductFamily)8326, "")]
    public class CpChnlbwdthSubConverter : CPListConverter
    {
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IListField>();
            // Only these two codes are mapped here, each compared as an Int32 parsed with
            // invariant culture.
            if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Value)
            {
                field.Value = CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key;
            }
            else if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_25KHZ.Value)
            {
                field.Value = CP_CHNLBWDTH_Lov.STR_25KHZ.Key;
            }
            else
            {
                // Every other code falls back to the base list converter's UnPack.
                base.UnPack(dlField);
            }
        }
    }
}
