/*
 * Rejects a telegram list item chosen for the power-up or power-down auto telegram when its
 * S5ENCTELEGRAM_ACK is ACKWITHVOICE, sending an error and returning false; any other
 * acknowledgement value is accepted.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.Telegrams
{
    [ConstraintSettingClass("Telegrams", ConstraintLevel.Internal)]
    public static class TelegramsInternal
    {

        #region RC_POWERUPAUTOTELGRAM

        [HostNode("Valid_Record", "RC_POWERUPAUTOTELGRAM")]
        [HostNode("Valid_Record", "RC_POWERDOWNAUTOTELGRAM")]
        [ReferSet("TelegramsListItems")]
        public static bool PowerUpAutoTelegram_ValidRecord(INode self, IRecord refRecord)
        {
            if (refRecord.GetFieldNotNull<IListField>("S5ENCTELEGRAM_ACK").Value == S5ENCTELEGRAM_ACK_Lov.ACKWITHVOICE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_INVALID_TELEGRAMSLISTITEM_RIGHTSEQWITHACKON);
                return false;
            }

            return true;
        }
        #endregion
    }
}
