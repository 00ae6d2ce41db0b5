namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusCalls
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_CAPACITYPLUSCALLS, ConstraintLevel.Internal)]
    public static class CapacityPlusCallsInternal
    {
        [ReferSet(CommonConsDef.RECSETNAME_PCRCONTACTS)]
        [HostNode(NodeProperty.PassiveValueSetter, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLALIAS)]
        public static void ContactName_ValueSetter(INode self)
        {
            // Keeps the call alias filled from the contact name.
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        [HostNode(NodeProperty.Editable, "CAPPLUSUCL_CALLLSTID")]
        public static bool CallID_Editable(INode self)
        {
            var field = self.Cast<IField>();
            // The All Call ID is fixed, so it cannot be edited.
            return !field.IsInCapacityPlusAllCall();
        }

        [HostNode(NodeProperty.Min, "CAPPLUSUCL_CALLLSTID")]
        public static int CallID_Min(INode self)
        {
            var field = self.Cast<IField>();
            // Text message checks come first, so a text message ID never starts at 0.
            if (field.IsInCapacityPlusCall(CapacityPlusCallTypes.TextMessage))
            {
                return 1;
            }

            if (field.IsInCapacityPlusAllCall())
            {
                // Min, default and max are all 255 for an All Call, pinning its ID to that single
                // value.
                return 255;
            }
            
            return self.Cast<IIntegerField>().MinOriginal;
        }

        [HostNode(NodeProperty.Default, "CAPPLUSUCL_CALLLSTID")]
        public static int CallID_Default(INode self)
        {
            var field = self.Cast<IIntegerField>();
            if (field.IsInCapacityPlusAllCall())
            {
                return 255;
            }

            return field.DefaultOriginal;
        }

        [HostNode(NodeProperty.Max, "CAPPLUSUCL_CALLLSTID")]
        public static int CallID_Max(INode self)
        {
            var field = self.Cast<IField>();
            // Group calls stop at 254 so that they never reach 255, the All Call ID.
            if (field.IsInCapacityPlusGroupCall())
            {
                return 254;
            }

            if (field.IsInCapacityPlusAllCall())
            {
                return 255;
            }

            if (field.IsInCapacityPlusCall(CapacityPlusCallTypes.ManualDial))
            {
                // Manual dial allows the full 16-bit range up to 65535.
                return 65535;
            }

            return self.Cast<IIntegerField>().MaxOriginal;
        }

        /// <summary>
        ///   Connection Type field is non visible on capPlus call type "Data Call".
        /// </summary>
        /// <param name="self">
        ///   The self.
        /// </param>
        /// <param name="callType">
        ///   The callType.
        /// </param>
        /// <returns>
        ///   True or false.
        /// </returns>
        [HostNode(NodeProperty.WeakTypeTieredOut, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CONNECTTYPE)]
        public static bool ConnectionType_Visible(INode self, string callType)
        {
            // WeakTypeTieredOut receives the candidate call type, so a Data Call hides the
            // connection type before the type is saved.
            return !callType.IsCapacityPlusApplicable(CapacityPlusCallTypes.DataCall);
        }

        /// <summary>
        ///   Route Type field is non editable/non visible on capPlus call type "Telephone Call".
        /// </summary>
        /// <param name="self">
        ///   The self.
        /// </param>
        /// <param name="callType">
        ///   The callType.
        /// </param>
        /// <returns>
        ///   True or false.
        /// </returns>
        [HostNode(NodeProperty.WeakTypeTieredOut, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_ROUTETYPE)]
        public static bool RouterType_Visible(INode self, string callType)
        {
            // This checks the stored call type of the field rather than the callType argument.
            return !self.Cast<IField>().IsInCapacityPlusCall(CapacityPlusCallTypes.TelephoneCall);
        }

        /// <summary>
        ///   Call Receive Tone is non editable/non visible on capPlus call type "All Call".
        /// </summary>
        /// <param name="self">
        ///   The self.
        /// </param>
        /// <param name="callType">
        ///   The callType.
        /// </param>
        /// <returns>
        ///   True or false.
        /// </returns>
        [HostNode(NodeProperty.WeakTypeTieredOut, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLPRCDTNEN)]
        public static bool CallReceiveTone_Visible(INode self, string callType)
        {
            return !self.Cast<IField>().IsInCapacityPlusCall(CapacityPlusCallTypes.CapacityPlusAllCall);
        }

        /// <summary>
        ///   Call Receive Tone is checked by default on capPlus call type "Emergency Alarm".
        /// </summary>
        /// <param name="self">
        ///   The self.
        /// </param>
        /// <returns>
        ///   True or false.
        /// </returns>
        [HostNode(NodeProperty.Default, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLPRCDTNEN)]
        public static bool CallReceiveTone_Default(INode self)
        {
            var field = self.Cast<IField>();
            if (field.IsInCapacityPlusCall(CapacityPlusCallTypes.EmergencyAlarm))
            {
                // An Emergency Alarm defaults the tone on, and every other type keeps the field's
                // own default.
                return true;
            }

            return self.Cast<IBoolField>().DefaultOriginal;
        }

        /// <summary>
        ///   Ring Style field is not visible on capPlus call type "Text Message".
        /// </summary>
        /// <param name="self">
        ///   The self.
        /// </param>
        /// <param name="callType">
        ///   The callType.
        /// </param>
        /// <returns>
        ///   True or false.
        /// </returns>
        [HostNode(NodeProperty.WeakTypeTieredOut, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_RINGTYPE)]
        [HostNode(NodeProperty.WeakTypeTieredOut, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        public static bool RingStyle_Visible(INode self, string callType)
        {
            return !self.Cast<IField>().IsInCapacityPlusCall(CapacityPlusCallTypes.TextMessage);
        }

        /// <summary>
        ///   When RouteType is set as Radio check button, the callreceive tone, AllTone , TextMessageAlertTone is disabled
        /// </summary>
        /// <param name="self">
        ///   The self.
        /// </param>
        /// <returns>
        /// </returns>
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_RINGTYPE)]
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLPRCDTNEN)]
        public static bool RingStyle_Route_Editable(INode self)
        {
            // Ring type, text alert tone and call receive tone are editable only for a regular
            // route, and the route type sibling must exist.
            return self.GetSiblingNotNull<IListField>(CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_ROUTETYPE).Value == CAPPLUSUCL_ROUTETYPE_Lov.REGULAR.Key;
        }
    }
}
