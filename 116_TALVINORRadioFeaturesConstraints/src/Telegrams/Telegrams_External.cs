/*
 * Validates the channel a user picks for the power-up and power-down automatic telegram revert
 * nodes. One method serves both nodes: it walks from the chosen zone item to its personality
 * record and rejects the channel at the first failed check, always with the same wrong-channel
 * error code.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.Telegrams
{
    /// <summary>
    /// Constraint of Telegrams.
    /// </summary>
    [ConstraintSettingClass("Telegrams", ConstraintLevel.Radio_Feature)]
    public static class Telegrams_External
    {
        /// <summary>
        /// Constraints for selecting channel for RC_POWERUPAUTOTELGRAMREVERTCHAN.
        /// </summary>
        /// <param name="self">RC_POWERUPAUTOTELGRAMREVERTCHAN node.</param>
        /// <param name="refRecord">record that a user selects.</param>
        /// <returns>true if the validation passes.</returns>
        [HostNode("Valid_Record", "RC_POWERUPAUTOTELGRAMREVERTCHAN")]
        [HostNode("Valid_Record", "RC_POWERDOWNAUTOTELGRAMREVERTCHAN")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        public static bool PowerUpAutoTelegramRevertChannel_ValidRecord(INode self, IRecord refRecord)
        {
            var perRecord = refRecord.GetReferPerosnalityOfZoneItem();
            // A zone item with no personality, or with one outside the ConventionalPersonality
            // set, is rejected before any of its fields is read.
            if (perRecord == null || perRecord.Parent.Name != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.TELEGRAM_POWERON_PRE_ACTION_WRONG_CHANNEL);
                return false;
            }

            // Only a SELECT5 personality type is accepted.
            if (!perRecord.IsChannelATypeOf(new KeyValuePair<string, int?>[] { CP_PERSTYPE_Lov.SELECT5 }))
            {
                self.SendInvalidError(CPSErrorCodes.TELEGRAM_POWERON_PRE_ACTION_WRONG_CHANNEL);
                return false;
            }

            var dualRxStandby = perRecord.GetField("CP_RXONLYEN") as IBoolField;
            // A channel with CP_RXONLYEN set is rejected. The field is cast with as and read
            // directly, so it must exist on the record.
            if (dualRxStandby.Value)
            {
                self.SendInvalidError(CPSErrorCodes.TELEGRAM_POWERON_PRE_ACTION_WRONG_CHANNEL);
                return false;
            }

            return true;
        }
    }
}
