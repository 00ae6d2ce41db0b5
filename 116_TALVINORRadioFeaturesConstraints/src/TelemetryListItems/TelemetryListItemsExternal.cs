/*
 * Validation hooks for telemetry list items, each returning true to accept a value and otherwise
 * reporting a numbered error through SendInvalidError before returning false. Channel_ValidRecord
 * resolves the chosen zone item to its personality and requires a digital conventional one with
 * neither CP_RXONLYEN nor CP_OBTRUNKMODE set. Call_ValidRecord reads the sibling TEL_MODETYPE to
 * pick the DigitalCalls or CapacityPlusCalls set, finds the contact in that set, derives a call
 * type, and checks the type against a bitmask chosen by the sibling TEL_IOCONFIG.
 * Action_ValidItemValue and the zone hook reject an action or zone type that the radio model or
 * zone cannot take.
 */
namespace TALVINOR.RadioFeatures.Constraints.TelemetryListItems
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClassAttribute("TelemetryListItems", ConstraintLevel.CPS)]
    public static class TelemetryListItemsExternal
    {
        [ReferSetAttribute("Zone")]
        [ReferSetAttribute("ZoneItems")]
        [ReferSetAttribute("ConventionalPersonality")]
        [HostNodeAttribute("Valid_Record", "TEL_OTTRPIT")]
        public static bool Channel_ValidRecord(INode self, IRecord refRecord)
        {
            // The personality behind the chosen zone item is looked up first; the three checks
            // that follow stop at the first failure, so at most one error is sent.
            IRecord set = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(refRecord);
            // The null test comes first so set.Parent is never read on a missing record; a
            // personality from any set other than ConventionalPersonality gets the same error.
            if (set == null || set.Parent.Name != "ConventionalPersonality")
            {
                self.SendInvalidError((CPSErrorCodes)208600201);
                return false;
            }
            if (!set.IsDigitalChannel())
            {
                self.SendInvalidError((CPSErrorCodes)208600202);
                return false;
            }
            // Both flags are read with GetFieldNotNull, and the record fails if either is true.
            IBoolField boolField = set.GetFieldNotNull<IBoolField>("CP_OBTRUNKMODE");
            if (set.GetFieldNotNull<IBoolField>("CP_RXONLYEN").Value || boolField.Value)
            {
                self.SendInvalidError((CPSErrorCodes)208600203);
                return false;
            }
            return true;
        }

        [ReferSetAttribute("PCRContacts")]
        [ReferSetAttribute("ConventionalPersonality", Optional = true)]
        [ReferSetAttribute("Zone", Optional = true)]
        [ReferSetAttribute("ZoneItems", Optional = true)]
        [ReferSetAttribute("DigitalCalls", Optional = true)]
        [ReferSetAttribute("CapacityPlusCalls", Optional = true)]
        [HostNodeAttribute("Valid_Record", "TEL_DUCLITEM")]
        public static bool Call_ValidRecord(INode self, IRecord refRecord)
        {
            return CallValidRecord(self, refRecord, false);
        }

        /// <summary>
        /// Shared body for the call check. Call_ValidRecord passes false for isBefore0900, so there
        /// a Capacity Plus mode key goes through GetCallTypeAfter0900. Any TEL_MODETYPE key other
        /// than the two handled leaves setName null and fails with the first error.
        /// </summary>
        private static bool CallValidRecord(INode self, IRecord refRecord, bool isBefore0900)
        {
            IListField modeTypeField = self.GetSiblingNotNull<IListField>("TEL_MODETYPE");
            string setName = null;
            string key = modeTypeField.Value;
            if (key == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key)
            {
                setName = "DigitalCalls";
            }
            else if (key == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                if (isBefore0900)
                {
                    setName = "CapacityPlusCalls";
                }
                else
                {
                    setName = GetCallTypeAfter0900(self);
                }
            }
            if (setName == null)
            {
                self.SendInvalidError((CPSErrorCodes)208600301);
                return false;
            }
            // Stays None when the set name matches neither case, which then fails the nonzero
            // test later.
            DigitalOrCapacityPlusCallTypes eCallType = DigitalOrCapacityPlusCallTypes.None;
            // When the contact has no match in the chosen set, the check fails before any call
            // type is computed.
            INode setRecord = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, setName);
            if (setRecord == null)
            {
                self.SendInvalidError((CPSErrorCodes)208600302);
                return false;
            }
            // Each set keeps its call and route type under its own field names, so the names
            // passed here must match setName.
            switch (setName)
            {
                case "DigitalCalls":
                    eCallType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(setRecord, "DU_CALLTYPE", "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    eCallType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(setRecord, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    break;
            }
            return CallValidRecord_DigitalCapacityPlus(self, eCallType);
        }

        /// <summary>
        /// Chooses DigitalCalls only when all three hold: TEL_OTTRPIT has no prepended value, its
        /// selection resolves to a digital personality, and TEL_HEADER is one of the three
        /// telemetry button keys. Every other case, including a null selection, gives
        /// CapacityPlusCalls.
        /// </summary>
        private static string GetCallTypeAfter0900(INode self)
        {
            string setName;
            IListField headerField = self.GetSiblingNotNull<IListField>("TEL_HEADER");
            IRefField channelField = self.GetSiblingNotNull<IRefField>("TEL_OTTRPIT");
            bool isDigital = false;
            if (!channelField.IsValuePrepend)
            {
                IRecord selRecord = channelField.SelRecord;
                // If the selection is null or resolves to no personality, record stays null and
                // the channel counts as not digital.
                IRecord record = null;
                if (selRecord != null)
                {
                    record = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(selRecord);
                }
                isDigital = record != null && record.IsDigitalChannel();
            }
            bool isTelemetryButton = false;
            if (headerField.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                || headerField.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                || headerField.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                isTelemetryButton = true;
            }
            if (!channelField.IsValuePrepend && isDigital && isTelemetryButton)
            {
                setName = "DigitalCalls";
            }
            else
            {
                setName = "CapacityPlusCalls";
            }
            return setName;
        }

        /// <summary>
        /// A call type passes only if it is nonzero and has no bits outside the mask. Under
        /// QUERYSTATUS the mask 0x1 leaves 1 as the sole accepted value. Otherwise 0x3F3 excludes
        /// bits 2 and 3: for example 4 &amp; 0x3F3 = 0, which differs from 4, so 4 is rejected,
        /// while 0x11 &amp; 0x3F3 = 0x11 passes. None (0) fails both tests.
        /// </summary>
        private static bool CallValidRecord_DigitalCapacityPlus(INode self, DigitalOrCapacityPlusCallTypes eCallType)
        {
            string value = self.GetSiblingNotNull<IListField>("TEL_IOCONFIG").Value;
            string key = value;
            if (key == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
            {
                if (eCallType != 0 && ((int)eCallType & 0x1) == (int)eCallType)
                {
                    return true;
                }
                self.SendInvalidError((CPSErrorCodes)208600303);
                return false;
            }
            if (eCallType != 0 && ((int)eCallType & 0x3F3) == (int)eCallType)
            {
                return true;
            }
            self.SendInvalidError((CPSErrorCodes)208600304);
            return false;
        }

        [ReferSetAttribute("VirtualRadioModel")]
        [HostNodeAttribute("Valid_ItemValue", "TEL_IOCONFIG")]
        public static bool Action_ValidItemValue(INode self, string itemValue)
        {
            // The check applies only when TEL_HEADER is a telemetry button key. On a model for
            // which IsDisplay is false, the QUERYSTATUS action is rejected; every other header or
            // action passes.
            IListField headerField = self.GetSiblingNotNull<IListField>("TEL_HEADER");
            if (headerField.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                || headerField.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                || headerField.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                if (!DeviceRelatedUtil.IsDisplay(DeviceRelatedUtil.GetVirtualRadioModelSet(self)) && itemValue == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
                {
                    self.SendInvalidError((CPSErrorCodes)208600103);
                    return false;
                }
            }
            return true;
        }

        [ReferSetAttribute("Zone")]
        [HostNodeAttribute("Valid_Record", "TEL_OTTRPIT_Zone")]
        public static bool TEL_OTTRPIT_Zone_ValidItemValue(INode self, IRecord refRecord)
        {
            // A zone whose ZP_ZONETYPE equals the CBZONE key by ordinal comparison cannot be
            // referenced from TEL_OTTRPIT_Zone.
            if (ConstraintsUtility.EqualsOrdinal(refRecord.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value, ZP_ZONETYPE_Lov.CBZONE.Key))
            {
                self.SendInvalidError((CPSErrorCodes)208600204);
                return false;
            }
            return true;
        }
    }
}
