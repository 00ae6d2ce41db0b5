/*
 * Validates the records and values a user can choose on a telemetry list item: the channel, its
 * zone, the call and the action. Each check reads sibling fields such as TEL_HEADER, TEL_MODETYPE
 * and TEL_IOCONFIG. On failure it reports a specific error code through SendInvalidError and
 * returns false. The call check first picks the call set, DigitalCalls or CapacityPlusCalls, from
 * the mode, the header and the selected channel. It then resolves the chosen contact in that set
 * and tests the contact's call type against the action.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.TelemetryListItems
{
    /// <summary>
    /// Constraint of Telemetry List Items.
    /// </summary>
    [ConstraintSettingClass("TelemetryListItems", ConstraintLevel.Radio_Feature)]
    public static class TelemetryListItems_External
    {
        /// <summary>
        /// Constraints for selecting TEL_OTTRPIT.
        /// </summary>
        /// <param name="self">a TEL_OTTRPIT node.</param>
        /// <param name="refRecord">record that a user selects.</param>
        /// <returns>true if the validation passes.</returns>
        [HostNode("Valid_Record", "TEL_OTTRPIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        public static bool Channel_ValidRecord(INode self, IRecord refRecord)
        {
            // Resolves the personality record behind the selected zone item, or null when none is
            // found.
            var perRecord = refRecord.GetReferPerosnalityOfZoneItem();

            // Only personalities from the ConventionalPersonality set pass; a missing personality
            // gets the same wrong-channel code.
            if (perRecord == null || perRecord.Parent.Name != Consts.ConventionalPersonality.NODE_NAME)
            {
                self.SendInvalidError(CPSErrorCodes.TELEMETRY_DTMF_GOOD_DECODE_PRE_ACTION_WRONG_CHANNEL);
                return false;
            }
            
            // The personality type must be DGTLCONV6PT25, and this failure has its own error code.
            if (((IListField)perRecord.GetField(ConventionalPersonality.FD_CP_PERSTYPE)).Value != CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                self.SendInvalidError(CPSErrorCodes.TELEMETRY_DTMF_GOOD_DECODE_PRE_ACTION_NOT_MATCH_PERSTYPE);
                return false;
            }

            var networkInhibitOption = perRecord.GetField(ConventionalPersonality.FD_CP_OBTRUNKMODE) as IBoolField;
            // Either flag, CP_RXONLYEN or CP_OBTRUNKMODE, rejects the channel with one combined
            // error code.
            if (((IBoolField)perRecord.GetField(ConventionalPersonality.FD_CP_RXONLYEN)).Value || networkInhibitOption.Value)
            {
                self.SendInvalidError(CPSErrorCodes.TELEMETRY_DTMF_PRE_ACTION_NOT_MATCH_PERSTYPE_RXONLYEN_OR_OBTRUNKMODE);
                return false;
            }

            return true;
        }

        /// <param name="self">a TEL_... node.</param>
        [HostNode("Valid_Record", "TEL_DUCLITEM")]
        [ReferSet("PCRContacts")]
        [ReferSet("ConventionalPersonality", Optional = true)]
        [ReferSet("Zone", Optional = true)]
        [ReferSet("ZoneItems", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        public static bool Call_ValidRecord(INode self, IRecord refRecord)
        {
            // Always passes false for isBefore0900, so in DGTLCONVCAPPLUS mode the call set is
            // chosen from the header and the channel.
            return CallValidRecord(self, refRecord, false);
        }

        private static bool CallValidRecord(INode self, IRecord refRecord, bool isBefore0900)
        {
            var modeItem = self.GetSibling("TEL_MODETYPE") as IListField;
            string callName = null;
            // DGTLCONV6PT25 mode always uses DigitalCalls, and any mode other than the two digital
            // ones leaves callName null.
            if (modeItem.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key)
            {
                callName = "DigitalCalls";
            }
            else if (modeItem.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                if (isBefore0900)
                {
                    callName = "CapacityPlusCalls";
                }
                else
                {
                    var headerItem = self.GetSibling("TEL_HEADER") as IListField;
                    var channelItem = self.GetSibling("TEL_OTTRPIT") as IRefField;
                    var isDigitalConfigeChannelItem = false;
                    IRecord channelRecord = null;
                    // When the channel value is prepended, no record is read and the channel
                    // counts as not digital.
                    if (!channelItem.IsValuePrepend)
                    {
                        channelRecord = channelItem.SelRecord;
                        IRecord configeChannel = null;
                        if (channelRecord != null)
                        {
                            configeChannel = channelRecord.GetReferPerosnalityOfZoneItem();
                        }
                        // configeChannel stays null when no record is selected or no personality
                        // is found, and the channel then counts as not digital.
                        isDigitalConfigeChannelItem = configeChannel != null && ((IListField)configeChannel.GetField(Consts.ConventionalPersonality.FD_CP_PERSTYPE)).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key;
                    }

                    var isTelItem = false;
                    // Only the three button headers count as a telemetry button item.
                    if (headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                        || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                        || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
                    {
                        isTelItem = true;
                    }
                    // Example: mode DGTLCONVCAPPLUS, header TLMTRYBUTTON2 and a channel whose zone
                    // item refers to a DGTLCONV6PT25 personality give DigitalCalls. The same
                    // channel under a non-button header, or a prepended channel, gives
                    // CapacityPlusCalls.
                    if (!channelItem.IsValuePrepend && isDigitalConfigeChannelItem && isTelItem)
                    {
                        callName = "DigitalCalls";
                    }
                    else
                    {
                        callName = "CapacityPlusCalls";
                    }
                }
            }

            // callName is null here only when the mode is neither digital mode, and that case is
            // reported as the mode not being set.
            if (callName == null)
            {
                self.SendInvalidError(CPSErrorCodes.TELEMETRY_DUCLITEM_ACTION_MODE_NOT_SET);
                return false;
            }
            var callType = DigitalOrCapacityPlusCallType.None;
            // Looks up the chosen contact's call in the set just picked; if that set has no match,
            // the record is rejected.
            var callRecord = refRecord.GetCallFromGlobalContact(callName);
            if (callRecord == null)
            {
                self.SendInvalidError(CPSErrorCodes.TELEMETRY_DUCLITEM_PRE_ACTION_NOT_MATCH_PERSTYPE);
                return false;
            }

            // Each set names its call-type and route-type fields differently, so the lookup passes
            // the field keys that match callName.
            switch (callName)
            {
                case "DigitalCalls":
                    callType = callRecord.GetDigitalOrCapacityPlusCallType(DigitalCalls.FD_DU_CALLTYPE, DigitalCalls.FD_DU_ROUTETYPE);
                    break;
                case "CapacityPlusCalls":
                    callType = callRecord.GetDigitalOrCapacityPlusCallType(CapacityPlusCalls.FD_CAPPLUSUCL_CALLTYPE, CapacityPlusCalls.FD_CAPPLUSUCL_ROUTETYPE);
                    break;
            }

            // A QUERYSTATUS action accepts only a talkgroup call.
            if (((IListField)self.GetSibling("TEL_IOCONFIG")).Value == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
            {
                if (callType != DigitalOrCapacityPlusCallType.None && DigitalOrCapacityPlusCallType.TalkgroupCall == callType)
                {
                    return true;
                }
                else
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_DUCLITEM_CALLTYPE_NOT_SET_TO_TALKGROUP_IN_DIGITAL_OR_CAPPLUS);
                    return false;
                }
            }
            else
            {
                // Any other action accepts a call type only if all its flags lie inside the union
                // of unit-to-unit, talkgroup, public interconnect and reverse talkgroup; only then
                // does ANDing with that mask leave the value unchanged. None is excluded by the
                // first test.
                if (callType != DigitalOrCapacityPlusCallType.None && ((DigitalOrCapacityPlusCallType.UnitToUnitCall
                            | DigitalOrCapacityPlusCallType.TalkgroupCall
                            | DigitalOrCapacityPlusCallType.PublicInterconnectCall
                            | DigitalOrCapacityPlusCallType.ReverseTalkgroup) & callType) == callType)
                {
                    return true;
                }
                else
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_DUCLITEM_CALLTYPE_NOT_SET_TO_CORRECT_IN_DIGITAL_OR_CAPPLUS);
                    return false;
                }
            }
        }

        /// <param name="self">TEL_IOCONFIG name record.</param>
        /// <param name="itemValue">RF_IOCONFIG.</param>
        [HostNode("Valid_ItemValue", "TEL_IOCONFIG")]
        [ReferSet("VirtualRadioModel")]
        public static bool Action_ValidItemValue(INode self, string itemValue)
        {
            var headerItem = self.GetSibling("TEL_HEADER") as IListField;

            // Only button headers are restricted here; other headers accept any value at this
            // level.
            if (headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                || headerItem.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
            {
                // When the first VirtualRadioModel record is not displayed, a button item cannot
                // take QUERYSTATUS. The set must hold at least one record.
                if (!self.GetRecSetOfTopLevel("VirtualRadioModel")[0].IsDisplay()
                    && itemValue == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.TELEMETRY_LISTITEM_BUTTON_NONE_CANNOT_BE_QUERYSTATUS);
                    return false;
                }
            }

            return true;
        }

        [HostNode("Valid_Record", "TEL_OTTRPIT_Zone")]
        [ReferSet("Zone")]
        public static bool TEL_OTTRPIT_Zone_ValidItemValue(INode self, IRecord refRecord)
        {
            // A zone of type CBZONE is rejected as a channel zone, and every other zone type
            // passes.
            if (((IListField)refRecord.GetField(Consts.Zone.FD_ZP_ZONETYPE)).Value.Equals(ZP_ZONETYPE_Lov.CBZONE.Key))
            {
                self.SendInvalidError(CPSErrorCodes.TELEMETRY_OTTRPIT_ZONE_EXCEPT_ALIAS);
                return false;
            }

            return true;
        }
    }
}
