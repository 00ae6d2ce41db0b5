/*
 * Editability, item validation and passive value rules for a channel's squelch-related fields,
 * driven by the Rx and Tx squelch-type tests (RxSquelchTypeIsCsq/Dpl/Tpl and their Tx
 * counterparts). Most fields come in pairs. The Editable method returns a squelch test, and the
 * PassiveValueSetter resets the field when that test fails, so a locked field does not keep a
 * value from an earlier squelch type. CP_TOCEN is the exception: it is forced to true instead of
 * reset. The TPL frequency and code fields are kept in step both ways through ConverterUtil and
 * the code list's choice map. The validators refuse a blank code whenever the frequency has a
 * matching choice.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.ConstraintChannelLevel)]
    public static class SquelchType
    {
        [HostNode("Editable", "CP_ARTSMODETYPE")]
        public static bool ARTS_editable(INode self)
        {
            // ARTS settings unlock only when neither the Rx nor the Tx squelch test for CSQ holds;
            // either side being CSQ locks them.
            return !self.RxSquelchTypeIsCsq() && !self.TxSquelchTypeIsCsq();
        }

        [HostNode("Editable", "CP_ARTSTXPRD")]
        public static bool ARTSInterval_sec_editable1(INode self)
        {
            // Repeats the ARTS_editable condition instead of calling it, so both must be changed
            // together.
            return !self.RxSquelchTypeIsCsq() && !self.TxSquelchTypeIsCsq();
        }

        [HostNode("Editable", "CP_UNMUTETYPE")]
        public static bool UnmuteRule_Editable(INode self)
        {
            return !self.RxSquelchTypeIsCsq();
        }

        [HostNode("PassiveValueSetter", "CP_UNMUTETYPE")]
        public static void UnmuteRule_ValueSetter(INode self)
        {
            // Resets on the same condition that UnmuteRule_Editable uses to lock the field;
            // otherwise the user's value is kept.
            if(self.RxSquelchTypeIsCsq())
            {
                var unmuteRule = self.Cast<IListField>();
                unmuteRule.Reset();
            }
        }

        [HostNode("Valid_ItemValue", "CP_SQUELCHMODE")]
        public static bool SquelchMode_ValidItemValue(INode self, string value)
        {
            // Starts false so that anything outside the two values allowed by the branch is
            // rejected, with exactly one error sent.
            var valid = false;

            // CSQ on Rx allows only CSQ or TONE; any other Rx squelch allows only PL or PLTONE.
            // For example, TONE with a non-CSQ Rx squelch is invalid and raises the error below.
            if (self.RxSquelchTypeIsCsq())
            {
                if (value == CP_SQUELCHMODE_Lov.CSQ.Key || value == CP_SQUELCHMODE_Lov.TONE.Key)
                    valid = true;
            }
            else
            {
                if (value == CP_SQUELCHMODE_Lov.PL.Key || value == CP_SQUELCHMODE_Lov.PLTONE.Key)
                    valid = true;
            }

            if (!valid)
            {
                self.SendInvalidError(CPSErrorCodes.CP_SQUELCHMODE_INVALID_ITEM_VALUE_ERROR);
            }

            return valid;
        }

        [HostNode("Editable", "CP_PLREQDATA")]
        public static bool PLforData_Editable(INode self)
        {
            // The Editable and setter methods for CP_PLREQDATA share the PLForDataEditable test,
            // so the field is reset exactly when it is locked.
            return self.CreateConventionalPersonalityFields().PLForDataEditable();
        }

        [HostNode("PassiveValueSetter", "CP_PLREQDATA")]
        public static void PLforData_ValueSetter(INode self)
        {
            if (!self.CreateConventionalPersonalityFields().PLForDataEditable())
            {
                var plforData=self.Cast<IBoolField>();
                plforData.Reset();
            }
        }

        /// <summary>
        /// One method is bound to two fields by stacking HostNode attributes; the matching setter
        /// below is bound to the same pair.
        /// </summary>
        [HostNode("Editable", "CP_RXDPLCD")]
        [HostNode("Editable", "CP_RXDPLINV")]
        public static bool DPLCode_Octal_Rx_Editable(INode self)
        {
            return self.RxSquelchTypeIsDpl();
        }

        [HostNode("PassiveValueSetter", "CP_RXDPLCD")]
        [HostNode("PassiveValueSetter", "CP_RXDPLINV")]
        public static void DPLCode_Octal_Rx_ValueSetter(INode self)
        {
            if (!self.RxSquelchTypeIsDpl())
            {
                // Casts to the general IField so that the one setter can reset whichever of the
                // two fields it is bound to.
                var node = self.Cast<IField>();
                node.Reset();
            }
        }

        [HostNode("Editable", "CP_RXDPLCDINDEX")]
        public static bool DPLCode_Octal_CP_RXDPLCDINDEX_Editable(INode self)
        {
            return self.RxSquelchTypeIsDpl();
        }
        [HostNode("PassiveValueSetter", "CP_RXDPLCDINDEX")]
        public static void DPLCode_Octal_CP_RXDPLCDINDEX_ValueSetter(INode self)
        {
            var DPLCodeIndex = self.Cast<IListField>();
            if (!self.RxSquelchTypeIsDpl())
            {
                DPLCodeIndex.Reset();
            }
        }
        [HostNode("Editable", "CP_TXTDPLCD")]
        [HostNode("Editable", "CP_TXDPLINV")]
        public static bool DPLCode_Octal_Editable(INode self)
        {
            return self.TxSquelchTypeIsDpl();
        }
        [HostNode("PassiveValueSetter", "CP_TXTDPLCD")]
        [HostNode("PassiveValueSetter", "CP_TXDPLINV")]
        public static void DPLCode_Octal_ValueSetter(INode self)
        {
            if (!self.TxSquelchTypeIsDpl())
            {
                var node = self.Cast<IField>();
                node.Reset();
            }
        }

        [HostNode("Editable", "CP_TOCEN")]
        public static bool DPLTurn_OffCode_Editable(INode self)
        {
            return self.TxSquelchTypeIsDpl();
        }

        [HostNode("PassiveValueSetter", "CP_TOCEN")]
        public static void DPLTurn_OffCode_ValueSetter(INode self)
        {
            if (!self.TxSquelchTypeIsDpl())
            {
                var DPLTurnOffCode = self.Cast<IBoolField>();
                // Instead of resetting it, CP_TOCEN is set to true when Tx squelch is not DPL.
                // This keeps it consistent with DPLTurn_OffCode_valid, which rejects false on
                // Rx-only channels for MATRIX products.
                DPLTurnOffCode.Value = true;
            }
        }

        [HostNode("Editable", "CP_TXDPLCDINDEX")]
        public static bool DPLCode_Octal_CP_TXDPLCDINDEX_Editable(INode self)
        {
            // This also requires IsRxTx. The setter below resets only on the squelch test, so on a
            // channel that fails IsRxTx the index is locked but keeps its value while Tx squelch
            // is DPL.
            return self.IsRxTx() && self.TxSquelchTypeIsDpl();
        }

        [HostNode("PassiveValueSetter", "CP_TXDPLCDINDEX")]
        public static void DPLCode_Octal_CP_TXDPLCDINDEX_ValueSetter(INode self)
        {
            if (!self.TxSquelchTypeIsDpl())
            {
                var DPLCodeIndex = self.Cast<IListField>();
                DPLCodeIndex.Reset();
            }
        }

        [HostNode("Editable", "CP_RXTPLFREQ")]
        public static bool TPLFrequency_Hz_Rx_Editable(INode self)
        {
            return self.RxSquelchTypeIsTpl();
        }
        [HostNode("PassiveValueSetter", "CP_RXTPLFREQ")]
        public static void TPLFrequency_Hz_Rx_ValueSetter(INode self)
        {
            // The frequency is derived from the sibling CP_RXTPLCODE. The code is read before the
            // squelch test, so GetSiblingNotNull runs even when the frequency is then reset.
            var FrequencyHz = self.Cast<IDecimalField>();

            var RxTPLCode = self.GetSiblingNotNull<IListField>("CP_RXTPLCODE");
            string code = RxTPLCode.Value.ToString();

            if (!self.RxSquelchTypeIsTpl())
            {
                FrequencyHz.Reset();
            }
            else if (code != CP_RXTPLCODE_Lov.ID_BLANK_VALUE.Key)
            {
                var CPValue = RxTPLCode.GetCPValueFromListField();
                FrequencyHz.Value = ConverterUtil.FreqCodeConvert(CPValue);
            }
        }


        [HostNode("Editable", "CP_RXTPLCODE")]
        public static bool TPLCode_Editable(INode self)
        {
            return self.RxSquelchTypeIsTpl();
        }

        [HostNode("Valid_ItemValue", "CP_RXTPLCODE")]
        public static bool TPLCode_validitem(INode self, string itemValue)
        {
            var RxTPLCode = self.Cast<IListField>();
            if (self.RxSquelchTypeIsTpl())
            {
                var FrequencyHz = self.GetSiblingNotNull<IDecimalField>("CP_RXTPLFREQ");
                // The frequency is mapped back to a code through CodeFreqConvert and the choice
                // map. When it matches a listed choice, a blank code is refused, so the code
                // cannot be blanked while the frequency matches a listed choice.
                var code = RxTPLCode.ValueChoiceMap.FindStringValueByCPValue(ConverterUtil.CodeFreqConvert(FrequencyHz.Value));
                if (BlElementsConst.ChoiceNotFound.Key != code && itemValue == CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.CP_RXTPLCODE_NOT_SUPPORT_ERROR);
                    return false;
                }
            }
            return true;
        }

        [HostNode("PassiveValueSetter", "CP_RXTPLCODE")]
        public static void TPLCode_ValueSetter(INode self)
        {
            var RxTPLCode = self.Cast<IListField>();
            if (!self.RxSquelchTypeIsTpl())
            {
                RxTPLCode.Reset();
            }
            else
            {
                var FrequencyHz = self.GetSiblingNotNull<IDecimalField>("CP_RXTPLFREQ");
                // This is the reverse of TPLFrequency_Hz_Rx_ValueSetter. A frequency with no
                // matching choice sets the code to blank, and a blank code makes the frequency
                // setter leave the frequency alone, so an unlisted frequency survives both
                // setters.
                var code = RxTPLCode.ValueChoiceMap.FindStringValueByCPValue(ConverterUtil.CodeFreqConvert(FrequencyHz.Value));
                if (BlElementsConst.ChoiceNotFound.Key == code)
                {
                    RxTPLCode.Value = CP_RXTPLCODE_Lov.ID_BLANK_VALUE.Key;
                    return;
                }
                // A matched frequency selects its list choice, which the frequency setter then
                // converts back to Hz.
                RxTPLCode.Value = code;
            }
        }

        [HostNode("Editable", "CP_RXTPLFREQINDEX")]
        public static bool TPLSetting_Editable(INode self)
        {
            return self.RxSquelchTypeIsTpl();
        }

        [HostNode("PassiveValueSetter", "CP_RXTPLFREQINDEX")]
        public static void TPLSetting_ValueSetter(INode self)
        {
            if (!self.RxSquelchTypeIsTpl())
            {
                var RxTPLSetting = self.Cast<IListField>();
                RxTPLSetting.Reset();
            }
        }

        [HostNode("Editable", "CP_TXTTPLFREQ")]
        public static bool TPLFrequency_Hz_Editable(INode self)
        {
             return self.TxSquelchTypeIsTpl();
        }

        [HostNode("PassiveValueSetter", "CP_TXTTPLFREQ")]
        public static void TPLFrequency_Hz_ValueSetter(INode self)
        {
            var FrequencyHz = self.Cast<IDecimalField>();

            var TxTPLCode = self.GetSiblingNotNull<IListField>("CP_TXTPLCODE");
            // Unlike the Rx setter, the Tx code value is compared directly, without ToString.
            var code = TxTPLCode.Value;

            if (!self.TxSquelchTypeIsTpl())
            {
                FrequencyHz.Reset();
            }
            else if (code != CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key)
            {
                // The Tx frequency is derived the same way as Rx: from the selected code's CP
                // value, only when the code is not blank.
                var CPValue = TxTPLCode.GetCPValueFromListField();
                FrequencyHz.Value = ConverterUtil.FreqCodeConvert(CPValue);
            }
    
        }

        [HostNode("Editable", "CP_TXTPLCODE")]
        public static bool TPLCode_CP_TXTPLCODE_Edit(INode self)
        {
            return self.TxSquelchTypeIsTpl();
        }

        [HostNode("PassiveValueSetter", "CP_TXTPLCODE")]
        public static void TPLCode_CP_TXTPLCODE_ValueSetter(INode self)
        {
            var TxTPLCode = self.Cast<IListField>();
            if (!self.TxSquelchTypeIsTpl())
            {
                TxTPLCode.Reset();
            }
            else
            {
                var FrequencyHz = self.GetSiblingNotNull<IDecimalField>("CP_TXTTPLFREQ");
                // This mirrors the Rx code setter against the CP_TXTTPLFREQ frequency: no matching
                // choice gives blank, and a match gives that choice.
                var code = TxTPLCode.ValueChoiceMap.FindStringValueByCPValue(ConverterUtil.CodeFreqConvert(FrequencyHz.Value));
                if (BlElementsConst.ChoiceNotFound.Key == code)
                {
                    TxTPLCode.Value = CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key;
                    return;
                }
                TxTPLCode.Value = code;
            }
        }

        [HostNode("Valid_ItemValue", "CP_TXTPLCODE")]
        public static bool TPLCode_CP_TXTPLCODE_validitem(INode self, string itemValue)
        {
            var TxTPLCode = self.Cast<IListField>();
            if (self.TxSquelchTypeIsTpl())
            {
                var FrequencyHz = self.GetSiblingNotNull<IDecimalField>("CP_TXTTPLFREQ");
                // The Tx counterpart of TPLCode_validitem refuses a blank code while CP_TXTTPLFREQ
                // matches a listed choice; when Tx squelch is not TPL, every value passes.
                var code = TxTPLCode.ValueChoiceMap.FindStringValueByCPValue(ConverterUtil.CodeFreqConvert(FrequencyHz.Value));
                if (BlElementsConst.ChoiceNotFound.Key != code && itemValue == CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.CP_TXTPLCODE_NOT_SUPPORT_ERROR);
                    return false;
                }
            }
            return true;
        }

        [HostNode("Editable", "CP_REVBURST")]
        public static bool TPLReverseBurst_Utility_edit(INode self)
        {
            return self.TxSquelchTypeIsTpl();
        }

        [HostNode("PassiveValueSetter", "CP_REVBURST")]
        public static void TPLReverseBurst_ValueSetter(INode self)
        {
            // Calls its own Editable method instead of repeating the squelch test, so the lock and
            // the reset cannot drift apart.
            if (!TPLReverseBurst_Utility_edit(self))
            {
                var protectListField = self.Cast<IListField>();
                protectListField.Reset();
            }
        }

        [HostNode("Editable", "CP_TXTPLFREQINDEX")]
        public static bool TPLSetting_CP_TXTPLFREQINDEX_Editable(INode self)
        {
            // Needs both IsRxTx and Tx TPL squelch, while its setter resets only on the squelch
            // test.
            return self.IsRxTx() && self.TxSquelchTypeIsTpl();
        }

        [HostNode("PassiveValueSetter", "CP_TXTPLFREQINDEX")]
        public static void TPLSetting_CP_TXTPLFREQINDEX_ValueSetter(INode self)
        {
            if (!self.TxSquelchTypeIsTpl())
            {
                var TxTPLSetting = self.Cast<IListField>();
                TxTPLSetting.Reset();
            }
        }

        [HostNode("Valid", "CP_TOCEN")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MATRIX)]
        public static bool DPLTurn_OffCode_valid(INode self)
        {
            var DPLTurnOffCode = self.Cast<IBoolField>();
            // Only Rx-only channels are checked; on them a false CP_TOCEN is rejected with
            // CP_TOCEN_INVALID, for the MATRIX product this method is tagged with.
            if (self.IsRxOnly() && !DPLTurnOffCode.Value)
            {
                self.SendInvalidError(CPSErrorCodes.CP_TOCEN_INVALID);
                return false;
            }
            return true;
        }

        [HostNode("Editable", "CP_SQUELCHLEVELSETTING")]
        public static bool SquelchLevel_Editable(INode self)
        {
            // Editable only when CP_SQUELCHPLUS equals SPECIFIC; this class has no setter that
            // resets it when locked.
            return self.ListFieldEquals("CP_SQUELCHPLUS", CP_SQUELCHPLUS_Lov.SPECIFIC.Key);
        }
    }
}
