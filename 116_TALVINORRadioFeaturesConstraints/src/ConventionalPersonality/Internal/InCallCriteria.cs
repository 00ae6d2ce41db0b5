using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using static TALVINOR.RadioFeatures.Utility.ChannelTypeOfFieldIFieldExtensions;

using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    /// <summary>
    /// <para>Listener of event 'CP_MYCALLADCRTR.Default':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on In-Call Criteria Option.</description></item>
    /// </list>
    /// <para>Listener of event 'CP_TXINHXPLEN.ValidItem':</para>
    /// <list type="number">
    /// <item><description>1. Combination: In-Call Criteria and Channel Types, defect SDM00487939.</description></item>
    /// </list>
    /// </summary>
    /// <param name="self"></param>
    [ConstraintSettingClass(nameof(RFConstants.ConstraintSettingConstants.ConventionalPersonality), ConstraintLevel.SystemWide)]
    public static class InCallCriteria
    {
        #region Fix in upper level

        /// <summary>
        /// Dependency on In -Call Criteria Option.
        /// </summary>
        /// <param name="self">default field.</param>
        /// <returns>default value.</returns>

        [HostNode("Default", NodeNames.CP_MYCALLADCRTR)]
        public static string InCallCriteria_Defaut(INode self)
        {
            // Channel types that match neither branch fall back to the original default.
            var field = self.Cast<IListField>();
            var ret = field.DefaultOriginal;
            //If the "Channel Tyep" is "Capacity Max- General Voice or Data", the "My Call":
            if (field.IsInCapmaxChannel())
            {
                // The Capacity Max check must come first, because those channels may also match
                // CapMaxAll and would otherwise get Follow Admit Criteria.
                ret = CP_MYCALLADCRTR_Lov.POLITE.Key;
            }
            else if (field.IsInChannel(ChannelTypes.Capmax))
            {
                // Applies to the other channels in the CapMaxAll group.
                ret = CP_MYCALLADCRTR_Lov.FOLLOW_ADMIT_CRITERIA.Key;
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Combination: In-Call Criteria and Channel Types.
        /// SDM00487939
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [HostNode("Valid_ItemValue", NodeNames.CP_TXINHXPLEN)]
        public static bool AdmitCriteria_ValidItem(INode self, string value)
        {
            var field = self.Cast<IListField>();

            // The checks short-circuit in order, so only the first failing rule sends its error;
            // reordering them changes which error the user sees.
            return
                   AdmitCriteriaValidItemRxOnly(self, value, field) &&//Defect SDM00692960
                   AdmitCriteriaValidItem5Tone(self, value, field) &&//Defect SDM00458321
                   AdmitCriteriaValidItemAnalog(self, value, field) &&//Defect SDM00458363
                   AdmitCriteriaValidItemDigital(self, value, field) &&
                   AdmitCriteriaValidItemCapmax(self, value, field);
        }

        //CAPMAX
        //SDM00487955: Split 'Admit Criteria' from 'In-Call Criteria' in P4.3
        //It's no need to verify the related ChannelType because 
        //'CP_TXINHXPLEN' is both defined on 'CP_CONVDTAILS' and 'CAPMAX_GROUPVOICE'. 
        //The node 'CP_TXINHXPLEN' in this context means the InCall Criteria.
        private static bool AdmitCriteriaValidItemRxOnly(INode self, string value, IListField field)
        {
            // On a receive-only channel the field is hidden and read-only, so only its original
            // default value is accepted.
            if (self.IsRxOnly())
            {
                // This compares by ordinal, so any difference in case counts as a different value.
                if (value.NotEqualsOrdinal(field.DefaultOriginal))//Hidden, read-only
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaReadOnly);
                    return false;
                }
            }
            return true;
        }

        public static bool AdmitCriteriaValidItem5Tone(INode self, string value, IListField field)
        {
            if (field.IsIn5ToneChannel())
            {
                // Five-tone channels have no color code, so Match Color Code is rejected.
                if (value.EqualsOrdinal(CP_TXINHXPLEN_Lov.MTCHCLRCD.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaFor5Tone);
                    return false;
                }
            }
            return true;
        }

        public static bool AdmitCriteriaValidItemAnalog(INode self, string value, IListField field)
        {
            if (field.IsInAnalogChannel())
            {
                if (value.EqualsOrdinal(CP_TXINHXPLEN_Lov.MTCHCLRCD.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaForAnalog);
                    return false;
                }
                // On analog channels with carrier squelch there is no PL to match, so Correct PL
                // is rejected as well.
                if (self.RxSquelchTypeIsCsq())
                {
                    if (value.EqualsOrdinal(CP_TXINHXPLEN_Lov.ONCORRCTPL.Key))
                    {
                        self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaFor1102);
                        return false;
                    }
                }
            }
            return true;
        }

        public static bool AdmitCriteriaValidItemDigital(INode self, string value, IListField field)
        {
            // The data-channel group rejects Correct PL, and within it Capacity Max data types
            // also reject Always.
            if (field.IsInChannel(ChannelTypes.ForData))
            {
                if (value.EqualsOrdinal(CP_TXINHXPLEN_Lov.ONCORRCTPL.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaForData);
                    return false;
                }

                // This is the same Always rule as in AdmitCriteriaValidItemCapmax, but it sends a
                // different error code; which one the user sees depends on the check order above.
                if (field.IsInChannel(ChannelTypes.Capmax) &&
                    value.EqualsOrdinal(CP_TXINHXPLEN_Lov.ALWAYS.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaDataCapMax);
                    return false;
                }
            }
            return true;
        }

        public static bool AdmitCriteriaValidItemCapmax(INode self, string value, IListField field)
        {
            if (field.IsInCapmaxChannel())
            {
                if (value.EqualsOrdinal(CP_TXINHXPLEN_Lov.ALWAYS.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaForCapmax);
                    return false;
                }

                // This reuses the data-channel error code for Correct PL on Capacity Max channels.
                if (value.EqualsOrdinal(CP_TXINHXPLEN_Lov.ONCORRCTPL.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidAdmitCriteriaForData);
                    return false;
                }
            }
            return true;
        }
    }
}
