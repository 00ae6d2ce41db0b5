/*
 * Extension predicates on a conventional personality node. Each one reads a single list or bool
 * field by its node name and compares it with a fixed list-of-values key, so constraint rules can
 * test field states by a readable name.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    static class HandlerExtension
    {
        /// <summary>
        /// True when the transmit interrupt type field holds any key other than TTA_STANDARD, so
        /// every other choice counts as a match.
        /// </summary>
        public static bool TxInterruptTypeIsNotDMRStandard(this INode self)
        {
            return self.ListFieldNotEquals(ConventionalPersonalityNodeNames.CP_TRANSMITINTERRUPTTYPE, CP_TRANSMITINTERRUPTTYPE_Lov.TTA_STANDARD.Key);
        }

        /// <summary>
        /// True when the receive-only bool field is enabled; IsRxTx below tests the same field for
        /// the disabled state.
        /// </summary>
        public static bool IsRxOnly(this INode self)
        {
            return self.IsBoolFieldEnabled(ConventionalPersonalityNodeNames.CP_RXONLYEN);
        }

        public static bool IsRxTx(this INode self)
        {
            return self.IsBoolFieldDisabled(ConventionalPersonalityNodeNames.CP_RXONLYEN);
        }

        /// <summary>
        /// The two SFR tests read the same field against different keys, so at most one of them can
        /// be true for a given value, and any other value makes both false.
        /// </summary>
        public static bool SfrIsEnhanced(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_SFRENABLE, CP_SFRENABLE_Lov.SFR_ENHANCED.Key);
        }

        public static bool SfrIsCompatible(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_SFRENABLE, CP_SFRENABLE_Lov.SFR_COMPATIBLE.Key);
        }

        /// <summary>
        /// The receive and transmit squelch tests use separate fields, CP_XSQCHTY and CP_TXSQCHTY,
        /// so the receive and transmit squelch types are checked independently of each other.
        /// </summary>
        public static bool RxSquelchTypeIsCsq(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_XSQCHTY, CP_XSQCHTY_Lov.CSQ.Key);
        }

        public static bool RxSquelchTypeIsDpl(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_XSQCHTY, CP_XSQCHTY_Lov.DPL.Key);
        }

        public static bool RxSquelchTypeIsTpl(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_XSQCHTY, CP_XSQCHTY_Lov.TPL.Key);
        }

        public static bool TxSquelchTypeIsCsq(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_TXSQCHTY, CP_TXSQCHTY_Lov.CSQ.Key);
        }

        public static bool TxSquelchTypeIsDpl(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_TXSQCHTY, CP_TXSQCHTY_Lov.DPL.Key);
        }

        public static bool TxSquelchTypeIsTpl(this INode self)
        {
            return self.ListFieldEquals(ConventionalPersonalityNodeNames.CP_TXSQCHTY, CP_TXSQCHTY_Lov.TPL.Key);
        }
    }
}
