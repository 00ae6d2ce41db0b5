/*
 * Keeps the call ID field AU_CALLLSTID consistent with its sibling call type AU_CALLTYPE, and
 * fills the call alias from the contact name. The editable, setter, min, max and default hooks
 * each read AU_CALLTYPE afresh, so all five must agree when a call type is added or changed. For
 * the analog all-system call the ID is pinned: it is not editable, it is forced to 65535, and its
 * min, max and default are all 65535. Group and private calls get their own ID ranges, and any
 * other type falls back to 1 through 65535.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.MDCCalls
{
    [ConstraintSettingClass("MDCCalls", ConstraintLevel.Internal)]
    public static class MdcCallsInternal
    {
        [ReferSet("PCRContacts")]
        [HostNode(HostingType.PassiveValueSetter, "AU_CALLALIAS")]
        public static void ContactName_ValueSetter(INode self)
        {
            // The alias is set passively from the referenced contact name by the shared utility.
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        [HostNode(HostingType.Editable, "AU_CALLLSTID")]
        public static bool CallID_Hex(INode self)
        {
            var isEditable = false;
            var callTy = self.GetSiblingNotNull<IListField>("AU_CALLTYPE");
            // Only the analog all-system call locks the ID; every other type, including ones not
            // listed here, leaves it editable.
            if(callTy.Value == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                isEditable = false;
            }
            else
            {
                isEditable = true;
            }

            return isEditable;
        }

        [HostNode(HostingType.PassiveValueSetter, "AU_CALLLSTID")]
        public static void CallID_Hex_Setter(INode self)
        {
            var callTy = self.GetSiblingNotNull<IListField>("AU_CALLTYPE");
            if (callTy.Value == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                // For other call types the setter leaves the value untouched, so the min and max
                // hooks govern it instead.
                self.Cast<IIntegerField>().Value = 65535;
            }
        }

        [HostNode(HostingType.Min, "AU_CALLLSTID")]
        public static int CallID_Hex_Min(INode self)
        {
            var callTy = self.GetSiblingNotNull<IListField>("AU_CALLTYPE");
            if (callTy.Value == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                return 65535;
            }
            // Group calls start at 0xE000; private calls and any other type start at 1.
            if (callTy.Value == AU_CALLTYPE_Lov.MDCGPCALL.Key)
            {
                return 0xE000;
            }
            else
            {
                return 1;
            }
        }

        [HostNode(HostingType.Max, "AU_CALLLSTID")]
        public static int CallID_Hex_Max(INode self)
        {
            var callTy = self.GetSiblingNotNull<IListField>("AU_CALLTYPE");

            // Example: a group call allows 0xE000 to 0xEFFF, a private call 1 to 0xDFFF, and a
            // type matched by none of these 1 to 65535, given the minimum above.
            if (callTy.Value == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                return 65535;
            }
            else if (callTy.Value == AU_CALLTYPE_Lov.MDCGPCALL.Key)
            {
                return 0xEFFF;
            }
            else if (callTy.Value == AU_CALLTYPE_Lov.MDCPRIVCALL.Key)
            {
                return 0xDFFF;
            }
            else
            {
                return 65535;
            }
        }

        [HostNode(HostingType.Default, "AU_CALLLSTID")]
        public static int CallID_Hex_Default(INode self)
        {
            var callTy = self.GetSiblingNotNull<IListField>("AU_CALLTYPE").Value;
            if (callTy == AU_CALLTYPE_Lov.MDCPRIVCALL.Key)
            {
                return 1;
            }
            if (callTy == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                return 65535;
            }

            // Private calls default to 1, the low end of their range. Group calls and unlisted
            // types keep the field's DefaultOriginal value.
            return self.Cast<IIntegerField>().DefaultOriginal;
        }
    }
}
