/*
 * Converts CP_INTRPTMSGDLY between a GUI integer and a step index computed as (value - Min) /
 * Step. In channels that match CNVT_CAPMAX, Pack takes its value from the sibling repeater list
 * CP_INTRPTMSGDLY_RPTR instead. CpIntrptmsgdlyRptrConverter reads this field's CP value back to
 * rebuild that list.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CpIntrptmsgdlyConverter.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_INTRPTMSGDLY", ProductFamily.SLTR_SPECIAL, "")]
    public class CpIntrptmsgdlyConverter : CPIntegerConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            IIntegerField intervalTimeForMsgIfField = dlField.Cast<IIntegerField>();
            IListField intervalTimeForMsgRepeaterIfField = dlField.GetSiblingNotNull<IListField>("CP_INTRPTMSGDLY_RPTR");
            if (dlField.IsInChannel(ChannelTypes.CNVT_CAPMAX))
            {
                // The repeater choice whose CP value is 150 is packed directly as index 2, not
                // through the step formula. CpIntrptmsgdlyRptrConverter maps index 2 back to 150.
                if (intervalTimeForMsgRepeaterIfField.ValueChoiceMap.FindCPValueByStringValue(intervalTimeForMsgRepeaterIfField.Value) == 150)
                {
                    dlField.CPValue = 2;
                }
                else
                {
                    // Other repeater values use the integer field's own scaling. For example, with
                    // Min 0 and Step 25, a choice of 100 packs as 4. Integer division drops any
                    // remainder.
                    dlField.CPValue = (intervalTimeForMsgRepeaterIfField.ValueChoiceMap.FindCPValueByStringValue(intervalTimeForMsgRepeaterIfField.Value) - intervalTimeForMsgIfField.Min) / intervalTimeForMsgIfField.Step;
                }
            }
            else
            {
                intervalTimeForMsgIfField.CPValue = (intervalTimeForMsgIfField.Value - intervalTimeForMsgIfField.Min) / intervalTimeForMsgIfField.Step;
            }
        }

        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public override void UnPack(IField dlField)
        {
            IIntegerField intervalTimeForMsgIfField = dlField.Cast<IIntegerField>();
            // Inverse of the step formula: index 4 with Step 25 and Min 0 gives 4 * 25 + 0 = 100.
            intervalTimeForMsgIfField.Value = Convert.ToInt32(intervalTimeForMsgIfField.CPValue, NumberFormatInfo.InvariantInfo) * intervalTimeForMsgIfField.Step + intervalTimeForMsgIfField.Min;
        }

    }
}
