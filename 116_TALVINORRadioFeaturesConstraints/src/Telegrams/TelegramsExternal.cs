/*
 * Validates the revert channel that the power-up and power-down auto-telegram fields point to, by
 * resolving the zone item record to its referenced personality. The channel is accepted only if
 * that personality exists, lives under ConventionalPersonality, is a 5-tone channel and is not
 * receive-only. Each failed check sends the same error code and returns false.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.Telegrams
{
    [ConstraintSettingClass("Telegrams", ConstraintLevel.External)]
    public static class TelegramsExternal
    {
        #region RC_POWERUPAUTOTELGRAMREVERTCHAN

        [HostNode("Valid_Record", "RC_POWERUPAUTOTELGRAMREVERTCHAN")]
        [HostNode("Valid_Record", "RC_POWERDOWNAUTOTELGRAMREVERTCHAN")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        public static bool PowerUpAutoTelegramRevertChannel_ValidRecord(INode self, IRecord refRecord)
        {
            var personality = refRecord.GetReferPerosnalityOfZoneItem();
            // The null test comes first so Parent is never read on a missing personality.
            if (personality == null || personality.Parent.Name != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEGRAMSPOWERUPAUTO_INVALID_REVERTCHANNEL);
                return false;
            }
            if (!personality.Is5ToneChannel())
            {
                self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEGRAMSPOWERUPAUTO_INVALID_REVERTCHANNEL);
                return false;
            }
            if (personality.GetFieldNotNull<IBoolField>("CP_RXONLYEN").Value)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEGRAMSPOWERUPAUTO_INVALID_REVERTCHANNEL);
                return false;
            }

            return true;
        }

        #endregion
    }
}
