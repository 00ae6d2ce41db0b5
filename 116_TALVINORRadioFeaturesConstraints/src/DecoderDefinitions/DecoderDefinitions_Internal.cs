/*
 * Holds the internal rules for one decoder definition record. Most rules read the sibling "Decode
 * As" list value through GetDecoderType. Editable rules return false for listed decode types, and
 * PassiveValueSetter rules for several of the same fields reset or force their value under
 * matching types. Decoder sequence 3 and group sequences 2 and 3 depend instead on whether
 * sequence 2 or 3 is empty. Sequence strings go through one shared formatter both in the pre-set
 * check and in the conversion for storage.
 */
using BL.Core.Interface;

using Pritatro.Common.CustomException;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitions
{
    [ConstraintSettingClass("DecoderDefinitions", ConstraintLevel.Internal)]
    public static class DecoderDefinitions_Internal
    {
        #region Private function
        /// <summary>
        /// Returns the selected value of the sibling decode-type list field in the same record.
        /// Callers compare it with S5DECODER_DECTYPE_Lov keys using string ==, which is an ordinal
        /// comparison, and they rely on the sibling existing as an IListField.
        /// </summary>
        private static string GetDecoderType(INode self)
        {
            var decStsObj = self.GetSibling(NodePath.Node_S5DECODER_DECTYPE) as IListField;
            return decStsObj.Value;
        }
        #endregion

        #region 约束函数 CallForwardingAcknowledge_Editable的Editable约束
        /// <summary>
        /// <para>CallForwardingAcknowledge_Editable的Editable约束，</para>
        /// <para>根据“Decode As”字段可选值确定CallForwardingAcknowledge是否需要被禁用。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_CALLFWACKITEM)]
        [HostNode("Editable", NodePath.Node_S5DECODER_AUTOACKITEM)]
        public static bool CallForwardingAcknowledge_Editable(INode self)
        {
            // This one rule serves both the call-forward acknowledge and auto acknowledge nodes,
            // which lock under the two ACK1 types. AutoAcknowledge_ValueSetter resets auto
            // acknowledge under the same two types, so its locked value returns to the default.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 约束函数ExternalAlarm_Editable/ValueSetter的Editable约束
        /// <summary>
        /// <para>ExternalAlarm_Editable的Editable约束，</para>
        /// <para>根据“Decode As”字段可选值确定ExternalAlarm是否需要被禁用。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_EXTALM)]
        public static bool ExternalAlarm_Editable(INode self)
        {
            // Four types lock the field: STUN, SILENTINTERROGATE and both ACK1 types. Any other
            // value, including an unlisted or empty one, leaves it editable.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.STUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// <para>ExternalAlarm_ValueSetter的ValueSetter约束，</para>
        /// <para>根据“Decode As”字段可选值确定ExternalAlarm是否需要被重置。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("PassiveValueSetter", NodePath.Node_S5DECODER_EXTALM)]
        public static void ExternalAlarm_ValueSetter(INode self)
        {
            // The type list matches ExternalAlarm_Editable, so the field is reset whenever it is
            // locked. The two lists have to change together, or a locked field could keep a value
            // the user set.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.STUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                (self as IBoolField).Reset();
            }
        }
        #endregion

        #region 约束函数 ValueSetter/Editable/AutoResetStart
        /// <summary>
        /// <para>AutoResetStart_Editable的Editable约束，</para>
        /// <para>根据“Decode As”字段可选值 AutoResetStart是否需要被禁用。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_AUTORSTSTART)]
        [HostNode("Editable", NodePath.Node_S5DECODER_CALLBK)]
        [HostNode("Editable", NodePath.Node_S5DECODER_MATCHENCTELETYPEITEM)]
        public static bool AutoResetStart_Editable(INode self)
        {
            // This rule is shared by the AUTORSTSTART, CALLBK and MATCHENCTELETYPEITEM nodes. Five
            // types lock them: STUN, CLEARDOWN, SILENTINTERROGATE and both ACK1 types.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.STUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// <para>AutoResetStart_ValueSetter的ValueSetter约束，</para>
        /// <para>根据“Decode As”字段可选值 确定AutoResetStart是否需要重置(stun,cleardown,silent interrogation和ring设置为cleared,authorised设置为set).</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("PassiveValueSetter", NodePath.Node_S5DECODER_AUTORSTSTART)]
        public static void AutoResetStart_ValueSetter(INode self)
        {
            // Unlike the other setters, this one assigns a value instead of calling Reset. Four of
            // the locked types force false, while ACK1AUTHORISATION forces true, so the locked
            // field still shows a fixed state. Any other type leaves the current value unchanged.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.STUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                (self as IBoolField).Value = false;
            }
            else if (decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key)
            {
                (self as IBoolField).Value = true;
            }
        }
        #endregion

        #region 约束函数 CallAnswerTimer_Editable/ValueSetter Editable/Valuesetter
        /// <summary>
        /// <para>CallAnswerTimer_Editable的Editable约束，</para>
        /// <para>根据“Decode As”字段可选值确定CallAnswerTimer是否需要被禁用。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_CALLANSST)]
        public static bool CallAnswerTimer_Editable(INode self)
        {
            // Six types lock the call answer timer, the widest list in this class. It is the five
            // that lock AutoResetStart_Editable plus UNSTUN.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.STUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.UNSTUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// <para>CallAnswerTimer_ValueSetter的ValueSetter约束，</para>
        /// <para>根据“Decode As”字段可选值重置CallAnswerTimer到默认值。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("PassiveValueSetter", NodePath.Node_S5DECODER_CALLANSST)]
        public static void CallAnswerTimer_ValueSetter(INode self)
        {
            // Uses the same six types as CallAnswerTimer_Editable, so the timer is reset exactly
            // when it is locked. The reset goes through IBoolField, so the node has to implement
            // that interface.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.STUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.UNSTUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key)
            {
                (self as IBoolField).Reset();
            }
        }
        #endregion

        #region 约束函数 CallBack_ValueSetter ValueSetter
        /// <summary>
        /// <para>CallBack_ValueSetter的ValueSetter约束，</para>
        /// <para>根据“Decode As”字段可选值重置CallBack到默认值。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("PassiveValueSetter", NodePath.Node_S5DECODER_CALLBK)]
        public static void CallBack_ValueSetter(INode self)
        {
            // Uses the same five types as AutoResetStart_Editable, which also governs whether the
            // CALLBK node is editable, so call back is reset exactly when it is locked.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.STUN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.CLEARDOWN.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                (self as IBoolField).Reset();
            }
        }
        #endregion

        #region 约束函数 AutoAcknowledge_ValueSetter Editable/ValueSetter
        /// <summary>
        /// <para>AutoAcknowledge_ValueSetter的ValueSetter约束，</para>
        /// <para>根据“Decode As”字段可选值重置AutoAcknowledge到默认值。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("PassiveValueSetter", NodePath.Node_S5DECODER_AUTOACKITEM)]
        public static void AutoAcknowledge_ValueSetter(INode self)
        {
            // Resets through IRefField, because the auto acknowledge node is a reference field.
            // This happens under the two ACK1 types, which are the ones that lock it through
            // CallForwardingAcknowledge_Editable.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1AUTHORISATION.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                (self as IRefField).Reset();
            }
        }
        #endregion

        #region 约束函数 AutoAcknowledge_ValidItem
        /// <summary>
        /// <para>AutoAcknowledge_ValidItem的约束，</para>
        /// <para>根据“Decode As”字段可选值重置AutoAcknowledge可选值。</para>
        /// </summary>
        /// <param name="self">当前节点</param>
        /// <param name="itemValue">值</param>
        /// <returns></returns>
        [HostNode("Valid_PrependValue", NodePath.Node_S5DECODER_AUTOACKITEM)]
        public static bool AutoAcknowledge_ValidItem(INode self, string itemValue)
        {
            // Under SILENTINTERROGATE the NONE item is refused with an error, so an auto
            // acknowledge option other than NONE has to be chosen for that decode type. Every
            // other pair of type and item passes.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key && itemValue == S5DECODER_AUTOACKITEM_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.DECODER_AUTO_ACK_EXCEPTION);
                return false;
            }

            return true;
        }
        #endregion

        #region 约束函数 DecoderSequence3 Editable/ValueSetter
        /// <summary>
        /// <para>DecoderSequence3的Editable约束，</para>
        /// <para>DecoderSequence2为空时，不允许设置DecoderSequence3的值。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_DECSEQ3)]
        public static bool DecoderSequence3_Editable(INode self)
        {
            // Reads sibling sequence 2 by its node path.
            var decSeq2Obj = self.GetSibling(NodePath.Node_S5DECODER_DECSEQ2) as IStrField;
            // The whitespace test covers the empty test, so a null, empty or whitespace-only
            // sequence 2 locks sequence 3. Example: "  " locks it, while "1" leaves it editable.
            if ((string.IsNullOrEmpty(decSeq2Obj.Value) == true) || (string.IsNullOrWhiteSpace(decSeq2Obj.Value) == true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// <para>DecoderSequence3的ValueSetter约束，</para>
        /// <para>DecoderSequence2为空时，对DecoderSequence3的值进行重置。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("PassiveValueSetter", NodePath.Node_S5DECODER_DECSEQ3)]
        public static void DecoderSequence3_ValueSetter(INode self)
        {
            // Uses the same blank test as DecoderSequence3_Editable, so sequence 3 is cleared
            // whenever it is locked and cannot keep a value without a second sequence.
            var decSeq2Obj = self.GetSibling(NodePath.Node_S5DECODER_DECSEQ2) as IStrField;
            if ((string.IsNullOrEmpty(decSeq2Obj.Value) == true) || (string.IsNullOrWhiteSpace(decSeq2Obj.Value) == true))
            {
                (self as IStrField).Reset();
            }
        }
        #endregion

        #region 约束函数 GroupSequence1 Editable
        /// <summary>
        /// <para>GroupSequence1_Editable的Editable约束，</para>
        /// <para>根据“Decode As”字段可选值确定是否需要被禁用。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_S1GRPEN)]
        public static bool GroupSequence1_Editable(INode self)
        {
            // Only SILENTINTERROGATE and ACK1RINGING lock group sequence 1. Unlike groups 2 and 3,
            // it does not depend on its sequence having a value.
            string decodeEleValue = GetDecoderType(self);
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 约束函数 GroupSequence2 Editable
        /// <summary>
        /// <para>GroupSequence2_Editable的Editable约束，</para>
        /// <para>根据“Decode As”字段可选值确定是否需要被禁用,同时根据DecoderSequence2的值。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_S2GRPEN)]
        public static bool GroupSequence2_Editable(INode self)
        {
            string decoderSequence2 = string.Empty;
            // The empty initial value is overwritten at once with the value of the sibling
            // sequence 2 field.
            decoderSequence2 = (self.GetSibling(NodePath.Node_S5DECODER_DECSEQ2) as IStrField).Value;
            string decodeEleValue = GetDecoderType(self);
            // Only IsNullOrEmpty is tested here, so a whitespace-only sequence 2 keeps group 2
            // editable, although it locks sequence 3.
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key
                || string.IsNullOrEmpty(decoderSequence2))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 约束函数 GroupSequence3 Editable
        /// <summary>
        /// <para>GroupSequence3_Editable的Editable约束，</para>
        /// <para>根据“Decode As”字段可选值确定是否需要被禁用,同时根据DecoderSequence3的值。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodePath.Node_S5DECODER_S3GRPEN)]
        public static bool GroupSequence3_Editable(INode self)
        {
            string decoderSequence3 = string.Empty;
            // Group 3 depends on sequence 3 in the same way that group 2 depends on sequence 2.
            decoderSequence3 = (self.GetSibling(NodePath.Node_S5DECODER_DECSEQ3) as IStrField).Value;
            string decodeEleValue = GetDecoderType(self);
            // Sequence 3 is itself locked and reset when sequence 2 is blank, so after that reset
            // a blank sequence 2 also leads to group 3 being locked.
            if (decodeEleValue == S5DECODER_DECTYPE_Lov.SILENTINTERROGATE.Key
                || decodeEleValue == S5DECODER_DECTYPE_Lov.ACK1RINGING.Key
                || string.IsNullOrEmpty(decoderSequence3))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 约束函数 DecoderSequence1/2/3 ValueConvertBack/PreCheck
        /// <summary>
        /// <para>DecoderSequence1/2/3的ValueConvertBack约束，</para>
        /// <para>格式化输入的值.</para>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">传入值</param>
        /// <returns></returns>
        [HostNode("ValueConverterToSetValue", NodePath.Node_S5DECODER_DECSEQ1)]
        [HostNode("ValueConverterToSetValue", NodePath.Node_S5DECODER_DECSEQ2)]
        [HostNode("ValueConverterToSetValue", NodePath.Node_S5DECODER_DECSEQ3)]
        public static string DecoderSequence1_ValueConvertBack(INode self, string value)
        {
            // Runs for all three sequences when a value is converted for storing, so the stored
            // text is the shared formatter's output for that node's MaxLength.
            return GetFormatedSequence(self, value);
        }

        /// <summary>
        /// <para>DecoderSequence1的PreCheck约束，</para>
        /// <para>不能为空。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">设置的值</param>
        /// <returns></returns>
        [HostNode("PreCheck4SetValue", NodePath.Node_S5DECODER_DECSEQ1)]
        public static bool DecoderSequence1_PreCheck(INode self, string value)
        {
            // Only sequence 1 has this pre-set check, so it is the only sequence refused when
            // blank. A whitespace-only input fails here with the empty message, not the format
            // message.
            if ((string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value)) == true)
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.DECODER_SEQUENCE_IS_EMPTY);
                return false;
            }

            // An empty result from the formatter counts as an invalid format, so a non-blank value
            // that formats to nothing is refused with its own error code. Both refusals are posted
            // as volatile error messages.
            if (GetFormatedSequence(self, value) == string.Empty)
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.DECODER_SEQUENCE_SEQUENCE_FORMAT_INVALID);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取操作数据
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string GetFormatedSequence(INode self, string value)
        {
            // MaxLength is taken from the node itself, so each sequence field passes its own
            // length limit to the formatter. The node has to implement IStrField.
            int maxLength = (self as IStrField).MaxLength;
            string valueAfterFormatted = string.Empty;
            valueAfterFormatted = SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value);
            // Both branches return the formatter's content. When it differs, the formatted string
            // is returned; when it is equal, the original reference is returned.
            if (value != valueAfterFormatted)
            {
                return valueAfterFormatted;
            }

            return value;
        }
        #endregion
    }
}
