/*
 * Internal constraints for QuikCallIICalls that keep each tone's list code and its frequency in Hz
 * in step. The frequency setters convert the selected code A or B through GetCPValueFromListField
 * and FreqCodeConvert, and leave the frequency unchanged when the code is blank. The code setters
 * go the other way via CodeFreqConvert and GetGUIValueFromListField, falling back to the blank
 * item when no code results. The valid-item checks forbid choosing blank while the frequency maps
 * to a code. Tone B is editable only in two-tone format.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.QuikCallIICalls
{
    [ConstraintSettingClass("QuikCallIICalls", ConstraintLevel.Internal)]
    public static class QuikCallIiCallsInternal
    {
        [ReferSet("PCRContacts")]
        [HostNode(ConstraintConsts.HostNodeId.PASSIVE_VALUE_SETTER, "QU_CALLENTRYALIAS")]
        public static void ContactName_ValueSetter(INode self)
        {
            // Same shared alias helper that PhoneCallsInternal registers for its own alias field.
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        #region QU_TONEATXFRE

        [HostNode(ConstraintConsts.HostNodeId.PASSIVE_VALUE_SETTER, "QU_TONEATXFRE")]
        public static void ToneAFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField toneAFreq_Hz = self.Cast<IDecimalField>();
            IListField qu_codeA = self.GetSiblingNotNull<IListField>(ConstConst.QU_CODEA);
            string value = qu_codeA.Value.ToString();
            // An empty or ID_BLANK_VALUE code leaves the frequency as it was instead of converting
            // a blank code.
            if (value.Length > 0 && value != QU_CODEA_Lov.ID_BLANK_VALUE.Key)
            {
                // The list item is first mapped to its stored numeric value, which FreqCodeConvert
                // turns into the Hz value written to this field.
                int cpValue = ConverterUtil.GetCPValueFromListField(qu_codeA);
                toneAFreq_Hz.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        #endregion

        #region QU_TONEBTXFRE

        [HostNode(ConstraintConsts.HostNodeId.PASSIVE_VALUE_SETTER, "QU_TONEBTXFRE")]
        public static void ToneBFreq_Hz_ValueSetter(INode self)
        {
            IDecimalField toneBFreq_Hz = self.Cast<IDecimalField>();
            IListField qu_codeB = self.GetSiblingNotNull<IListField>(ConstConst.QU_CODEB);
            string value = qu_codeB.Value.ToString();
            // Same rule as tone A, using the B code field and its own blank item.
            if (value.Length > 0 && value != QU_CODEB_Lov.ID_BLANK_VALUE.Key)
            {
                int cpValue = ConverterUtil.GetCPValueFromListField(qu_codeB);
                toneBFreq_Hz.Value = ConverterUtil.FreqCodeConvert(cpValue);
            }
        }

        #endregion

        #region QU_CODEA

        // Calculate code field value by tone frequency.
        private static string GetToneCode(INode self, string toneFreqFieldId)
        {
            // This is the reverse of the frequency setters: the sibling frequency becomes a
            // numeric code, then the matching display item of this list field. Callers treat a
            // null or empty result as no matching code.
            int toneCodeValueFromTone = ConverterUtil.CodeFreqConvert(self.GetSiblingNotNull<IDecimalField>(toneFreqFieldId).Value);
            IListField listField = self.Cast<IListField>();
            string code = ConverterUtil.GetGUIValueFromListField(listField, toneCodeValueFromTone);
            return code;
        }

        [HostNode(ConstraintConsts.HostNodeId.PASSIVE_VALUE_SETTER, "QU_CODEA")]
        public static void Code_ValueSetter(INode self)
        {
            // When no code results, the blank item is stored rather than keeping the previous
            // code.
            var acode = GetToneCode(self, ConstConst.QU_TONEATXFRE);
            if (!string.IsNullOrEmpty(acode))
            {
                self.Cast<IListField>().Value = acode;
            }
            else
            {
                self.Cast<IListField>().Value = QU_CODEA_Lov.ID_BLANK_VALUE.Key;
            }
        }

        [HostNode(ConstraintConsts.HostNodeId.VALID_ITEM, "QU_CODEA")]
        public static bool Code_ValidItem(INode self, string itemValue)
        {
            var acode = GetToneCode(self, ConstConst.QU_TONEATXFRE);
            // Blank is rejected only while the frequency maps to a code; any other item is
            // accepted here whatever the frequency.
            if (!string.IsNullOrEmpty(acode) && itemValue == QU_CODEA_Lov.ID_BLANK_VALUE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.QuikCallIICodeAItemTypeNotValid);
                return false;
            }
            return true;
        }

        #endregion

        #region QU_CODEB

        [HostNode(ConstraintConsts.HostNodeId.PASSIVE_VALUE_SETTER, "QU_CODEB")]
        public static void Code_QU_CODEB_ValueSetter(INode self)
        {
            // Mirror of Code_ValueSetter for tone B, reading QU_TONEBTXFRE and falling back to the
            // B blank item.
            var bcode = GetToneCode(self, ConstConst.QU_TONEBTXFRE);
            if (!string.IsNullOrEmpty(bcode))
            {
                self.Cast<IListField>().Value = bcode;
            }
            else
            {
                self.Cast<IListField>().Value = QU_CODEB_Lov.ID_BLANK_VALUE.Key;
            }
        }

        [HostNode(ConstraintConsts.HostNodeId.VALID_ITEM, "QU_CODEB")]
        public static bool Code_QU_CODEB_ValidItem(INode self, string itemValue)
        {
            var acode = GetToneCode(self, ConstConst.QU_TONEBTXFRE);
            // Same rule as Code_ValidItem, applied to code B with its own error code.
            if (!string.IsNullOrEmpty(acode) && itemValue == QU_CODEB_Lov.ID_BLANK_VALUE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.QuikCallIICodeBItemTypeNotValid);
                return false;
            }
            return true;
        }

        [HostNode(ConstraintConsts.HostNodeId.EDITABLE, "QU_CODEB")]
        [HostNode(ConstraintConsts.HostNodeId.EDITABLE, "QU_TONEBTXFRE")]
        public static bool Code_QU_CODEB_Editable(INode self)
        {
            bool isTwoTone = false;

            // Both QU_CODEB and QU_TONEBTXFRE are locked unless the sibling call format is
            // TWO_TONE; any other format, including a null value, gives false.
            string code = self.GetSiblingNotNull<IListField>(ConstConst.QU_CALLFORMAT).Value;
            if (code == QU_CALLFORMAT_Lov.TWO_TONE.Key)
            {
                isTwoTone = true;
            }

            return isTwoTone;
        }

        #endregion
    }
}
