/*
 * Handles the status code of a decoder status list item. Before a value is set, a blank value, or
 * one that the formatter turns into an empty string, is refused with its own volatile error. On
 * conversion the value is replaced by its formatted form. Both paths share GetFormatedSequence,
 * which restricts tokens to T1–T2 and U1–U8.
 */
using BL.Core.Interface;

using Pritatro.Common.CustomException;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderStatusListItems
{
    [ConstraintSettingClass("DecoderStatusListItems", ConstraintLevel.Internal)]
    public static class DecoderStatusListItems_Internal
    {
        #region 约束函数 StatusCode的Valid约束
        /// <summary>
        /// <para>StatusCode的PreCheck约束，</para>
        /// <para>不能为空。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">设置的值</param>
        /// <returns></returns>
        [HostNode("PreCheck4SetValue", NodePath.Node_S5DECSTSLDLL_5TSTSNUM)]
        public static bool Status_PreCheck(INode self, string value)
        {
            // The whitespace test covers the empty test, so whitespace-only input reports the
            // empty-status message rather than the invalid-sequence one.
            if ((string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value)) == true)
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.DECODER_STATUS_IS_EMPTY);
                return false;
            }

            // An empty formatter result is taken as an invalid sequence. Example: a value with no
            // T or U token of the allowed form can end up here.
            if (GetFormatedSequence(self, value) == string.Empty)
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.DECODER_STATUS_INVALID_SEQUENCE);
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
            int maxLength = (self as IStrField).MaxLength;
            // The same alternation is passed as both the token pattern and the separator pattern,
            // allowing T1, T2 and U1 through U8. Unlike the decoder-definition version, this call
            // supplies explicit patterns.
            string pattern = "(T[1-2])|(U[1-8])";
            string sepPattern = "(T[1-2])|(U[1-8])";
            string valueAfterFormatted = string.Empty;
            valueAfterFormatted = SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value, pattern, sepPattern);
            // Either branch returns the formatter's content, formatted using the node's MaxLength.
            if (value != valueAfterFormatted)
            {
                return valueAfterFormatted;
            }

            return value;
        }

        /// <summary>
        /// <para>StatusCode的ValueConvertBack约束，</para>
        /// <para>格式化输入的值.</para>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">传入值</param>
        /// <returns></returns>
        [HostNode("ValueConverterToSetValue", NodePath.Node_S5DECSTSLDLL_5TSTSNUM)]
        public static string Status_ValueConvertBack(INode self, string value)
        {
            // The stored status code is the formatted string, so both the check before setting and
            // the stored value go through the same rules.
            return GetFormatedSequence(self, value);
        }
        #endregion
    }
}
