using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.Telegrams
{
    /// <summary>
    /// Constraint of Telegrams.
    /// </summary>
    [ConstraintSettingClass("Telegrams", ConstraintLevel.Internal)]
    public static class Telegrams_Internal
    {
        /// <summary>
        /// Constraints for selecting channel for RC_POWERUPAUTOTELGRAM.
        /// </summary>
        /// <param name="self">RC_POWERUPAUTOTELGRAM node.</param>
        /// <param name="refRecord">record that a user selects.</param>
        /// <returns>true if the validation passes.</returns>
        [HostNode("Valid_Record", "RC_POWERUPAUTOTELGRAM")]
        [HostNode("Valid_Record", "RC_POWERDOWNAUTOTELGRAM")]
        [ReferSet("TelegramsListItems")]
        public static bool PowerUpAutoTelegram_ValidRecord(INode self, IRecord refRecord)
        {
            // A telegram that acknowledges with voice cannot be chosen as the power-up or
            // power-down automatic telegram.
            if (((IListField)refRecord.GetField("S5ENCTELEGRAM_ACK")).Value == S5ENCTELEGRAM_ACK_Lov.ACKWITHVOICE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.TELEGRAM_POWERON_PRE_ACTION_WRONG_ACK);
                return false;
            }

            return true;
        }
    }
}
