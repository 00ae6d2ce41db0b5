/*
 * Validates a value picked for the CP_MYCALLADCRTR list field by chaining three checks, each of
 * which bans list values under certain channel or option conditions. The public entry point
 * combines them with short-circuit &&, so the first check that fails sends its own error code and
 * the later checks are skipped, which means at most one error is reported per call. The always and
 * capmax checks look at the field's channel, while the transmitter-interrupt check reads virtual
 * radio options through the node.
 */
using BL.Core.Interface;

using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass(ConstraintGroup.ConventionalPersonality, ConstraintLevel.External)]
    public static class InCallCriteria
    {

        [HostNode("Valid_ItemValue", "CP_MYCALLADCRTR")]
        [ReferSet("VirtualRadioOptions")]
        public static bool InCallCriteria_ValidItem(INode self, string value)
        {
            // The same field cast is shared by the first two checks, and the third takes the raw
            // node so it can reach the virtual options.
            IField field = self.Cast<IField>();
            return InCallCriteria_ValidItem_Always(field, value)
                   && InCallCriteria_ValidItem_Capmax(field, value)
                   && InCallCriteria_ValidItem_TxInterrupt(self, value);
        }


        private static bool InCallCriteria_ValidItem_Always(IField field, string value)
        {
            // Analog conventional, digital and TorlalioTrbo channels may not use the "always" choice.
            if (field.IsInChannel(ChannelTypes.AnalogConv
                                  | ChannelTypes.DigitalConv
                                  | ChannelTypes.TorlalioTrbo))
            {
                KeyValuePair<string, int?> item = CP_MYCALLADCRTR_Lov.ALWAYS;
                // The comparison is ordinal, so only an exact, case-matching key is rejected.
                if (item.Key.Equals(value, StringComparison.Ordinal))
                {
                    field.SendInvalidError(CPSErrorCodes.Relation202000501);
                    return false;
                }
            }
            return true;
        }

        private static bool InCallCriteria_ValidItem_Capmax(IField field, string value)
        {
            // Each branch bans exactly one value: capmax channels reject FOLLOW_ADMIT_CRITERIA,
            // and all other channels reject POLITE.
            if (field.IsInCapmaxChannel())
            {
                var item = CP_MYCALLADCRTR_Lov.FOLLOW_ADMIT_CRITERIA;
                if (item.Key.Equals(value, StringComparison.Ordinal))
                {
                    field.SendInvalidError(CPSErrorCodes.Relation202000502);
                    return false;
                }
            }
            else
            {
                KeyValuePair<string, int?> item = CP_MYCALLADCRTR_Lov.POLITE;
                if (item.Key.Equals(value, StringComparison.Ordinal))
                {
                    field.SendInvalidError(CPSErrorCodes.Relation202000503);
                    return false;
                }
            }
            return true;
        }

        private static bool InCallCriteria_ValidItem_TxInterrupt(INode self, string value)
        {
            KeyValuePair<string, int?> item = CP_MYCALLADCRTR_Lov.TRANSMITTER_INTERRUPT;
            // Any value other than TRANSMITTER_INTERRUPT passes at once. The virtual options
            // fields are built only when the TX interrupt type is also not DMR standard.
            if (item.Key.EqualsOrdinal(value) && self.TxInterruptTypeIsNotDMRStandard())
            {
                var virtualOptionsFields = self.CreateVirtualOptionsFields();
                // The value is rejected only when MSI TI is off while DMR standard TI is on; every
                // other combination of the two flags passes.
                if (!virtualOptionsFields.MsiTIEnabled && virtualOptionsFields.DMRStandardTIEnabled)
                {
                    self.SendInvalidError(CPSErrorCodes.Relation202000504);
                    return false;
                }
            }
            return true;
        }
    }
}
