/*
 * Unpacks the CP_PERSTYPE list for Capacity_Plus, checking conditions in order. A true CP value on
 * the sibling CP_SELECT5CHAN forces SELECT5, whatever this field holds. Otherwise a CP value equal
 * to ANLGCONV's value gives ANLGCONV, and anything else goes through the choice map. Packing stays
 * with CPListConverter.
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
    /// Converter for CP_PERSTYPE
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_PERSTYPE", ProductFamily.Capacity_Plus, "")]
    public class CpPerstypeConverter : CPListConverter
    {
        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public override void UnPack(IField dlField)
        {
            IListField curField = dlField.Cast<IListField>();
            if (System.Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("CP_SELECT5CHAN").CPValue, NumberFormatInfo.InvariantInfo))
            {
                curField.Value = CP_PERSTYPE_Lov.SELECT5.Key;
            }
            else if (Convert.ToInt32(curField.CPValue, NumberFormatInfo.InvariantInfo) == CP_PERSTYPE_Lov.ANLGCONV.Value)
            {
                // ANLGCONV is set by its key directly, not through the choice-map lookup used in
                // the last branch.
                curField.Value = CP_PERSTYPE_Lov.ANLGCONV.Key;
            }
            else
            {
                curField.Value = curField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(curField.CPValue, NumberFormatInfo.InvariantInfo));
            }
        }
    }
    
}
