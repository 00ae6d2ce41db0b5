/*
 * Unpacks the CP_MYCALLADCRTR list for Capacity_Plus, treating a stored CP value of 0 specially.
 * Packing, and every other value, use the plain CPListConverter mapping.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_MYCALLADCRTR
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_MYCALLADCRTR", ProductFamily.Capacity_Plus, "")]
    public class CpMycalladcrtrConverter : CPListConverter
    {
        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public override void UnPack(IField dlField)
        {
            IListField curField = dlField.Cast<IListField>();
            // CP value 0 bypasses the choice map. It becomes POLITE in a channel IsInCapmaxChannel
            // accepts and ALWAYS elsewhere, so the same stored 0 reads back differently by channel
            // kind.
            if (Convert.ToInt32(curField.CPValue, NumberFormatInfo.InvariantInfo) == 0)
            {
                if (dlField.IsInCapmaxChannel())
                {
                    curField.Value = CP_MYCALLADCRTR_Lov.POLITE.Key;
                }
                else
                {
                    curField.Value = CP_MYCALLADCRTR_Lov.ALWAYS.Key;
                }
            }
            else
            {
                base.UnPack(dlField);
            }
        }
    }
    
}
