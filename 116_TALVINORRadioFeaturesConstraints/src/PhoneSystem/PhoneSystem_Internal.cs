/*
 * Constrains preconfigured phone call entries and the deaccess code. The call type and call ID
 * follow an enable flag, an all-system call type requires a phone all-call switch on the parent,
 * and a blank deaccess code is refused before it is set.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PhoneSystem
{
    [ConstraintSettingClass("PhoneSystem", ConstraintLevel.InternalConstraint)]
    public static class PhoneSystem_Internal
    {
        [HostNode("Valid_ItemValue", "BRPC_DPPPRECFGCALLTYPE")]
        public static bool PreConfig_CallType_Valid(INode self, string value)
        {
            // Only DGTLALLSYSCALL is checked; every other call type value passes.
            if (value == BRPC_DPPPRECFGCALLTYPE_Lov.DGTLALLSYSCALL.Key)
            {
                // The all-call switch is read from the parent node rather than from a sibling.
                var data = self.Parent.GetField(Rec.BRPC_DPPPRECFG_Field.BRPC_PHONEALLCALLEN) as IBoolField;
                if(data.Value == false)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_206100101);
                }                
                
                // The result equals the switch, so the error is sent and false is returned exactly
                // when the switch is off.
                return data.Value;
            }
            return true;
        }

        [HostNode("Editable", "BRPC_DPPPRECFGCALLTYPE")]
        public static bool CallType_Editable(INode self)
        {
            var enable = self.GetSibling(Rec.BRPC_DPPPRECFG_Field.BRPC_DPPPRECFGEN) as IBoolField;
            return enable.Value;
        }

        [HostNode("Editable", "BRPC_DPPPRECFGCALLID")]
        public static bool CallID_Editable(INode self)
        {
            var enableField = self.GetSibling(Rec.BRPC_DPPPRECFG_Field.BRPC_DPPPRECFGEN) as IBoolField;
            var callTypeField = self.GetSibling(Rec.BRPC_DPPPRECFG_Field.BRPC_DPPPRECFGCALLTYPE) as IListField;

            // The call ID needs the enable flag and a call type other than DGTLALLSYSCALL, since
            // that call type has no ID to edit.
            return enableField.Value
                && callTypeField.Value != BRPC_DPPPRECFGCALLTYPE_Lov.DGTLALLSYSCALL.Key;
        }

        [HostNode("PreCheck4SetValue", "DTMFCLELL_DEACCCODE")]
        public static bool AccessCode_Repeater_PreCheckValue(INode self, string value)
        {
            // Whitespace-only input counts as empty and is refused with a fatal volatile message,
            // so the value is not set.
            if (value.Trim() == string.Empty)
            {
                self.PostVolatileMessage(MessageLevel.Fatal, CPSErrorCodes.ERR_206100201);
                return false;
            }
            return true;
        }
    }
}
