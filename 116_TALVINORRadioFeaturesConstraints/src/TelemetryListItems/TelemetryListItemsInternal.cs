/*
 * Constraints for one telemetry list item, where each field's editable, setter and validator rules
 * read sibling fields of the same item. TEL_HEADER and TEL_IOCONFIG decide which actions are
 * allowed and whether pulse width, target VIO and text message can be edited. TEL_IOCONFIG decides
 * whether a mode can be set, and TEL_MODETYPE in turn drives the channel and call fields. Most
 * passive setters reset their field when its editable rule is false, so changing an upstream field
 * clears values that no longer apply.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.TelemetryListItems
{
    [ConstraintSettingClass("TelemetryListItems", ConstraintLevel.Internal)]
    public static class TelemetryListItemsInternal
    {
        #region TEL_IOCONFIG
        /// <summary>
        /// Header keys TLMTRYBUTTON1 to TLMTRYBUTTON3 accept only the buttonActions. Every other
        /// header accepts otherHeaderActions instead, which adds the CPBLE* and ANNC* actions but drops
        /// QUERYSTATUS.
        /// </summary>
        [HostNode("Valid_ItemValue", "TEL_IOCONFIG")]
        public static bool Action_ValidItemValue(INode self, string itemValue)
        {
            IListField header = self.GetSiblingNotNull<IListField>(TEL_HEADER.Name);
            // Both lists are rebuilt on every call; buttonActions holds six keys and
            // otherHeaderActions ten.
            var buttonActions = new List<string>() { TEL_IOCONFIG_Lov.NOCONFIG.Key,
                                            TEL_IOCONFIG_Lov.PULSE.Key,
                                            TEL_IOCONFIG_Lov.QUERYSTATUS.Key,
                                            TEL_IOCONFIG_Lov.PINVOLTHIGH.Key,
                                            TEL_IOCONFIG_Lov.PINVOLTLOW.Key,
                                            TEL_IOCONFIG_Lov.TGLVOLTLVL.Key
                                            };
            var otherHeaderActions = new List<string>() { TEL_IOCONFIG_Lov.NOCONFIG.Key,
                                            TEL_IOCONFIG_Lov.CPBLEMAKEPULSE.Key,
                                            TEL_IOCONFIG_Lov.CPBLETGLPINVLT.Key,
                                            TEL_IOCONFIG_Lov.CPBLESETPINVLT.Key,
                                            TEL_IOCONFIG_Lov.ANNCVIOSSTAT.Key,
                                            TEL_IOCONFIG_Lov.ANNCSTATTXT.Key,
                                            TEL_IOCONFIG_Lov.PULSE.Key,
                                            TEL_IOCONFIG_Lov.PINVOLTHIGH.Key,
                                            TEL_IOCONFIG_Lov.PINVOLTLOW.Key,
                                            TEL_IOCONFIG_Lov.TGLVOLTLVL.Key,
                                            };
            // Any header that is not one of the three buttons takes the else branch, so a newly
            // added header key is validated against otherHeaderActions.
            if (header.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                if (!buttonActions.Contains(itemValue))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEMETRYLISTITEM_ACTION);
                    return false;
                }
            }
            else
            {
                // Every non-button header reports ERR_VALID_TELEMETRYLISTITEM_ACTION_FOR_BUTTON4
                // here, while the three button headers report ERR_VALID_TELEMETRYLISTITEM_ACTION.
                if (!otherHeaderActions.Contains(itemValue))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEMETRYLISTITEM_ACTION_FOR_BUTTON4);
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region TEL_PULWIDTH

        /// <summary>
        /// Pulse time is editable only for CPBLEMAKEPULSE on a header other than the three buttons.
        /// That action is never in buttonActions, so the button headers cannot reach it anyway.
        /// </summary>
        [HostNode("Editable", "TEL_PULWIDTH")]
        public static bool PulseTime_ms_Editable(INode self)
        {
            IListField header = self.GetSiblingNotNull<IListField>(TEL_HEADER.Name);
            var ioConfig = self.GetSiblingNotNull<IListField>(TEL_IOCONFIG.Name);
            // The IO config is tested first; with any other action the header is never consulted.
            if (ioConfig.Value == TEL_IOCONFIG_Lov.CPBLEMAKEPULSE.Key)
            {
                if (header.Value != TEL_HEADER_Lov.TLMTRYBUTTON1.Key && header.Value != TEL_HEADER_Lov.TLMTRYBUTTON2.Key && header.Value != TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region TEL_MODETYPE
        [HostNode("Editable", "TEL_MODETYPE")]
        public static bool Mode_Editable(INode self)
        {
            IListField ioConfig = self.GetSiblingNotNull<IListField>(TEL_IOCONFIG.Name);
            // Mode is editable for seven IO configs; of the keys used in the action lists,
            // NOCONFIG and the three CPBLE* actions leave it locked. Example: PULSE unlocks the
            // mode, CPBLEMAKEPULSE does not.
            if (ioConfig.Value == TEL_IOCONFIG_Lov.PINVOLTHIGH.Key ||
                ioConfig.Value == TEL_IOCONFIG_Lov.PINVOLTLOW.Key ||
                ioConfig.Value == TEL_IOCONFIG_Lov.TGLVOLTLVL.Key ||
                ioConfig.Value == TEL_IOCONFIG_Lov.PULSE.Key ||
                ioConfig.Value == TEL_IOCONFIG_Lov.ANNCVIOSSTAT.Key ||
                ioConfig.Value == TEL_IOCONFIG_Lov.ANNCSTATTXT.Key ||
                ioConfig.Value == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
            {
                return true;
            }

            return false;
        }

        [HostNode("PassiveValueSetter", "TEL_MODETYPE")]
        public static void Mode_ValueSetter(INode self)
        {
            // Reuses Mode_Editable, so the mode is reset exactly when it is locked, for example
            // after the IO config is changed to NOCONFIG.
            if (!Mode_Editable(self))
            {
                self.Cast<IListField>().Reset();
            }
        }

        [HostNode("Valid_ItemValue", "TEL_MODETYPE")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.APXR56, Version = "10.00.00")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR)]
        public static bool Mode_ValidItemValue(INode self, string itemValue)
        {
            // Only ID_LOCAL is restricted, and only to five IO configs: ANNCVIOSSTAT and
            // ANNCSTATTXT make the mode editable yet still reject ID_LOCAL. Example: with
            // ANNCSTATTXT selected, picking ID_LOCAL fails; any other mode value passes without
            // checks.
            if (itemValue == TEL_MODETYPE_Lov.ID_LOCAL.Key)
            {
                IListField ioConfig = self.GetSiblingNotNull<IListField>(TEL_IOCONFIG.Name);
                if (ioConfig.Value != TEL_IOCONFIG_Lov.PINVOLTHIGH.Key &&
                    ioConfig.Value != TEL_IOCONFIG_Lov.PINVOLTLOW.Key &&
                    ioConfig.Value != TEL_IOCONFIG_Lov.TGLVOLTLVL.Key &&
                    ioConfig.Value != TEL_IOCONFIG_Lov.PULSE.Key &&
                    ioConfig.Value != TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEMETRYLISTITEM_MODETYPE);
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region TEL_OTTRPIT

        [HostNode("Editable", "TEL_OTTRPIT_Zone")]
        [HostNode("Editable", "TEL_OTTRPIT")]
        public static bool Channel_Editable(INode self)
        {
            // The rule lives in the private ChannelEditable so Channel_ValueSetter can apply the
            // same test to both TEL_OTTRPIT and TEL_OTTRPIT_Zone.
            return ChannelEditable(self);
        }

        private static bool ChannelEditable(INode self)
        {
            IListField header = self.GetSiblingNotNull<IListField>(TEL_HEADER.Name);
            IListField mode = self.GetSiblingNotNull<IListField>(TEL_MODETYPE.Name);

            // Both conditions must hold: a button header and mode DGTLCONV6PT25 or
            // DGTLCONVCAPPLUS. Every other header, including the TLMTRYVIO ones, keeps the channel
            // locked whatever the mode.
            if (header.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                if (mode.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key || mode.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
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
            if (!ChannelEditable(self))
            {
                // Resets the reference for whichever of TEL_OTTRPIT or TEL_OTTRPIT_Zone this node
                // is, since the setter is bound to both.
                self.Cast<IRefField>().Reset();
            }
        }
        #endregion

        #region TEL_DUCLITEM

        [HostNode("Editable", "TEL_DUCLITEM")]
        public static bool Call_Editable(INode self)
        {
            IListField mode = self.GetSiblingNotNull<IListField>(TEL_MODETYPE.Name);
            // Unlike the channel, the call depends only on the mode, so any header with
            // DGTLCONV6PT25 or DGTLCONVCAPPLUS unlocks it.
            if (mode.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key || mode.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                return true;
            }

            return false;
        }

        [HostNode("PassiveValueSetter", "TEL_DUCLITEM")]
        public static void Call_ValueSetter(INode self)
        {
            string mode = self.GetSiblingNotNull<IListField>(TEL_MODETYPE.Name).Value;
            // Clears the call only when the mode is NONE; other modes that lock the field in
            // Call_Editable leave the stored value as it is.
            if (mode == TEL_MODETYPE_Lov.NONE.Key)
            {
                self.Cast<IRefField>().Reset();
            }
        }
        #endregion

        #region TEL_TGTVIO

        [HostNode("Editable", "TEL_TGTVIO")]
        public static bool TargetVIO_Editable(INode self)
        {
            return TargetVIOEditable(self);
        }

        private static bool TargetVIOEditable(INode self)
        {
            IListField header = self.GetSiblingNotNull<IListField>(TEL_HEADER.Name);
            IListField ioConfig = self.GetSiblingNotNull<IListField>(TEL_IOCONFIG.Name);
            // NOCONFIG locks the target for every header and is checked first. Button headers then
            // lock it only for QUERYSTATUS, while other headers lock it for the two ANNC* and
            // three CPBLE* actions. Example: a TLMTRYVIO header with PULSE is editable, but a
            // button header with QUERYSTATUS is not.
            if (ioConfig.Value == TEL_IOCONFIG_Lov.NOCONFIG.Key)
            {
                return false;
            }
            if (header.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                if (ioConfig.Value == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
                {
                    return false;
                }
            }
            else
            {
                if (ioConfig.Value == TEL_IOCONFIG_Lov.ANNCVIOSSTAT.Key ||
                    ioConfig.Value == TEL_IOCONFIG_Lov.ANNCSTATTXT.Key ||
                    ioConfig.Value == TEL_IOCONFIG_Lov.CPBLEMAKEPULSE.Key ||
                    ioConfig.Value == TEL_IOCONFIG_Lov.CPBLETGLPINVLT.Key ||
                    ioConfig.Value == TEL_IOCONFIG_Lov.CPBLESETPINVLT.Key)
                {
                    return false;
                }
            }

            return true;
        }

        [HostNode("PassiveValueSetter", "TEL_TGTVIO")]
        public static void TargetVIO_ValueSetter(INode self)
        {
            // Shares TargetVIOEditable with the editable rule and the validator, so the field is
            // reset whenever it is locked.
            if (!TargetVIOEditable(self))
            {
                self.Cast<IListField>().Reset();
            }
        }

        [HostNode("Valid_ItemValue", "TEL_TGTVIO")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.APXR56, Version = "10.00.00")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR)]
        public static bool TargetVIO_ValidItemValue(INode self, string itemValue)
        {
            IListField header = self.GetSiblingNotNull<IListField>(TEL_HEADER.Name);
            IListField mode = self.GetSiblingNotNull<IListField>(TEL_MODETYPE.Name);
            // Checks apply only when the target is editable and the mode is ID_LOCAL; in every
            // other case any item value is accepted.
            if (TargetVIOEditable(self) && mode.Value == TEL_MODETYPE_Lov.ID_LOCAL.Key)
            {
                if (itemValue == TEL_TGTVIO_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEIMTRYLISTITM_TARGETVIO_NONE);
                    return false;
                }
                // A TLMTRYVIO header may not target its own VIO: header TLMTRYVIO3 with VIO3
                // fails, while TLMTRYVIO3 with VIO1 passes.
                if ((header.Value == TEL_HEADER_Lov.TLMTRYVIO1.Key && itemValue == TEL_TGTVIO_Lov.VIO1.Key) ||
                    (header.Value == TEL_HEADER_Lov.TLMTRYVIO2.Key && itemValue == TEL_TGTVIO_Lov.VIO2.Key) ||
                    (header.Value == TEL_HEADER_Lov.TLMTRYVIO3.Key && itemValue == TEL_TGTVIO_Lov.VIO3.Key) ||
                    (header.Value == TEL_HEADER_Lov.TLMTRYVIO4.Key && itemValue == TEL_TGTVIO_Lov.VIO4.Key) ||
                    (header.Value == TEL_HEADER_Lov.TLMTRYVIO5.Key && itemValue == TEL_TGTVIO_Lov.VIO5.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_VALID_TELEIMTRYLISTITM_TARGETVIO);
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region TEL_QTXTMSGITEM

        [HostNode("Editable", "TEL_QTXTMSGITEM")]
        public static bool TextMessage_Editable(INode self)
        {
            bool enable = false;
            IListField ioConfig = self.GetSiblingNotNull<IListField>(TEL_IOCONFIG.Name);
            // Only ANNCSTATTXT unlocks the text message, and TextMessage_ValueSetter tests the
            // same key, so the message is reset whenever it is locked.
            if (ioConfig.Value == TEL_IOCONFIG_Lov.ANNCSTATTXT.Key)
            {
                enable = true;
            }
            return enable;
        }

        [HostNode("PassiveValueSetter", "TEL_QTXTMSGITEM")]
        public static void TextMessage_ValueSetter(INode self)
        {
            IListField ioConfig = self.GetSiblingNotNull<IListField>(TEL_IOCONFIG.Name);
            // Mirrors TextMessage_Editable with the test inverted.
            if (ioConfig.Value != TEL_IOCONFIG_Lov.ANNCSTATTXT.Key)
            {
                self.Cast<IRefField>().Reset();
            }
        }
        #endregion

    }
}
