/*
 * Internal constraints for QuikCallIISystems keep the call-setting fields consistent. Editability
 * rules depend on the call type and the call format list fields. Passive value setters keep each
 * tone's frequency (A to D) and its list code in step in both directions. A frequency setter
 * converts a non-blank code into a frequency through ConverterUtil. A code setter converts the
 * frequency back through CodeFreqConvert and GetGUIValueFromListField, and falls back to the blank
 * item when no list entry matches. The validators then reject a blank code while the frequency
 * still maps to a real code.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

#pragma warning disable 1591
#pragma warning disable 1573
namespace TALVINOR.RadioFeatures.Constraints.QuikCallIISystems
{
    [ConstraintSettingClass("QuikCallIISystems", ConstraintLevel.Internal)]
    public static class QuikCallIiSystemsInternal
    {

        #region call setting

        /// <summary>
        /// Used by the editability checks and the format setter, so every rule reads the same call
        /// type sibling of the node.
        /// </summary>
        private static IListField GetCallType(INode self)
        {
            return self.GetSiblingNotNull<IListField>(QuikCallIiSystemsItem.QCIISYS_CALLTYPE);
        }

        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_FORMATTYPE)]
        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_TONEARF)]
        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_CODEA)]
        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_TONEBRF)]
        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_CODEB)]
        public static bool CallFormat_Editable(INode self)
        {
            var callType = GetCallType(self).Value;
            // With call type NONE, the format, the tone A and B frequencies and their codes are
            // locked. Any other call type leaves them editable.
            if (callType == QCIISYS_CALLTYPE_Lov.NONE.Key)
                return false;
            return true;
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_FORMATTYPE)]
        public static void CallFormat_ValueSetter(INode self)
        {
            var callType = GetCallType(self).Value;
            // The setter only acts under NONE, so a format the user chose is never overwritten
            // while a call type is set.
            if (callType == QCIISYS_CALLTYPE_Lov.NONE.Key)
            {
                var formatCallType = self.Cast<IListField>();
                // CALLFMT_AB is also a format for which ToneCFreq_Hz_Editable and
                // ToneDFreq_Hz_Editable lock tones C and D.
                formatCallType.Value = QCIISYS_FORMATTYPE_Lov.CALLFMT_AB.Key;
            }
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_TONEARF)]
        public static void ToneAFreq_Hz_ValueSetter(INode self)
        {
            var toneAFreq = self.Cast<IDecimalField>();
            var toneACode = self.GetSiblingNotNull<IListField>(QuikCallIiSystemsItem.QCIISYS_CODEA);
            var codeValue = toneACode.Value;
            // A null, empty or blank code leaves the current frequency as it is instead of
            // converting it. The converted value is the CP value behind the list item, not its
            // display key.
            if (!string.IsNullOrEmpty(codeValue) && codeValue != QCIISYS_CODEA_Lov.ID_BLANK_VALUE.Key)
            {
                int intCodeValue = TALVINOR.RadioFeatures.Utility.ConverterUtil.GetCPValueFromListField(toneACode);
                toneAFreq.Value = TALVINOR.RadioFeatures.Utility.ConverterUtil.FreqCodeConvert(intCodeValue);
            }
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_TONEBRF)]
        public static void ToneBFreq_Hz_ValueSetter(INode self)
        {
            var toneBFreq = self.Cast<IDecimalField>();
            var toneBCode = self.GetSiblingNotNull<IListField>(QuikCallIiSystemsItem.QCIISYS_CODEB);
            var codeValue = toneBCode.Value;
            // Same rule as tone A, applied to the tone B code and frequency.
            if (!string.IsNullOrEmpty(codeValue) && codeValue != QCIISYS_CODEB_Lov.ID_BLANK_VALUE.Key)
            {
                int intCodeValue = ConverterUtil.GetCPValueFromListField(toneBCode);
                toneBFreq.Value = ConverterUtil.FreqCodeConvert(intCodeValue);
            }
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_TONECRF)]
        public static void ToneCFreq_Hz_ValueSetter(INode self)
        {
            var toneCFreq = self.Cast<IDecimalField>();
            var toneCCode = self.GetSiblingNotNull<IListField>(QuikCallIiSystemsItem.QCIISYS_CODEC);
            var codeValue = toneCCode.Value;
            // Same rule as tone A, applied to the tone C code and frequency.
            if (!string.IsNullOrEmpty(codeValue) && codeValue != QCIISYS_CODEC_Lov.ID_BLANK_VALUE.Key)
            {
                int intCodeValue = ConverterUtil.GetCPValueFromListField(toneCCode);
                toneCFreq.Value = ConverterUtil.FreqCodeConvert(intCodeValue);
            }
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_TONEDRF)]
        public static void ToneDFreq_Hz_ValueSetter(INode self)
        {
            var toneDFreq = self.Cast<IDecimalField>();
            var toneDCode = self.GetSiblingNotNull<IListField>(QuikCallIiSystemsItem.QCIISYS_CODED);
            var codeValue = toneDCode.Value;
            // Same rule as tone A, applied to the tone D code and frequency.
            if (!string.IsNullOrEmpty(codeValue) && codeValue != QCIISYS_CODED_Lov.ID_BLANK_VALUE.Key)
            {
                int intCodeValue = ConverterUtil.GetCPValueFromListField(toneDCode);
                toneDFreq.Value = ConverterUtil.FreqCodeConvert(intCodeValue);
            }
        }

        /// <summary>
        /// This is the reverse of the frequency setters. It reads the frequency sibling named by
        /// toneFreqFieldId, converts it to a CP code value, then maps that value to a display value
        /// of the list field at self. Self must therefore be the code list field. The local is
        /// named toneAFreq, but it holds whichever frequency field is passed. A null or empty
        /// result means no list entry matches, and callers treat that as blank.
        /// </summary>
        private static string GetToneCode(INode self, string toneFreqFieldId)
        {
            var toneAFreq = self.GetSiblingNotNull<IDecimalField>(toneFreqFieldId);
            var intCodeValue = ConverterUtil.CodeFreqConvert(toneAFreq.Value);
            var guiValue = ConverterUtil.GetGUIValueFromListField(self.Cast<IListField>(), intCodeValue);
            return guiValue;
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_CODEA)]
        public static void CodeA_ValueSetter(INode self)
        {
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONEARF);
            // Writing the blank key on no match keeps the list holding a valid item instead of an
            // empty value.
            if (string.IsNullOrEmpty(value))
            {
                self.Cast<IListField>().Value = QCIISYS_CODEA_Lov.ID_BLANK_VALUE.Key;
                return;
            }
            self.Cast<IListField>().Value = value;
        }

        [HostNode("Valid_ItemValue", QuikCallIiSystemsItem.QCIISYS_CODEA)]
        public static bool CodeA_ValidItem(INode self, string itemValue)
        {
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONEARF);
            // The check only fails when the frequency maps to a real code and the user picked
            // blank. If the frequency maps to nothing, every item passes, blank included. All four
            // code fields share error M70332501.
            if (!string.IsNullOrEmpty(value) && itemValue == QCIISYS_CODEA_Lov.ID_BLANK_VALUE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.M70332501);
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_CODEB)]
        public static void Code_QCIISYS_CODEB_ValueSetter(INode self)
        {
            // Same pattern as CodeA_ValueSetter, driven by the tone B frequency.
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONEBRF);
            if (string.IsNullOrEmpty(value))
            {
                self.Cast<IListField>().Value = QCIISYS_CODEB_Lov.ID_BLANK_VALUE.Key;
                return;
            }
            self.Cast<IListField>().Value = value;
        }

        [HostNode("Valid_ItemValue", QuikCallIiSystemsItem.QCIISYS_CODEB)]
        public static bool Code_QCIISYS_CODEB_ValidItem(INode self, string itemValue)
        {
            // Same check as CodeA_ValidItem, against the tone B frequency.
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONEBRF);
            if (!string.IsNullOrEmpty(value) && itemValue == QCIISYS_CODEB_Lov.ID_BLANK_VALUE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.M70332501);
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_CODEC)]
        public static void Code_QCIISYS_CODEC_ValueSetter(INode self)
        {
            // Same pattern as CodeA_ValueSetter, driven by the tone C frequency.
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONECRF);
            if (string.IsNullOrEmpty(value))
            {
                self.Cast<IListField>().Value = QCIISYS_CODEC_Lov.ID_BLANK_VALUE.Key;
                return;
            }
            self.Cast<IListField>().Value = value;
        }

        [HostNode("Valid_ItemValue", QuikCallIiSystemsItem.QCIISYS_CODEC)]
        public static bool Code_QCIISYS_CODEC_ValidItem(INode self, string itemValue)
        {
            // Same check as CodeA_ValidItem, against the tone C frequency.
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONECRF);
            if (!string.IsNullOrEmpty(value) && itemValue == QCIISYS_CODEC_Lov.ID_BLANK_VALUE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.M70332501);
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", QuikCallIiSystemsItem.QCIISYS_CODED)]
        public static void Code_QCIISYS_CODED_ValueSetter(INode self)
        {
            // Same pattern as CodeA_ValueSetter, driven by the tone D frequency.
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONEDRF);
            if (string.IsNullOrEmpty(value))
            {
                self.Cast<IListField>().Value = QCIISYS_CODED_Lov.ID_BLANK_VALUE.Key;
                return;
            }
            self.Cast<IListField>().Value = value;
        }

        [HostNode("Valid_ItemValue", QuikCallIiSystemsItem.QCIISYS_CODED)]
        public static bool Code_QCIISYS_CODED_ValidItem(INode self, string itemValue)
        {
            // Same check as CodeA_ValidItem, against the tone D frequency.
            var value = GetToneCode(self, QuikCallIiSystemsItem.QCIISYS_TONEDRF);
            if (!string.IsNullOrEmpty(value) && itemValue == QCIISYS_CODED_Lov.ID_BLANK_VALUE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.M70332501);
                return false;
            }
            return true;
        }

        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_TONECRF), HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_CODEC)]
        public static bool ToneCFreq_Hz_Editable(INode self)
        {
            var editable = true;
            var call = self.GetSiblingNotNull<IListField>(QuikCallIiSystemsItem.QCIISYS_FORMATTYPE);
            var callType = GetCallType(self).Value;
            // Tone C starts editable and is locked for call type NONE or for the formats
            // CALLFMT_AB and CALLFMT_AB_LONG_B. Every other format leaves it open.
            if (callType == QCIISYS_CALLTYPE_Lov.NONE.Key
                || call.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB.Key
                || call.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB_LONG_B.Key)
            {
                editable = false;
            }

            return editable;
        }

        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_TONEDRF), HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_CODED)]
        public static bool ToneDFreq_Hz_Editable(INode self)
        {
            // Tone D uses the opposite default: it starts locked and opens only when the call type
            // is not NONE and the format is CALLFMT_AB_AD_CD or CALLFMT_AB_CD. Under any other
            // format tone D stays locked, even where tone C is editable.
            var editable = false;
            var call = self.GetSiblingNotNull<IListField>(QuikCallIiSystemsItem.QCIISYS_FORMATTYPE);
            var callType = GetCallType(self).Value;
            if (callType != QCIISYS_CALLTYPE_Lov.NONE.Key
                && (call.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB_AD_CD.Key
                    || call.Value == QCIISYS_FORMATTYPE_Lov.CALLFMT_AB_CD.Key))
            {
                editable = true;
            }
            return editable;
        }

        [HostNode("Editable", QuikCallIiSystemsItem.QCIISYS_ARTIMERTYPE)]
        public static bool AutoResetTimerType_Editable(INode self)
        {
            var callType = GetCallType(self);
            // Only CALLALRT_WVOICE and SELECTIVE_CALL unlock the auto-reset timer type. NONE and
            // every other call type keep it locked.
            if (callType.Value == QCIISYS_CALLTYPE_Lov.CALLALRT_WVOICE.Key
                || callType.Value == QCIISYS_CALLTYPE_Lov.SELECTIVE_CALL.Key)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
#pragma warning restore 1591
#pragma warning restore 1573
