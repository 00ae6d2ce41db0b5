/*
 * Limits the CTMSG_MESSAGEMAXSENTLENGTH choice. The LONG key is accepted only when the first
 * VirtualRadioOptions record has OPTIONS_CFS_TMSMAXSEND280 set, and any other value passes.
 */
namespace TALVINOR.RadioFeatures.Constraints.TextMessages
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;

    [ConstraintSettingClassAttribute("TextMessages", ConstraintLevel.CPS)]
    public static class TextMessagesExternal
    {
        [ReferSetAttribute("VirtualRadioOptions", Optional = true)]
        [HostNodeAttribute("Valid_ItemValue", "CTMSG_MESSAGEMAXSENTLENGTH")]
        public static bool MessageMaxLength_ItemValue(INode self, string itemValue)
        {
            // Only the first record of the top-level set is read. When it is null, no check
            // applies and any value is accepted.
            IRecord record = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            if (record != null)
            {
                IBoolField boolField = record.GetFieldNotNull<IBoolField>("OPTIONS_CFS_TMSMAXSEND280");
                // A null flag field is treated like a false flag, so LONG is refused with the same
                // error.
                if (boolField != null)
                {
                    if (!boolField.Value && itemValue == CTMSG_MESSAGEMAXSENTLENGTH_Lov.LONG.Key)
                    {
                        self.SendInvalidError((CPSErrorCodes)208700101);
                        return false;
                    }
                }
                else if (itemValue == CTMSG_MESSAGEMAXSENTLENGTH_Lov.LONG.Key)
                {
                    self.SendInvalidError((CPSErrorCodes)208700101);
                    return false;
                }
            }
            return true;
        }
    }
}
