/*
 * Validation rules for one-touch access items. Each public method checks one value or one
 * referenced record, and on failure reports an error code through self and returns false. Most
 * rules work the same way. The sibling OTC_CALLMODETYPE field picks a call record set
 * ("DigitalCalls", "CapacityPlusCalls" or "PhoneCalls"). The referenced contact is resolved into
 * that set, and its call type is derived as DigitalOrCapacityPlusCallTypes flags. Private helpers
 * then test those flags against masks, often together with whether any text-message list items
 * exist. The class holds no state, so every rule reads only what self and its siblings give it.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.OneTouchAccessItems
{
    /// <summary>
    /// Static with no fields, so the rules share nothing between calls and can run in any order.
    /// </summary>
    [ConstraintSettingClass("OneTouchAccessItems", ConstraintLevel.L3)]
    public static class OneTouchAccessItemsExternal
    {
        #region Constraints for OneTouchAccessItems within radio personalities

        /// <summary>
        /// Ensure that the "zone" stored in ListItem in OneTouchAccessItems is really a zone.
        /// </summary>
        [ReferSet("Zone")]
        [HostNode("Valid_Record", "OTC_HMREVTITEM_Zone")]
        public static bool ChannelZone_ValidRecord(INode self, IRecord refRecord)
        {
            // A null refRecord makes the ?. chain yield null, which differs from "Zone", so a
            // missing reference is reported as an error instead of throwing.
            if (refRecord?.Parent.Name != "Zone")
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCHITEM_ZONE_ISAREFERCRONE);
                return false;
            }

            // Reached only when the parent check passed, so refRecord is non-null here. A genuine
            // zone is still rejected when it is a channel pool.
            if (FieldValueRelatedUtil.IsZoneAChannelPool(refRecord))
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCHITEM_ZONE_CANTREFERCA_M);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ensure that the "channel" stored in ListItem in OneTouchAccessItems is not trunk personality.
        /// </summary>
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [HostNode("Valid_Record", "OTC_HMREVTITEM")]
        public static bool Channel_ValidRecord(INode self, IRecord refRecord)
        {
            // A null personality and one whose parent set is not "ConventionalPersonality" both
            // report the same reference-not-found error.
            IRecord personality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(refRecord);
            if (personality == null || personality.Parent.Name != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.OTC_ID_REFID_REFNOTFND);
                return false;
            }

            // The personality is non-null and conventional at this point, so only the trunk-mode
            // flag decides. A true value rejects the channel.
            if (personality.GetFieldNotNull<IBoolField>("CP_OBTRUNKMODE").Value)
            {
                self.SendInvalidError(CPSErrorCodes.OTC_ID_REFCH_ISTRUNK_M);
                return false;
            }

            return true;
        }
        #endregion
        #region Constraints for OneTouchAccessItems within rpcm personalities

        /// <summary>
        /// Ensure that the "call type" stored in ListItem in OneTouchAccessItems is really a call type for MAT.
        /// </summary>
        [HostNode("Valid_ItemValue", "OTC_CALLTYPE")]
        [ReferSet("TextMessages", Optional = true)]
        [ReferSet("TextMessagesListItems", Optional = true)]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.ProductPritatroRM)]
        public static bool CallType_Mat_ValueItem(INode self, string value)
        {
            // The MAT variant has none of the call-mode pre-checks of the PAR variant below, and
            // defers entirely to the shared check.
            return CallTypeIsValid(self, value);
        }

        /// <summary>
        /// Ensure that the "call type" stored in ListItem in OneTouchAccessItems is really a call type for PAR.
        /// </summary>
        [HostNode("Valid_ItemValue", "OTC_CALLTYPE")]
        [ReferSet("TextMessages", Optional = true)]
        [ReferSet("TextMessagesListItems", Optional = true)]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.ProductParadise)]
        public static bool CallType_Par_ValueItem(INode self, string value)
        {
            bool isValid = true;
            // MDC mode accepts only MESSAGE or STATUS. DMR3 mode accepts only STATUS or
            // DYNAMICTGREPLACED. Any other mode falls through to the shared check. For example,
            // DMR3 with MESSAGE sends the DMR3 error and yields false.
            IListField fOtcCallmodetype = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            if (fOtcCallmodetype.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key)
            {
                if (value != OTC_CALLTYPE_Lov.MESSAGE.Key && value != OTC_CALLTYPE_Lov.STATUS.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_MOTODIGICALL_CALLTRANS_ERROE);
                    isValid =  false;
                }
            }
            else if (fOtcCallmodetype.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                if (value != OTC_CALLTYPE_Lov.STATUS.Key && value != OTC_CALLTYPE_Lov.DYNAMICTGREPLACED.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_MOTODIGITAL_CT_NOTCOMMON_ERROR);
                    isValid = false;
                }
            }
            else
            {
                // Only reached for modes other than MDC and DMR3, so the shared check never sees
                // those two modes from this rule.
                isValid = CallTypeIsValid(self, value);
            }

            return isValid;
        }
        #endregion
        #region Constraints for OneTouchAccessItems within b99 personalities

        /// <summary>
        /// Constraint for OneTouchAccessItems within b99 personalities.
        /// </summary>
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [ReferSet("PhoneCalls", Optional = true)]
        [ReferSet("TextMessages", Optional = true)]
        [ReferSet("TextMessagesListItems", Optional = true)]
        [HostNode("Valid_Record", "OTC_UCLITEM")]
        [ProductCPVersion(Product = ProductFamily.ProductPrism)]
        public static bool Call_MatPar_ValidRecord(INode self, IRecord refRecord)
        {
            // Only the first TextMessages record is read. When the set is absent or empty,
            // textMsgsListItems stays null, and the helper treats null like an empty list.
            IRecSet textMsgs = self.GetPath().GetRecSetOfTopLevel("TextMessages");
            IRecSet textMsgsListItems = null;
            if (textMsgs != null && textMsgs.TotalNum > 0)
            {
                textMsgsListItems = textMsgs[0].GetChildNotNull<IRecSet>("TextMessagesListItems");
            }
            IListField fOtcUclitem = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            string setName = null;
            // DGTLCONV6PT25 and DMR3 both map to "DigitalCalls". Any mode outside the three
            // branches leaves setName null and is rejected just below.
            if (fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                setName = "DigitalCalls";
            }
            else if (fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                setName = "CapacityPlusCalls";
            }
            else if (fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                setName = "PhoneCalls";
            }

            if (setName == null)
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCH_CALLMODE_NOT_SUPP_ERR);
                return false;
            }

            DigitalOrCapacityPlusCallTypes callType = DigitalOrCapacityPlusCallTypes.None;

            // The referenced record must resolve into the chosen set. Otherwise the item is
            // rejected before any call-type test.
            IRecord globalCallRecord = (IRecord)FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, setName);
            if (globalCallRecord == null)
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCH_DIGITALCALL_NOT_SUP_ERR);
                return false;
            }

            // Digital and Capacity Plus calls read their type from different field pairs. Phone
            // calls are accepted at once with no call-type test.
            switch (setName)
            {
                case "DigitalCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCallRecord, "DU_CALLTYPE", "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCallRecord, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    break;
                case "PhoneCalls":
                    return true;
            }

            // callType can still be None here when the derivation returns None. The helper lets
            // None through because each of its tests requires a non-None type.
            return Call_MatPar_ValidRecord_DigitalCapacityPlus(self, textMsgsListItems, callType);
        }

        private static bool Call_MatPar_ValidRecord_DigitalCapacityPlus(
            INode self,
            IRecSet textMsgsListItems,
            DigitalOrCapacityPlusCallTypes eCallType)
        {
            // The test (e & mask) == e holds only when every flag of e lies inside the mask. A
            // type with one flag inside FSTManagementMask and another outside therefore passes,
            // while a type made only of management flags is rejected.
            if (eCallType != DigitalOrCapacityPlusCallTypes.None && (eCallType & DigitalOrCapacityPlusCallTypes.FSTManagementMask) == eCallType)
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCH_PHONE_CALLTYPE_ERROR);
                return false;
            }

            // With no message aliases (null or empty list), a call type made up only of message
            // flags cannot be used and is rejected. With aliases present, this check is skipped.
            if (textMsgsListItems == null || !textMsgsListItems.Any())
            {
                if (eCallType != DigitalOrCapacityPlusCallTypes.None && (eCallType & DigitalOrCapacityPlusCallTypes.FSTMessageMask) == eCallType)
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_CAPPLUS_NOMSGALIAS_ERROR);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Constraint for OneTouchAccessItems within b99 personalities.
        /// </summary>
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [ReferSet("PhoneCalls", Optional = true)]
        [ReferSet("PCRContacts", Optional = true)]
        [HostNode("Valid_Record", "OTC_UCLITEM")]
        [ProductCPVersion(Product = ProductFamily.ProductPrism)]
        public static bool Call_ValidRecord(INode self, IRecord record)
        {
            // This rule uses the same mode-to-set mapping and attaches to the same host node and
            // product as Call_MatPar_ValidRecord, but it checks different things. It passes the
            // mode field rather than the text-message list to its helper.
            IListField fOtcUclitem = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            string callSetName = null;
            if (fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                callSetName = "DigitalCalls";
            }
            else if (fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                callSetName = "CapacityPlusCalls";
            }
            else if (fOtcUclitem.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                callSetName = "PhoneCalls";
            }
            else
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCH_CALLMODE_NOT_SUPP_ERR);
                return false;
            }

            IRecord globalCallRecord = (IRecord)FieldValueRelatedUtil.GetCallFromGlobalContact(record, callSetName);
            if (globalCallRecord == null)
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCH_DIGITALCALL_NOT_SUP_ERR);
                return false;
            }

            DigitalOrCapacityPlusCallTypes callType = DigitalOrCapacityPlusCallTypes.None;

            switch (callSetName)
            {
                case "DigitalCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCallRecord, "DU_CALLTYPE", "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCallRecord, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    break;
                case "PhoneCalls":
                    // Phone calls need no call-type test, so they pass once the record resolved.
                    return true;
            }

            return Call_ValidRecord_DigitalCapacityPlus(self, fOtcUclitem, callType);
        }

        /// <summary>
        /// Constraint for OneTouchAccessItems within mat and par personalities.
        /// </summary>
        [ReferSet("Menu")]
        [ReferSet("MenuOrderListItems")]
        [HostNode("Valid", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.ProductPritatroMOTOTRBOGT)]
        public static bool OneTouchAccessItems_Valid(INode self)
        {
            // Taken together, both branches mean one rule: the number of menu-order items whose
            // MOLDLL_MENUTYPEENUM starts with "MS" must equal the number of HOME_REVERT items. For
            // example, 2 home-revert items with 1 "MS" entry fails, and 0 of each passes.
            var isValid = true;
            var fMenuOrderListItems = self.GetPath().GetFirstRecordOfTopLevel("Menu").GetChildNotNull<IRecSet>("MenuOrderListItems");
            // self is cast to a record set because this rule is hosted on the RecSet node itself
            // rather than on one field.
            var homeRevertItemsCount = GetHomeRevertItemsCount(self.Cast<IRecSet>());
            if (homeRevertItemsCount > 0)
            {
                if (fMenuOrderListItems.Count(item => item.GetChildNotNull<IListField>("MOLDLL_MENUTYPEENUM").Value.StartsWith("MS")) != homeRevertItemsCount)
                {
                    self.SendInvalidError(CPSErrorCodes.OTH_HMREVT_UDN_INVALID_MENUT);
                    isValid = false;
                }
            }
            else if (fMenuOrderListItems.Any(item => item.GetChildNotNull<IListField>("MOLDLL_MENUTYPEENUM").Value.StartsWith("MS")))
            {
                self.SendInvalidError(CPSErrorCodes.OTH_HMREVT_UDN_INVALID_MENUT);
                isValid = false;
            }

            return isValid;
        }

        private static int GetHomeRevertItemsCount(IRecSet oneTouchAccessItems)
        {
            int homeRevertItemsCount = 0;
            // A null set gives a count of 0, so the loop never runs and the result is 0.
            int allItemsCount = oneTouchAccessItems?.Count() ?? 0;

            for (int i = 0; i < allItemsCount; i++)
            {
                // Each item must carry an OTC_CALLMODETYPE field, and the value must match the
                // HOME_REVERT key exactly to count.
                if (oneTouchAccessItems[i].GetFieldNotNull<IListField>("OTC_CALLMODETYPE").Value.Equals(
                    OTC_CALLMODETYPE_Lov.HOME_REVERT.Key))
                {
                    homeRevertItemsCount++;
                }
            }

            return homeRevertItemsCount;
        }

        /// <summary>
        /// For any mode, call types made up only of FSTTGMask flags are rejected. In DMR3 mode the
        /// type must also be non-None and lie wholly within FSTCallTypeIn3modeMask. So a None type
        /// fails in DMR3 mode but passes in the other modes.
        /// </summary>
        private static bool Call_ValidRecord_DigitalCapacityPlus(
            INode self,
            IListField mode,
            DigitalOrCapacityPlusCallTypes eCallType)
        {
            // only dynamic TG
            if (eCallType != DigitalOrCapacityPlusCallTypes.None && (eCallType & DigitalOrCapacityPlusCallTypes.FSTTGMask) == eCallType)
            {
                self.SendInvalidError(CPSErrorCodes.ONETOUCH_RPCALLTYPE_NOT_SUPP_ERR);
                return false;
            }

            if (mode.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                if (eCallType != DigitalOrCapacityPlusCallTypes.None &&
                    (eCallType & DigitalOrCapacityPlusCallTypes.FSTCallTypeIn3modeMask) == eCallType)
                {
                    return true;
                }

                self.SendInvalidError(CPSErrorCodes.ONETOUCH_CALLTYPE_NOT_SUPP_ERR);
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// This check is lenient. Modes other than DGTLCONV6PT25 and DGTLCONVCAPPLUS, a NONE
        /// contact, a null selected record, or a contact that cannot be resolved all return true
        /// without reporting anything. The record-level rules report errors in the same situations.
        /// </summary>
        private static bool CallTypeIsValid(INode self, string value)
        {
            var virtualRadioModelRecord = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Runs before the mode checks, so for these models a QUICKTXT value with text
            // messaging disabled is rejected whatever the call mode is.
            if (DeviceRelatedUtil.IsParadiseTierA(virtualRadioModelRecord) ||
                DeviceRelatedUtil.IsParadiseLight(virtualRadioModelRecord) ||
                DeviceRelatedUtil.IsTahitiPlus(virtualRadioModelRecord))
            {
                var fMrmiCpiSet = self.CreateRadioIdentityFields(false);
                if (fMrmiCpiSet.CTMSG_TXTMSGEN == false && value.EqualsOrdinal(OTC_CALLTYPE_Lov.QUICKTXT.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_NO_RAD_MSCALLTYPE);
                    return false;
                }
            }

            // The lookup is the same as in Call_MatPar_ValidRecord: only the first TextMessages
            // record's list items count, and null stands for none.
            IRecSet textMsgs = self.GetPath().GetRecSetOfTopLevel("TextMessages");
            IRecSet textMsgsListItems = null;
            if (textMsgs != null && textMsgs.TotalNum > 0)
            {
                textMsgsListItems = textMsgs[0].GetChildNotNull<IRecSet>("TextMessagesListItems");
            }

            IListField fOtcCallmodetype = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            IRefField fOtcUclitem = self.GetSiblingNotNull<IRefField>("OTC_UCLITEM");

            DigitalOrCapacityPlusCallTypes callType = DigitalOrCapacityPlusCallTypes.None;
            string setName = null;

            // DMR3 is not mapped here, unlike in the record rules, so DMR3 items take the early
            // true return below.
            if (fOtcCallmodetype.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key)
            {
                setName = "DigitalCalls";
            }
            else if (fOtcCallmodetype.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                setName = "CapacityPlusCalls";
            }

            if (setName == null || fOtcUclitem.Value == OTC_UCLITEM_Lov.NONE.Key)
            {
                return true;
            }

            IRecord globalCallRecord = null;
            // SelRecord is checked first so that an unresolved reference passes quietly instead of
            // being handed to the lookup as null.
            if (fOtcUclitem.SelRecord != null)
            {
                globalCallRecord = (IRecord)FieldValueRelatedUtil.GetCallFromGlobalContact(fOtcUclitem.SelRecord, setName);
            }

            if (globalCallRecord == null)
            {
                return true;
            }

            // setName can only be one of these two names here, so callType is always derived from
            // the matching field pair.
            switch (setName)
            {
                case "DigitalCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCallRecord, "DU_CALLTYPE", "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCallRecord, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    break;
            }

            return CallTypeIsValidExecute(self, value, callType, textMsgsListItems);
        }

        /// <summary>
        /// The branches are tried in order: group, then private, then text. A type that fits
        /// several masks is judged only by the first it fits. None, or a type that fits no mask,
        /// passes.
        /// </summary>
        private static bool CallTypeIsValidExecute(INode self, string value, DigitalOrCapacityPlusCallTypes eCallType, IRecSet textMsgsListItems)
        {
            if (eCallType != DigitalOrCapacityPlusCallTypes.None && (eCallType & DigitalOrCapacityPlusCallTypes.Group_all) == eCallType)
            {
                if (!CallTypeIsValidExecuteGroupBroadcast(self, value, textMsgsListItems))
                {
                    return false;
                }
            }
            else if (eCallType != DigitalOrCapacityPlusCallTypes.None && (eCallType & DigitalOrCapacityPlusCallTypes.Private_all) == eCallType)
            {
                if (!CallTypeIsValidExecutePrivate(self, value, textMsgsListItems))
                {
                    return false;
                }
            }
            else if (eCallType != DigitalOrCapacityPlusCallTypes.None && (eCallType & DigitalOrCapacityPlusCallTypes.FSTTextMask) == eCallType)
            {
                // A call made up only of text flags may only be configured as QUICKTXT, using
                // ordinal comparison.
                if (value.NotEqualsOrdinal(OTC_CALLTYPE_Lov.QUICKTXT.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_CALLTYPE_NOT_SUPP_ERRN);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When message aliases exist, GRPCALL or QUICKTXT are allowed. Without them, only GRPCALL
        /// is allowed. For example, QUICKTXT with an empty list sends the not-supported error.
        /// </summary>
        private static bool CallTypeIsValidExecuteGroupBroadcast(INode self, string value, IRecSet textMsgsListItems)
        {
            if (textMsgsListItems != null && textMsgsListItems.Any())
            {
                if (value != OTC_CALLTYPE_Lov.GRPCALL.Key && value != OTC_CALLTYPE_Lov.QUICKTXT.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_CT_WITH_ALIAS_NOT_SUPP_ERR);
                    return false;
                }
            }
            else
            {
                if (value != OTC_CALLTYPE_Lov.GRPCALL.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_CT_NOT_SUP_ERR);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When message aliases exist, CALLALRT, PRICALL or QUICKTXT are allowed. Without them,
        /// only CALLALRT or PRICALL are allowed, and a different error code says that the missing
        /// alias is the cause.
        /// </summary>
        private static bool CallTypeIsValidExecutePrivate(INode self, string value, IRecSet textMsgsListItems)
        {
            if (textMsgsListItems != null && textMsgsListItems.Any())
            {
                if (value != OTC_CALLTYPE_Lov.CALLALRT.Key && value != OTC_CALLTYPE_Lov.PRICALL.Key && value != OTC_CALLTYPE_Lov.QUICKTXT.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_PHONE_CT_NOT_SUPP_ERR);
                    return false;
                }
            }
            else
            {
                if (value != OTC_CALLTYPE_Lov.CALLALRT.Key && value != OTC_CALLTYPE_Lov.PRICALL.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ONETOUCH_CALLTYPE_NO_ALIAS_NOT_SUP_ERR);
                    return false;
                }
            }

            return true;
        }
    }
}
