/*
 * Rebuilds the CP_INTRPTMSGDLY_RPTR list on unpack only, from the step index in the sibling
 * CP_INTRPTMSGDLY's CP value. Packing of that choice is done by CpIntrptmsgdlyConverter.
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
    /// Converter for CP_INTRPTMSGDLY_RPTR
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_INTRPTMSGDLY_RPTR", ProductFamily.SLTR_SPECIAL, "")]
    public class CpIntrptmsgdlyRptrConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public override void UnPack(IField dlField)
        {
            IListField curField = dlField.Cast<IListField>();
            IIntegerField intervalTimeForMsgIfField = dlField.GetSiblingNotNull<IIntegerField>("CP_INTRPTMSGDLY");
            // Index 2 is the special value Pack emits for the choice with CP value 150, so it maps
            // straight back to 150.
            if (Convert.ToInt32(intervalTimeForMsgIfField.CPValue, NumberFormatInfo.InvariantInfo) == 2)
            {
                curField.Value = curField.ValueChoiceMap.FindStringValueByCPValue(150);
            }
            else
            {
                // Otherwise the result of index * Step + Min is looked up as a CP value in this
                // list's choice map.
                curField.Value = curField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(intervalTimeForMsgIfField.CPValue, NumberFormatInfo.InvariantInfo) * intervalTimeForMsgIfField.Step + intervalTimeForMsgIfField.Min);
            }
        }
    }
}
