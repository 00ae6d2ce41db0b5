/*
 * Decides, for each telemetry list item, which fields may be edited and which values they accept,
 * based on the sibling TEL_HEADER, TEL_IOCONFIG and TEL_MODETYPE fields. Most Editable predicates
 * are paired with a PassiveValueSetter that resets the field once it is locked. For mode, channel
 * and target VIO, the pair shares one predicate, so the reset follows editability exactly. Headers
 * split into the three button keys and all others, which get the VIO rules. Validators report a
 * failure through SendInvalidError and return false.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.CustomException;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.TelemetryListItems
{
    /// <summary>
    /// Constraint of Telemetry List Items.
    /// </summary>
    [ConstraintSettingClass("TelemetryListItems", ConstraintLevel.Internal)]
    public static class TelemetryListItems_Internal
    {
        /// <param name="self">TEL_IOCONFIG name record.</param>
        /// <param name="itemValue">RF_IOCONFIG.</param>
        [HostNode("Valid_ItemValue", "TEL_IOCONFIG")]
        public static bool Action_ValidItemValue(INode self, string itemValue)
        {
            var headerItem = self.GetSibling("TEL_HEADER") as IListField;
            //List item which is valid for Button due to Tone Button XML.
            var actionItemsForButton = new List<string> { TEL_IOCONFIG_Lov.NOCONFIG.Key, TEL_IOCONFIG_Lov.PULSE.Key,
                                                        TEL_IOCONFIG_Lov.QUERYSTATUS.Key, TEL_IOCONFIG_Lov.PINVOLTHIGH.Key,
                                                        TEL_IOCONFIG_Lov.PINVOLTLOW.Key, TEL_IOCONFIG_Lov.TGLVOLTLVL.Key };
            //List items which is valid for VIO due to Tone VIO XML.
            var actionItemsForVIO = new List<string> { TEL_IOCONFIG_Lov.NOCONFIG.Key, TEL_IOCONFIG_Lov.CPBLEMAKEPULSE.Key, TEL_IOCONFIG_Lov.CPBLETGLPINVLT.Key,
                                                        TEL_IOCONFIG_Lov.CPBLESETPINVLT.Key, TEL_IOCONFIG_Lov.ANNCVIOSSTAT.Key, TEL_IOCONFIG_Lov.ANNCSTATTXT.Key,
                                                        TEL_IOCONFIG_Lov.PULSE.Key, TEL_IOCONFIG_Lov.PINVOLTHIGH.Key,
                                                        TEL_IOCONFIG_Lov.PINVOLTLOW.Key, TEL_IOCONFIG_Lov.TGLVOLTLVL.Key };

            // Any header other than the three button keys is checked against the VIO list.
            // Example: header TLMTRYBUTTON1 with CPBLEMAKEPULSE fails the button list, and a VIO
            // header with QUERYSTATUS fails the VIO list. NOCONFIG, PULSE, PINVOLTHIGH, PINVOLTLOW
            // and TGLVOLTLVL pass under either header kind.
            if (headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                if (!actionItemsForButton.Contains(itemValue))
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_LISTITEM_BUTTON_NOT_SUPPORT_CONFIGURATION);
                    return false;
                }
            }
            else
            {
                if (!actionItemsForVIO.Contains(itemValue))
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_LISTITEM_VIO_NOT_SUPPORT_CONFIGURATION);
                    return false;
                }
            }

            return true;
        }

        [HostNode("Editable", "TEL_PULWIDTH")]
        public static bool PulseTime_ms_Editable(INode self)
        {
            var headerItem = self.GetSibling("TEL_HEADER") as IListField;
            var enconfigItem = self.GetSibling("TEL_IOCONFIG") as IListField;

            // Pulse width is editable only for CPBLEMAKEPULSE on a non-button header, which is the
            // only header kind whose list allows that action.
            if (enconfigItem.Value == TEL_IOCONFIG_Lov.CPBLEMAKEPULSE.Key)
            {
                if (headerItem.Value != TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                    && headerItem.Value != TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                    && headerItem.Value != TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
                {
                    return true;
                }
            }
            // Any other action, and any button header, locks the pulse width.
            return false;
        }

        [HostNode("Editable", "TEL_MODETYPE")]
        public static bool Mode_Editable(INode self)
        {
            var ibItem = self.GetSibling("TEL_IOCONFIG") as IListField;
            // Of the actions named in this file, NOCONFIG and the three CPBLE ones keep the mode
            // locked; the other seven make it editable.
            if (ibItem.Value == TEL_IOCONFIG_Lov.PINVOLTHIGH.Key
                || ibItem.Value == TEL_IOCONFIG_Lov.PINVOLTLOW.Key
                || ibItem.Value == TEL_IOCONFIG_Lov.TGLVOLTLVL.Key
                || ibItem.Value == TEL_IOCONFIG_Lov.PULSE.Key
                || ibItem.Value == TEL_IOCONFIG_Lov.ANNCVIOSSTAT.Key
                || ibItem.Value == TEL_IOCONFIG_Lov.ANNCSTATTXT.Key
                || ibItem.Value == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
            {
                return true;
            }
            return false;
        }

        /// <param name="self">TEL_MODETYPE node.</param>
        [HostNode("PassiveValueSetter", "TEL_MODETYPE")]
        public static void Mode_ValueSetter(INode self)
        {
            // Reuses Mode_Editable, so the mode is reset exactly when it is locked.
            if (!Mode_Editable(self))
            {
                (self as IListField).Reset();
            }
        }

        /// <param name="self">TEL_MODETYPE node.</param>
        /// <param name="itemValue">TEL_MODETYPE value.</param>
        /// <returns>true if the validation passes.</returns>
        [HostNode("Valid_ItemValue", "TEL_MODETYPE")]
        [ProductCPVersion(Product = ProductFamily.PCR, Version = "10.00.00")]
        public static bool Mode_ValidItemValue(INode self, string itemValue)
        {
            // ID_LOCAL is accepted with only five actions: the editable set without ANNCVIOSSTAT
            // and ANNCSTATTXT. Example: with ANNCSTATTXT the mode is editable, yet choosing
            // ID_LOCAL is rejected.
            if (itemValue == TEL_MODETYPE_Lov.ID_LOCAL.Key)
            {
                var ibItem = self.GetSibling("TEL_IOCONFIG") as IListField;
                if (ibItem.Value != TEL_IOCONFIG_Lov.PINVOLTHIGH.Key
                    && ibItem.Value != TEL_IOCONFIG_Lov.PINVOLTLOW.Key
                    && ibItem.Value != TEL_IOCONFIG_Lov.TGLVOLTLVL.Key
                    && ibItem.Value != TEL_IOCONFIG_Lov.PULSE.Key
                    && ibItem.Value != TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_MODE_LOCAL_ID_UNSUPPORTED_IOCONFIG);
                    return false;
                }
            }

            return true;
        }

        [HostNode("Editable", "TEL_OTTRPIT_Zone")]
        [HostNode("Editable", "TEL_OTTRPIT")]
        public static bool Channel_Editable(INode self)
        {
            // One predicate serves both the channel node and its zone node.
            return ChannelEditable(self);
        }

        private static bool ChannelEditable(INode self)
        {
            var headerItem = self.GetSibling("TEL_HEADER") as IListField;
            var modeItem = self.GetSibling("TEL_MODETYPE") as IListField;

            // A channel applies only to a button item in one of the two digital modes, so VIO
            // items never get one.
            if (headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                if (modeItem.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key
                    || modeItem.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
                {
                    return true;
                }
            }
            return false;
        }

        [HostNode("PassiveValueSetter", "TEL_OTTRPIT")]
        [HostNode("PassiveValueSetter", "TEL_OTTRPIT_Zone")]
        public static void Channel_ValueSetter(INode self)
        {
            // Shares ChannelEditable with Channel_Editable, so the channel and its zone both reset
            // when either the header or the mode stops allowing them.
            if (!ChannelEditable(self))
            {
                (self as IRefField).Reset();
            }
        }

        /// <param name="self">a TEL_... node.</param>
        [HostNode("Editable", "TEL_DUCLITEM")]
        public static bool Call_Editable(INode self)
        {
            var modeItem = self.GetSibling("TEL_MODETYPE") as IListField;

            // The call is editable only in the two digital modes, the same modes in which the
            // external call check can pick a call set.
            if (modeItem.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key
                || modeItem.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                return true;
            }

            return false;
        }

        [HostNode("PassiveValueSetter", "TEL_DUCLITEM")]
        public static void Call_ValueSetter(INode self)
        {
            var modeItem = self.GetSibling("TEL_MODETYPE") as IListField;
            // Resets only when the mode is NONE; under any other mode the call keeps its value
            // even while Call_Editable returns false.
            if (modeItem.Value == TEL_MODETYPE_Lov.NONE.Key)
            {
                (self as IRefField).Reset();
            }
        }

        [HostNode("Editable", "TEL_TGTVIO")]
        public static bool TargetVIO_Editable(INode self)
        {
            // Delegates to the helper that the value setter and TargetVIO_ValidItemValue also use.
            return TargetVIOEditable(self);
        }

        private static bool TargetVIOEditable(INode self)
        {
            var headerItem = self.GetSibling("TEL_HEADER") as IListField;
            var ibItem = self.GetSibling("TEL_IOCONFIG") as IListField;

            // NOCONFIG locks the target VIO for every header.
            if (ibItem.Value == TEL_IOCONFIG_Lov.NOCONFIG.Key)
            {
                return false;
            }

            // Button items lock it only for QUERYSTATUS. Other headers lock it for the ANNC and
            // CPBLE actions, so it stays editable for PULSE, PINVOLTHIGH, PINVOLTLOW and
            // TGLVOLTLVL.
            if (headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                     || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                     || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                if (ibItem.Value == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
                {
                    return false;
                }
            }
            else
            {
                if (ibItem.Value == TEL_IOCONFIG_Lov.ANNCVIOSSTAT.Key
                    || ibItem.Value == TEL_IOCONFIG_Lov.ANNCSTATTXT.Key
                    || ibItem.Value == TEL_IOCONFIG_Lov.CPBLEMAKEPULSE.Key
                    || ibItem.Value == TEL_IOCONFIG_Lov.CPBLETGLPINVLT.Key
                    || ibItem.Value == TEL_IOCONFIG_Lov.CPBLESETPINVLT.Key)
                {
                    return false;
                }
            }

            return true;
        }

        [HostNode("PassiveValueSetter", "TEL_TGTVIO")]
        public static void TargetVIO_ValueSetter(INode self)
        {
            // Uses the same helper as TargetVIO_Editable, so the reset condition matches
            // editability.
            if (!TargetVIOEditable(self))
            {
                (self as IListField).Reset();
            }
        }

        [HostNode("Valid_ItemValue", "TEL_TGTVIO")]
        [ProductCPVersion(Product = ProductFamily.PCR, Version = "10.00.00")]
        public static bool TargetVIO_ValidItemValue(INode self, string itemValue)
        {
            var headerItem = self.GetSibling("TEL_HEADER") as IListField;
            var modeItem = self.GetSibling("TEL_MODETYPE") as IListField;

            // These checks run only while the target is editable and the mode is ID_LOCAL;
            // otherwise any value passes.
            if (TargetVIOEditable(self)
                && modeItem.Value == TEL_MODETYPE_Lov.ID_LOCAL.Key)
            {
                // In that case NONE is not a valid target, for button and VIO headers alike.
                if (itemValue == TEL_TGTVIO_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_LISTITEM_VIO_TGT_CANT_BE_NONE);
                    return false;
                }

                // A VIO item may not target its own VIO: header TLMTRYVIO3 with VIO3 is rejected,
                // while with VIO1 it is accepted. The first clause needs no parentheses because &&
                // binds tighter than ||.
                if (headerItem.Value == TEL_HEADER_Lov.TLMTRYVIO1.Key && itemValue == TEL_TGTVIO_Lov.VIO1.Key
                    || (headerItem.Value == TEL_HEADER_Lov.TLMTRYVIO2.Key && itemValue == TEL_TGTVIO_Lov.VIO2.Key)
                    || (headerItem.Value == TEL_HEADER_Lov.TLMTRYVIO3.Key && itemValue == TEL_TGTVIO_Lov.VIO3.Key)
                    || (headerItem.Value == TEL_HEADER_Lov.TLMTRYVIO4.Key && itemValue == TEL_TGTVIO_Lov.VIO4.Key)
                    || (headerItem.Value == TEL_HEADER_Lov.TLMTRYVIO5.Key && itemValue == TEL_TGTVIO_Lov.VIO5.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_LISTITEM_VIO_TGT_CANT_BE_SELF);
                    return false;
                }
            }
            // A button header never matches the self-target rule, so under ID_LOCAL it can fail
            // only on NONE.
            return true;
        }

        [HostNode("Editable", "TEL_QTXTMSGITEM")]
        public static bool TextMessage_Editable(INode self)
        {
            var editable = false;
            var ibItem = self.GetSibling("TEL_IOCONFIG") as IListField;

            // The text message applies only to ANNCSTATTXT.
            if (ibItem.Value == TEL_IOCONFIG_Lov.ANNCSTATTXT.Key)
            {
                editable = true;
            }

            return editable;
        }

        [HostNode("PassiveValueSetter", "TEL_QTXTMSGITEM")]
        public static void TextMessage_ValueSetter(INode self)
        {
            var ibItem = self.GetSibling("TEL_IOCONFIG") as IListField;

            // Uses the same test as TextMessage_Editable, so the message reference is cleared
            // whenever the action changes away from ANNCSTATTXT.
            if (ibItem.Value != TEL_IOCONFIG_Lov.ANNCSTATTXT.Key)
            {
                (self as IRefField).Reset();
            }
        }
    }
}
