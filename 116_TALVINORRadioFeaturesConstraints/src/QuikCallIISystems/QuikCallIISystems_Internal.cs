/*
 * Ties the QuikCall II system record's call format, its four tone frequencies A to D and their
 * codes to the call type. Call type NONE locks the format and the A and B fields and resets the
 * format to the AB value. C fields open only for formats other than AB and AB long-B, D fields
 * only for AB-AD-CD and AB-CD, and the auto-reset timer type only for two call types. As in the
 * call record, frequency setters derive the value from the selected code, and code setters map the
 * frequency back through GetToneCode with a blank fallback. Item validation refuses blank when the
 * frequency has a code, and all four letter paths differ only in field ids.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.QuikCallIISystems
{
    [ConstraintSettingClass("QuikCallIISystems", ConstraintLevel.Internal)]
    public static class QuikCallIISystems_Internal
    {
        /// <summary>
        /// Every editability rule and the format setter key off the call-type sibling fetched here.
        /// </summary>
        private static IListField GetCallType(INode self)
        {
            return self.GetSibling("QCIISYS_CALLTYPE") as IListField;
        }

        [HostNode("Editable", CommonUtil.QCIISYS_FORMATTYPE)]
        [HostNode("Editable", CommonUtil.QCIISYS_TONEARF)]
        [HostNode("Editable", CommonUtil.QCIISYS_CODEA)]
        [HostNode("Editable", CommonUtil.QCIISYS_TONEBRF)]
        [HostNode("Editable", CommonUtil.QCIISYS_CODEB)]
        public static bool CallFormat_Editable(INode self)
        {
            // Returns false only for call type NONE; any other call type leaves all five fields
            // listed above editable.
            if (GetCallType(self).Value == QCIISYS_CALLTYPE_Lov.NONE.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_FORMATTYPE)]
        public static void CallFormat_ValueSetter(INode self)
        {
            // Under call type NONE the format is forced to the AB value, the same value that keeps
            // the C and D fields locked. For any other call type the user's choice is kept.
            if (GetCallType(self).Value == QCIISYS_CALLTYPE_Lov.NONE.Key)
            {
                (self as IListField).Value = QCIISYS_FORMATTYPE_Lov.CALLFMT_AB.Key;
            }
        }

        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_TONEARF)]
        public static void ToneAFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField currentDecimalField = self as IDecimalField;
            IListField callFormatField = self.GetSibling(CommonUtil.QCIISYS_CODEA) as IListField;
            string callFormat = callFormatField.Value.ToString();
            // Skipped for an empty or blank code, so clearing the code keeps the last frequency.
            if (callFormat.Length > 0 && callFormat != QCIISYS_CODEA_Lov.ID_BLANK_VALUE.Key)
            {
                int cpValue = ConverterUtil.GetCPValueFromListField(callFormatField);
                currentDecimalField.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_TONEBRF)]
        public static void ToneBFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField currentDecimalField = self as IDecimalField;
            IListField callFormatField = self.GetSibling(CommonUtil.QCIISYS_CODEB) as IListField;
            string callFormat = callFormatField.Value.ToString();
            if (callFormat.Length > 0 && callFormat != QCIISYS_CODEB_Lov.ID_BLANK_VALUE.Key)
            {
                int cpValue = ConverterUtil.GetCPValueFromListField(callFormatField);
                currentDecimalField.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        /// <summary>
        /// Same derivation as for A and B, applied to the C pair; nothing here checks whether C is
        /// currently editable.
        /// </summary>
        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_TONECRF)]
        public static void ToneCFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField currentDecimalField = self as IDecimalField;
            IListField callFormatField = self.GetSibling(CommonUtil.QCIISYS_CODEC) as IListField;
            string callFormat = callFormatField.Value.ToString();
            if (callFormat.Length > 0 && callFormat != QCIISYS_CODEC_Lov.ID_BLANK_VALUE.Key)
            {
                int cpValue = ConverterUtil.GetCPValueFromListField(callFormatField);
                currentDecimalField.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        /// <summary>
        /// Same derivation applied to the D pair, again without consulting D's editability.
        /// </summary>
        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_TONEDRF)]
        public static void ToneDFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField currentDecimalField = self as IDecimalField;
            IListField callFormatField = self.GetSibling(CommonUtil.QCIISYS_CODED) as IListField;
            string callFormat = callFormatField.Value.ToString();
            if (callFormat.Length > 0 && callFormat != QCIISYS_CODED_Lov.ID_BLANK_VALUE.Key)
            {
                int cpValue = ConverterUtil.GetCPValueFromListField(callFormatField);
                currentDecimalField.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        /// <summary>
        /// Same round trip as in the call record. The sibling frequency is converted to a CP value
        /// and matched against the items of the code field passed as self, so this may only be
        /// called from a code-field handler.
        /// </summary>
        private static string GetToneCode(INode self, string toneFreqFieldId)
        {
            int cp_toneFreq = ConverterUtil.CodeFreqConvert((self.GetSibling(toneFreqFieldId) as IDecimalField).Value);

            IListField toneCodeField = self as IListField;

            return ConverterUtil.GetGUIValueFromListField(toneCodeField, cp_toneFreq);
        }

        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_CODEA)]
        public static void CodeA_ValueSetter(INode self)
        {
            string toneCode = GetToneCode(self, CommonUtil.QCIISYS_TONEARF);

            // An empty lookup result stores the blank key instead of leaving the previous code.
            if (toneCode == string.Empty)
            {
                (self as IListField).Value = QCIISYS_CODEA_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                (self as IListField).Value = toneCode;
            }
        }

        [HostNode("Valid_ItemValue", CommonUtil.QCIISYS_CODEA)]
        public static bool CodeA_ValidItem(INode self, string itemValue)
        {
            // Blank is rejected only when the frequency resolves to a code; with no resolvable
            // code, blank and every other item are accepted.
            if (GetToneCode(self, CommonUtil.QCIISYS_TONEARF) != string.Empty)
            {
                if (itemValue == QCIISYS_CODEA_Lov.ID_BLANK_VALUE.Key)
                {
                    // Unlike the call record, all four letters report the same generic
                    // rule-violation code rather than a per-tone one.
                    self.SendInvalidError(CPSErrorCodes.OBJECT_DOES_NOT_COMPLY_TO_SW_RULES);
                    return false;
                }
            }

            return true;
        }

        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_CODEB)]
        public static void Code_QCIISYS_CODEB_ValueSetter(INode self)
        {
            string toneCode = GetToneCode(self, CommonUtil.QCIISYS_TONEBRF);

            if (toneCode == string.Empty)
            {
                (self as IListField).Value = QCIISYS_CODEB_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                (self as IListField).Value = toneCode;
            }
        }

        [HostNode("Valid_ItemValue", CommonUtil.QCIISYS_CODEB)]
        public static bool Code_QCIISYS_CODEB_ValidItem(INode self, string itemValue)
        {
            if (GetToneCode(self, CommonUtil.QCIISYS_TONEBRF) != string.Empty)
            {
                if (itemValue == QCIISYS_CODEB_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OBJECT_DOES_NOT_COMPLY_TO_SW_RULES);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The C and D code setters run regardless of editability, so a locked field may still be
        /// rewritten from its frequency.
        /// </summary>
        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_CODEC)]
        public static void Code_QCIISYS_CODEC_ValueSetter(INode self)
        {
            string toneCode = GetToneCode(self, CommonUtil.QCIISYS_TONECRF);

            if (toneCode == string.Empty)
            {
                (self as IListField).Value = QCIISYS_CODEC_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                (self as IListField).Value = toneCode;
            }
        }

        [HostNode("Valid_ItemValue", CommonUtil.QCIISYS_CODEC)]
        public static bool Code_QCIISYS_CODEC_ValidItem(INode self, string itemValue)
        {
            if (GetToneCode(self, CommonUtil.QCIISYS_TONECRF) != string.Empty)
            {
                if (itemValue == QCIISYS_CODEC_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OBJECT_DOES_NOT_COMPLY_TO_SW_RULES);
                    return false;
                }
            }

            return true;
        }

        [HostNode("PassiveValueSetter", CommonUtil.QCIISYS_CODED)]
        public static void Code_QCIISYS_CODED_ValueSetter(INode self)
        {
            string toneCode = GetToneCode(self, CommonUtil.QCIISYS_TONEDRF);

            if (toneCode == string.Empty)
            {
                (self as IListField).Value = QCIISYS_CODED_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                (self as IListField).Value = toneCode;
            }
        }

        [HostNode("Valid_ItemValue", CommonUtil.QCIISYS_CODED)]
        public static bool Code_QCIISYS_CODED_ValidItem(INode self, string itemValue)
        {
            if (GetToneCode(self, CommonUtil.QCIISYS_TONEDRF) != string.Empty)
            {
                if (itemValue == QCIISYS_CODED_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OBJECT_DOES_NOT_COMPLY_TO_SW_RULES);
                    return false;
                }
            }

            return true;
        }

        [HostNode("Editable", CommonUtil.QCIISYS_TONECRF)]
        [HostNode("Editable", CommonUtil.QCIISYS_CODEC)]
        public static bool ToneCFreq_Hz_Editable(INode self)
        {
            bool editable = true;

            IListField callFormatField = self.GetSibling("QCIISYS_FORMATTYPE") as IListField;
            // Starts editable and locks on call type NONE or on either AB format. For example,
            // CALLFMT_AB_CD with a non-NONE call type leaves C editable, while CALLFMT_AB_LONG_B
            // locks it.
            if (GetCallType(self).Value == QCIISYS_CALLTYPE_Lov.NONE.Key || callFormatField.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB.Key ||
                callFormatField.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB_LONG_B.Key)
            {
                editable = false;
            }

            return editable;
        }

        [HostNode("Editable", CommonUtil.QCIISYS_TONEDRF)]
        [HostNode("Editable", CommonUtil.QCIISYS_CODED)]
        public static bool ToneDFreq_Hz_Editable(INode self)
        {
            bool editable = false;

            IListField callFormatField = self.GetSibling("QCIISYS_FORMATTYPE") as IListField;
            // Starts locked, and NONE keeps it locked whatever the format.
            if (GetCallType(self).Value != QCIISYS_CALLTYPE_Lov.NONE.Key)
            {
                // D opens only for AB_AD_CD or AB_CD, so CALLFMT_AB_LONG_B keeps D locked even
                // with a valid call type.
                if (callFormatField.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB_AD_CD.Key ||
                    callFormatField.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB_CD.Key)
                {
                    editable = true;
                }
            }

            return editable;
        }

        [HostNode("Editable", CommonUtil.QCIISYS_ARTIMERTYPE)]
        public static bool AutoResetTimerType_Editable(INode self)
        {
            IListField callTypeField = GetCallType(self);
            // Editable only for the CALLALRT_WVOICE and SELECTIVE_CALL types; NONE and every other
            // type lock it.
            if (callTypeField.Value == QCIISYS_CALLTYPE_Lov.CALLALRT_WVOICE.Key ||
                callTypeField.Value == QCIISYS_CALLTYPE_Lov.SELECTIVE_CALL.Key)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
