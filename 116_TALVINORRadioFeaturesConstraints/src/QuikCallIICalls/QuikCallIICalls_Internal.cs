/*
 * Keeps the QuikCall II call record's tone codes and tone frequencies consistent in both
 * directions, and decides when the B pair may be edited. Passive setters on a frequency field
 * derive the decimal value from the selected code. Setters on a code field map the frequency back
 * through GetToneCode and store the blank code when the lookup returns empty. Item validation
 * refuses the blank code whenever the current frequency resolves to a code. The A and B paths are
 * identical apart from field ids and error codes.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.QuikCallIICalls
{
    [ConstraintSettingClass("QuikCallIICalls", ConstraintLevel.Internal)]
    public static class QuikCallIICalls_Internal
    {
        [HostNode("PassiveValueSetter", CommonUtil.QU_CALLENTRYALIAS)]
        [ReferSet("PCRContacts")]

        public static void ContactName_ValueSetter(INode self)
        {
            // Alias filling is delegated entirely to the utility, which works with the PCRContacts
            // reference set declared above.
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        [HostNode("PassiveValueSetter", "QU_TONEATXFRE")]
        public static void ToneAFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField currentDecimalField = self as IDecimalField;
            IListField callFormatField = self.GetSibling(CommonUtil.QU_CODEA) as IListField;
            string callFormat = callFormatField.Value.ToString();
            // An empty value or the blank key leaves the frequency unchanged, so clearing the code
            // never overwrites an entered frequency.
            if (callFormat.Length > 0 && callFormat != QU_CODEA_Lov.ID_BLANK_VALUE.Key)
            {
                // The selected item's CP value is converted by FreqCodeConvert into the value
                // stored here; GetToneCode performs the reverse conversion with CodeFreqConvert.
                int cpValue = ConverterUtil.GetCPValueFromListField(callFormatField);
                currentDecimalField.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        [HostNode("PassiveValueSetter", "QU_TONEBTXFRE")]
        public static void ToneBFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField currentDecimalField = self as IDecimalField;
            IListField callFormatField = self.GetSibling(CommonUtil.QU_CODEB) as IListField;
            string callFormat = callFormatField.Value.ToString();
            if (callFormat.Length > 0 && callFormat != QU_CODEB_Lov.ID_BLANK_VALUE.Key)
            {
                int cpValue = ConverterUtil.GetCPValueFromListField(callFormatField);
                currentDecimalField.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        /// <summary>
        /// Converts the sibling frequency back to a CP value and looks up the item of the calling
        /// code field that carries it. Self must be the code field itself, since it is cast to
        /// IListField. Callers treat an empty result as having no code for that frequency.
        /// </summary>
        private static string GetToneCode(INode self, string toneFreqFieldId)
        {
            int cp_toneFreq = ConverterUtil.CodeFreqConvert((self.GetSibling(toneFreqFieldId) as IDecimalField).Value);

            IListField toneCodeField = self as IListField;

            return ConverterUtil.GetGUIValueFromListField(toneCodeField, cp_toneFreq);
        }

        [HostNode("PassiveValueSetter", CommonUtil.QU_CODEA)]
        public static void Code_ValueSetter(INode self)
        {
            string toneCode = GetToneCode(self, CommonUtil.QU_TONEATXFRE);

            // An empty lookup stores the blank item rather than leaving a previous code in place.
            if (toneCode == string.Empty)
            {
                (self as IListField).Value = QU_CODEA_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                (self as IListField).Value = toneCode;
            }
        }

        [HostNode("Valid_ItemValue", CommonUtil.QU_CODEA)]
        public static bool Code_ValidItem(INode self, string itemValue)
        {
            // The blank code is refused only when the frequency resolves to a code. Any other item
            // passes, and when no code resolves, every item passes, including blank.
            if (GetToneCode(self, CommonUtil.QU_TONEATXFRE) != string.Empty)
            {
                if (itemValue == QU_CODEA_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.TONE_A_CODE_REQUIRED);
                    return false;
                }
            }

            return true;
        }

        [HostNode("PassiveValueSetter", CommonUtil.QU_CODEB)]
        public static void Code_QU_CODEB_ValueSetter(INode self)
        {
            string toneCode = GetToneCode(self, CommonUtil.QU_TONEBTXFRE);

            if (toneCode == string.Empty)
            {
                (self as IListField).Value = QU_CODEB_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                (self as IListField).Value = toneCode;
            }
        }

        [HostNode("Valid_ItemValue", CommonUtil.QU_CODEB)]
        public static bool Code_QU_CODEB_ValidItem(INode self, string itemValue)
        {
            if (GetToneCode(self, CommonUtil.QU_TONEBTXFRE) != string.Empty)
            {
                if (itemValue == QU_CODEB_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.TONE_B_CODE_REQUIRED);
                    return false;
                }
            }

            return true;
        }

        [HostNode("Editable", CommonUtil.QU_CODEB)]
        [HostNode("Editable", CommonUtil.QU_TONEBTXFRE)]
        public static bool Code_QU_CODEB_Editable(INode self)
        {
            // Both the B code and the B frequency follow this one rule. They are editable only
            // while the call-format sibling holds the TWO_TONE key, and any other value locks
            // them.
            bool editable = false;

            IListField callFormatField = self.GetSibling("QU_CALLFORMAT") as IListField;
            if (callFormatField.Value == QU_CALLFORMAT_Lov.TWO_TONE.Key)
            {
                editable = true;
            }

            return editable;
        }
    }
}
