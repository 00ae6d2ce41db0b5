/*
 * Validates the proposed maximum sent length for text messages. The LONG choice is rejected, and
 * error E208700101 is reported on the node, unless the first VirtualRadioOptions record holds a
 * true OPTIONS_CFS_TMSMAXSEND280 flag. With no options record, every value passes.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using System;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.TextMessages
{
    [ConstraintSettingClass("TextMessages", ConstraintLevel.ExternalRemote)]
    public static class TextMessages_External
    {
        [HostNodeAttribute("Valid_ItemValue", "CTMSG_MESSAGEMAXSENTLENGTH")]
        [ReferSet("TextMessages")]
        [ReferSet("VirtualRadioOptions", Optional = true)]
        public static Boolean MessageMaxLength_ItemValue(INode self, string itemValue)
        {
            var option = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            if (option != null)
            {
                var maxSendCfs = option.GetField("OPTIONS_CFS_TMSMAXSEND280") as IBoolField;
                // A missing flag, or one that is not a boolean field, is treated like a false
                // flag, so the else branch repeats the same LONG check.
                if (maxSendCfs != null)
                {
                    if (!maxSendCfs.Value)
                    {
                        var valid = itemValue != CTMSG_MESSAGEMAXSENTLENGTH_Lov.LONG.Key;
                        if (!valid)
                        {
                            self.SendInvalidError(CPSErrorCodes.E208700101);
                        }
                        return valid;
                    }
                }
                else
                {
                    var valid = itemValue != CTMSG_MESSAGEMAXSENTLENGTH_Lov.LONG.Key;
                    if (!valid)
                    {
                        self.SendInvalidError(CPSErrorCodes.E208700101);
                    }
                    return valid;
                }
            }
            // Reached when the options record is absent or the flag is true, and the value is then
            // accepted whatever it is.
            return true;

        }
    }

}
