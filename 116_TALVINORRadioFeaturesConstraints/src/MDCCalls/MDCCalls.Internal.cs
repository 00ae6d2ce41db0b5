/*
 * Rule-level hooks for MDC call fields: the call alias is filled through FieldValueRelatedUtil,
 * and the call ID field AU_CALLLSTID takes its editability, forced value, minimum, maximum and
 * default from the sibling AU_CALLTYPE. An analog all-system call pins the ID at 0xFFFF: the field
 * is not editable, its minimum, maximum and default are all 0xFFFF, and the setter writes 65535. A
 * group call is limited to 0xE000–0xEFFF. A private call ranges from 0x0001 to 0xDFFF with default
 * 1. Any other type gets minimum 1, maximum 0xFFFF and the field's original default.
 */
namespace TALVINOR.RadioFeatures.Constraints.MDCCalls
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass("MDCCalls", ConstraintLevel.RULE)]
    public static class MDCCalls_Internal
    {
        #region ContactName-Valueset
        [ReferSet("PCRContacts")]
        [HostNode("PassiveValueSetter", "AU_CALLALIAS")]
        public static void ContactName_ValueSetter(INode self)
        {
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }
        #endregion

        #region CallIDHex
        [HostNode("Editable", "AU_CALLLSTID")]
        public static bool CallID_Hex(INode self)
        {
            bool flag = false;
            // Assumes the AU_CALLTYPE sibling exists and is an IListField; otherwise the as cast
            // yields null and reading Value throws.
            var callTypeValue = (self.GetSibling("AU_CALLTYPE") as IListField).Value;

            // Only the analog all-system call locks the ID, because its value is fixed at 0xFFFF
            // by the setter, Min and Max below.
            if (callTypeValue == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }

            return flag;
        }

        [HostNode("PassiveValueSetter", "AU_CALLLSTID")]
        public static void CallID_Hex_Setter(INode self)
        {
            var callTypeValue = (self.GetSibling("AU_CALLTYPE") as IListField).Value;

            // Other call types leave the current ID untouched, so the setter only forces the
            // analog all-call value.
            if (callTypeValue == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                (self as IIntegerField).Value = 65535;
            }
        }

        [HostNode("Min", "AU_CALLLSTID")]
        public static int CallID_Hex_Min(INode self)
        {
            var callTypeField = self.GetSibling("AU_CALLTYPE") as IListField;

            // Example: a group call gives minimum 0xE000 (57344); together with maximum 0xEFFF
            // (61439) that allows 4096 IDs.
            if (callTypeField.Value == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                return 0xFFFF;
            }
            else if (callTypeField.Value == AU_CALLTYPE_Lov.MDCGPCALL.Key)
            {
                return 0xE000;
            }
            else
            {
                // Private calls and any other type start at 1, so ID 0 is never allowed.
                return 0x0001;
            }
        }

        [HostNode("Max", "AU_CALLLSTID")]
        public static int CallID_Hex_Max(INode self)
        {
            var callTypeField = self.GetSibling("AU_CALLTYPE") as IListField;

            if (callTypeField.Value == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                return 0xFFFF;
            }
            else if (callTypeField.Value == AU_CALLTYPE_Lov.MDCGPCALL.Key)
            {
                return 0xEFFF;
            }
            else if (callTypeField.Value == AU_CALLTYPE_Lov.MDCPRIVCALL.Key)
            {
                // A private call ends at 0xDFFF (57343), just below where the group range starts
                // at 0xE000.
                return 0xDFFF;
            }

            // Unlisted call types fall through to the full upper bound 0xFFFF.
            return 0xFFFF;
        }

        [HostNode("Default", "AU_CALLLSTID")]
        public static int CallID_Hex_Default(INode self)
        {
            string oricallTypeValue = (self.GetSibling("AU_CALLTYPE") as IListField).Value;

            if (oricallTypeValue == AU_CALLTYPE_Lov.MDCPRIVCALL.Key)
            {
                return 1;
            }
            else if (oricallTypeValue == AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                return 0xFFFF;
            }

            // Group calls and other types use the field's own original default rather than a value
            // chosen here.
            return (self as IIntegerField).DefaultOriginal;
        }
        #endregion
    }
}
