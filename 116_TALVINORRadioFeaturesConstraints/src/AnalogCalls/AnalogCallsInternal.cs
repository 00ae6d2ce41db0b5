namespace TALVINOR.RadioFeatures.Constraints.AnalogCalls
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Utility;
    using TALVINOR.RadioFeatures.Consts;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_ANALOGCALLS, ConstraintLevel.Internal)]
    public static class AnalogCallsInternal
    {
        /// <summary>
        /// Sets the contact name.
        /// </summary>
        /// <param name="self">The self.</param>
        [ReferSet(CommonConsDef.RECSETNAME_PCRCONTACTS)]
        [HostNode(NodeProperty.PassiveValueSetter, CommonConsDef.NODENAME_ANALOGCALLS_TIIUCLELL_CALLALIAS)]
        public static void ContactName_ValueSetter(INode self)
        {
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        /// <summary>
        /// Determines whether the specified context is editable.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>
        ///   <c>true</c> if the specified context is editable; otherwise, <c>false</c>.
        /// </returns>
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_ANALOGCALLS_TIIUCLELL_CALLID)]
        public static bool CallID_Hex_Editable(INode self)
        {
            var callType = self.GetSiblingNotNull<IListField>(CommonConsDef.CONSTNAME_TIIUCLELL_CALLTYPE).Value;
            // The analog all-system call ID is fixed at 65534 by the minimum below, so it is not
            // editable.
            if (callType == TIIUCLELL_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calls the ID_ MDCGP_ hexadecimal_ max.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns></returns>
        [HostNode(NodeProperty.Max, CommonConsDef.NODENAME_ANALOGCALLS_TIIUCLELL_CALLID)]
        public static int CallID_Hex_Max(INode self)
        {
            var result = self.Cast<IIntegerField>().MaxOriginal;
            var callType = self.GetSiblingNotNull<IListField>(CommonConsDef.CONSTNAME_TIIUCLELL_CALLTYPE).Value;
            if (callType == TIIUCLELL_CALLTYPE_Lov.MDCGPCALL.Key)
            {
                // MDC group call IDs run from 57344 to 61439, which is 0xE000 to 0xEFFF, 4096
                // values.
                result = 61439;
            }

            return result;
        }

        /// <summary>
        /// Calls the ID_ MDCGP_ hexadecimal_ minimum.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns></returns>
        [HostNode(NodeProperty.Min, CommonConsDef.NODENAME_ANALOGCALLS_TIIUCLELL_CALLID)]
        public static int CallID_Hex_Min(INode self)
        {
            var result = self.Cast<IIntegerField>().MinOriginal;
            var callTypeField = self.GetSiblingNotNull<IListField>(CommonConsDef.CONSTNAME_TIIUCLELL_CALLTYPE);
            if (callTypeField.Value == TIIUCLELL_CALLTYPE_Lov.MDCGPCALL.Key)
            {
                result = 57344;
            }
            else if (callTypeField.Value == TIIUCLELL_CALLTYPE_Lov.ANLGALLSYSCALL.Key)
            {
                // The all-system call takes 65534 as its minimum, and its maximum stays the
                // field's original one.
                result = 65534;
            }

            return result;
        }
    }
}
