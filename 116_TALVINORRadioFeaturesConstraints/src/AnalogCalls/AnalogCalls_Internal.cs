using BL.Core.Interface;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using PCRConsts = TALVINOR.RadioFeatures.Consts;

using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.AnalogCalls
{
    #region AnalogCalls Internal Constraint Class
    /// <summary>
    /// Call ID limits and editability depend on the sibling call type, so changing the type
    /// re-evaluates them.
    /// </summary>
    [ConstraintSettingClass("AnalogCalls", ConstraintLevel.Internal)]
    public static class AnalogCalls_Internal
    {
        #region ValueSetter
        /// <summary>
        /// Set Call Alias based on Contact Name Selection
        /// </summary>
        /// <param name="self"></param>
        [HostNode("PassiveValueSetter", "TIIUCLELL_CALLALIAS")]
        [ReferSet("PCRContacts")]
        public static void ContactName_ValueSetter(INode self)
        {
            // Passive setter fills the call alias from the chosen contact, which is why
            // PCRContacts is referenced.
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }
        #endregion ValueSetter

        #region Editable
        /// <summary>
        /// CallID_Hex is uneditable when in All Call.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "TIIUCLELL_CALLID")]
        public static bool CallID_Hex_Editable(INode self)
        {
            // An all-system call uses a fixed ID, so the field is locked.
            var callTypeField = self.GetSibling("TIIUCLELL_CALLTYPE") as IListField;
            if (callTypeField.Value == TIIUCLELL_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
                return false;
            return true;
        }
        #endregion Editable

        #region MinMax
        /// <summary>
        /// Set the call id maximum value based on the call type.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Max", "TIIUCLELL_CALLID")]
        public static int CallID_Hex_Max(INode self)
        {
            // Other call types fall back to the field's own original maximum.
            var intField = self as IIntegerField;
            var origMax = intField.MaxOriginal;
            var callTypeField = self.GetSibling("TIIUCLELL_CALLTYPE") as IListField;
            // MDC group calls are limited to 0xE000 through 0xEFFF, a range of 4096 IDs.
            if (callTypeField.Value == TIIUCLELL_CALLTYPE_Lov.MDCGPCALL.Key)
                origMax = 0xEFFF;
            return origMax;
        }

        /// <summary>
        /// Set the call id minimum value based on the call type.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Min", "TIIUCLELL_CALLID")]
        public static int CallID_Hex_Min(INode self)
        {
            var intField = self as IIntegerField;
            int origMin = intField.MinOriginal;
            var callTypeField = self.GetSibling("TIIUCLELL_CALLTYPE") as IListField;
            // The minimum is raised for the same types, so a stored value below it becomes invalid
            // after the type changes.
            if (callTypeField.Value == TIIUCLELL_CALLTYPE_Lov.MDCGPCALL.Key)
                origMin = 0xE000;
            else if (callTypeField.Value == TIIUCLELL_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
                origMin = 0xFFFE;
            return origMin;
        }
        #endregion MinMax
    }
    #endregion AnalogCalls Internal Constraint Class
}
