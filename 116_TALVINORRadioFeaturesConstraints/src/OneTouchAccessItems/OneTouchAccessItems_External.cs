/*
 * Validates one-touch access items: the home or revert zone and channel, the call type value, and
 * the linked UCL call record. The checks differ by product family through
 * ProductCPVersionAttribute. Each constraint reads sibling fields such as OTC_CALLMODETYPE or
 * OTC_CALLTYPE to decide which call record set applies. It resolves the linked record in that set
 * through FieldValueRelatedUtil.GetCallFromGlobalContact and classifies it as a call type flag
 * value. A rejection is reported through SendInvalidError and the method returns false. The call
 * type constraints share CallTypeIsValid, which ties the allowed OTC_CALLTYPE values to the linked
 * call's type and to whether text message list items exist.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.OneTouchAccessItems
{
    [ConstraintSettingClass("OneTouchAccessItems", ConstraintLevel.External)]
    public static class OneTouchAccessItems_External
    {
        #region constraint OTC_HMREVTITEM_ZONE
        [HostNode("Valid_Record", "OTC_HMREVTITEM_Zone")]
        [ReferSet("Zone")]
        public static bool ChannelZone_ValidRecord(INode self, IRecord refRecord)
        {
            #region Implementation
            // Both a missing selection and a record from any set other than Zone are rejected
            // before the channel pool check, so that helper only ever sees zone records.
            if (refRecord == null || refRecord.Parent.Name != "Zone")
            {
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetOTC_HMREVTITEM_ZoneError_InvalidSelectison);
                return false;
            }
            // Zones that FieldValueRelatedUtil classifies as a channel pool cannot be used here,
            // even though they are Zone records.
            if (FieldValueRelatedUtil.IsZoneAChannelPool(refRecord))
            {
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetOTC_HMREVTITEM_ZoneError_NotAllowedForChannelPool);
                return false;
            }
            return true;
            #endregion Implementation
        }
        #endregion

        #region constraint OTC_HMREVTITEM
        /// <summary>
        /// The selected zone item is followed to the personality it refers to, and only that
        /// personality is judged.
        /// </summary>
        [HostNode("Valid_Record", "OTC_HMREVTITEM")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        public static bool Channel_ValidRecord(INode self, IRecord refRecord)
        {
            #region Implementation
            // inquiry the channel that zone item is corresponding to.
            IRecord channel = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(refRecord);

            // There is not any conventional channel selected. Then, it is not valid and invalid error should be given.
            if (channel == null || channel.Parent.Name != "ConventionalPersonality")
            {
                // Rejects a missing personality and any personality outside
                // ConventionalPersonality, for example one from another personality set.
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetOTC_HMREVTITEMError_InvalidSelection);
                return false;
            }

            // Trunk mode conventional channel shall not be included as valid record.
            if ((channel.GetField("CP_OBTRUNKMODE") as IBoolField).Value)
            {
                // A conventional channel whose CP_OBTRUNKMODE flag is set is rejected, even though
                // it passed the set check above.
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetOTC_HMREVTITEMError_TrunkModeConventionalChannelIsNotSupported);
                return false;
            }
            
            return true;
            #endregion Implementation
        }
        #endregion

        #region constraint OTC_CALLTYPE on Mat
        [HostNode("Valid_ItemValue", "OTC_CALLTYPE")]
        [ReferSet("TextMessages", Optional = true)]
        [ReferSet("TextMessagesListItems", Optional = true)]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersionAttribute(Product = ProductFamily.Mat)]
        public static bool CallType_Mat_ValueItem(INode self, string value)
        {
            // For Mat every call type value goes straight to the shared rules in CallTypeIsValid,
            // with no call mode filtering first.
            return CallTypeIsValid(self, value);
        }
        #endregion

        #region constraint OTC_CALLTYPE on Par and TAH+
        [HostNode("Valid_ItemValue", "OTC_CALLTYPE")]
        [ReferSet("TextMessages", Optional = true)]
        [ReferSet("TextMessagesListItems", Optional = true)]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersionAttribute(Product = ProductFamily.Par | ProductFamily.Tah)]
        public static bool CallType_Par_ValueItem(INode self, string value)
        {
            bool isValid = true;
            // OE field shall be based on OTC_CALLMODETYPE field.
            IListField oCALLMODETYPE = self.GetSibling("OTC_CALLMODETYPE") as IListField;
            // The call mode sibling narrows the allowed values before the shared rules run. MDC
            // mode allows only MESSAGE or STATUS, DMR tier III mode allows only STATUS or
            // DYNAMICTGREPLACED, and those two modes never reach CallTypeIsValid.
            if (oCALLMODETYPE.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key)
            {
                if (value != OTC_CALLTYPE_Lov.MESSAGE.Key && value != OTC_CALLTYPE_Lov.STATUS.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetNumberKeyQuickContactAccessItemsError_DGTLCONV6PT25Constraint);
                    isValid = false;
                }
            }
            else if (oCALLMODETYPE.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                if (value != OTC_CALLTYPE_Lov.STATUS.Key && value != OTC_CALLTYPE_Lov.DYNAMICTGREPLACED.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetNumberKeyQuickContactAccessItemsError_DMRConstraint);
                    isValid = false;
                }
            }
            else
            {
                // Every other call mode uses the same link-based rules as Mat.
                isValid = CallTypeIsValid(self, value);
            }
            return isValid;
        }
        #endregion

        #region External constraints OTC_UCLITEM on Mat, Par and TAH+

        [HostNode("Valid_Record", "OTC_UCLITEM")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [ReferSet("PhoneCalls", Optional = true)]
        [ReferSet("TextMessages", Optional = true)]
        [ReferSet("TextMessagesListItems", Optional = true)]
        [ProductCPVersionAttribute(Product = ProductFamily.Mat | ProductFamily.Par | ProductFamily.Tah)]
        public static bool Call_MatPar_ValidRecord(INode self, IRecord refRecord)
        {
            // inquiry text message list items
            IRecSet textMsgs = self.GetRecSetOfTopLevel("TextMessages");
            // Stays null when there is no TextMessages record; the later invalid routing group
            // check treats null and an empty list alike.
            IRecSet textMsgListItems = null;
            if ((textMsgs != null) && (textMsgs.TotalNum > 0))
            {
                // Currently, there is only one text message instance. Since the configuration of OE fields,
                // text message list items and OTC_UCLITEM_NUMBUTTON shall be consistent. Therefore, the
                // constraint is established based on the first one of text message list items instances.
                textMsgListItems = (textMsgs[0].GetChild("TextMessagesListItems") as IRecSet);
            }

            // inquiry child node against the name of referset of the call that this item links
            IListField flagOfCallMode = self.GetSibling("OTC_CALLMODETYPE") as IListField;
            string callRsName = null;
            // DMR tier III mode uses the same DigitalCalls set and field names as digital
            // conventional mode.
            if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                callRsName = "DigitalCalls";
            }
            else if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                callRsName = "CapacityPlusCalls";
            }
            else if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                callRsName = "PhoneCalls";
            }

            // A call mode outside the three mapped groups leaves the name null and fails here,
            // before any record lookup.
            if (callRsName == null)
            {
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_InvalidConfigurationOfInstance);
                return false;
            }

            #region Retrieve DigitalOrCapacityPlusCallType
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            // Global contact selected
            INode globalcontact = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, callRsName);
            if (globalcontact == null)
            {
                // A null contact means the linked record has no call in the set chosen by the call
                // mode.
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_InvalidCallReference);
                return false;
            }
            switch (callRsName)
            {
                case "DigitalCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalcontact, "DU_CALLTYPE", "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalcontact, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    break;
                case "PhoneCalls":
                    // Phone calls pass here without the analog or routing group checks below.
                    return true;
            }

            #endregion Retrieve DigitalOrCapacityPlusCallType

            // According to application team, Analog call is not allowed to be included as valid record of OTC_UCLITEM.
            if (callType != DigitalOrCapacityPlusCallType.None && (callType & DigitalOrCapacityPlusCallType.AnalogueCall) == callType)
            {
                // Rejects a call type made only of the AnalogueCall bits. A value mixing
                // AnalogueCall with other bits fails the subset test and is not rejected by this
                // check.
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_AnalogCallIsNotValid);
                return false;
            }

            // Without any text message list item, invalid routing group calls shall not be linked.
            if ((textMsgListItems == null) || (textMsgListItems.Count() <= 0))
            {
                // Runs only when no text message list items exist: a call type made only of
                // InvalidRoutingGroup bits is then rejected, while the same call is allowed when
                // list items exist.
                if (callType != DigitalOrCapacityPlusCallType.None && 
                    (callType & DigitalOrCapacityPlusCallType.InvalidRoutingGroup) == callType)
                {
                    self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_InvalidRoutingGroupCallIsNotValidIfNoMessage);
                    return false;
                }
            }

            // Any call type not caught above passes, including None.
            return true;

        }

        #endregion External constraints OTC_UCLITEM

        #region External constraints OTC_UCLITEM on Pho

        /// <summary>
        /// For Pho the record set follows OTC_CALLTYPE instead of a call mode field, and only the
        /// existence of the linked call is checked, not its call type.
        /// </summary>
        [HostNode("Valid_Record", "OTC_UCLITEM")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("AnalogCalls")]
        [ReferSet("PhoneCalls")]
        [ProductCPVersionAttribute(Product = ProductFamily.Pho)]
        public static bool Call_Pho_ValidRecord(INode self, IRecord refRecord)
        {
            // The OTC_UCLITEM shall be matched with OTC_CALLTYPE if OTC_CALLTYPE is PHONE, CALLALRT or PRICALL
            IListField flagOfCallType = self.GetSibling("OTC_CALLTYPE") as IListField;
            string callRsName = null;
            if (flagOfCallType.Value == OTC_CALLTYPE_Lov.PHONE.Key)
            {
                // PHONE maps to PhoneCalls, and both CALLALRT and PRICALL map to AnalogCalls; any
                // other call type leaves the name null.
                callRsName = "PhoneCalls";
            }
            else if (flagOfCallType.Value == OTC_CALLTYPE_Lov.CALLALRT.Key || flagOfCallType.Value == OTC_CALLTYPE_Lov.PRICALL.Key)
            {
                callRsName = "AnalogCalls";
            }

            if (callRsName == null)
            {
                // exclude speical case that when value of OTC_CALLTYPE is prepended by new value, selecting list of
                // OTC_UCLITEM will provide "None" value only because linked calls may not be rule compliant to new
                // prepended value of OTC_CALLTYPE. Under such case, system can safely say the value of OTC_UCLITEM is
                // valid while OTC_UCLITEM is valid to record "None" value.
                if ((self as IRefField).IsValuePrepend)
                {
                    // An unmapped call type with a prepended value is accepted, because the only
                    // choice offered then is None.
                    return true;
                }

                // Without a prepended value, an unmapped call type fails.
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_InvalidConfigurationOfInstance);
                return false;
            }

            // Global contact selected
            INode globalcontact = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, callRsName);
            if (globalcontact == null)
            {
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_InvalidCallReference);
                return false;
            }

            // Reaching here means the linked record has a call in the set matching the call type.
            return true;

        }

        #endregion External constraints OTC_UCLITEM on Pho

        #region External constraints OTC_UCLITEM call reference
        /// <summary>
        /// Registered for the same host node and product families as Call_MatPar_ValidRecord; this
        /// method adds the PDT rule and the DMR tier III rule.
        /// </summary>
        [HostNode("Valid_Record", "OTC_UCLITEM")]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [ReferSet("PhoneCalls", Optional = true)]
        [ReferSet("PCRContacts",Optional = true)]
        [ProductCPVersionAttribute(Product = ProductFamily.Mat | ProductFamily.Par | ProductFamily.Tah)]
        public static bool Call_ValidRecord(INode self, IRecord record)
        {
            // inquiry child node against the name of referset of the call that this item links
            IListField flagOfCallMode = self.GetSibling("OTC_CALLMODETYPE") as IListField;
            string callRsName = null;
            if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                callRsName = "DigitalCalls";
            }
            else if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                callRsName = "CapacityPlusCalls";
            }
            else if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                callRsName = "PhoneCalls";
            }
            else
            {
                // Unlike Call_MatPar_ValidRecord, the unmapped case fails inside the if chain, so
                // callRsName is never null below.
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_InvalidConfigurationOfInstance);
                return false;
            }

            // Global contact selected
            INode globalcontact = FieldValueRelatedUtil.GetCallFromGlobalContact(record, callRsName);
            if (globalcontact == null)
            {
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_InvalidCallReference);
                return false;
            }

            #region Retrieve DigitalOrCapacityPlusCallType
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            switch (callRsName)
            {
                case "DigitalCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalcontact, "DU_CALLTYPE", "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalcontact, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    break;
                case "PhoneCalls":
                    // Phone calls skip both the PDT rule and the DMR tier III rule.
                    return true;
            }
            #endregion Retrieve DigitalOrCapacityPlusCallType

            // UCL items shall not link PDT calls.
            if (callType != DigitalOrCapacityPlusCallType.None && (callType & (DigitalOrCapacityPlusCallType.PatchGroupCall | DigitalOrCapacityPlusCallType.SelectiveGroupCall)) == callType)
            {
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_PDTIsNotSupportedAsUCLCallEntry );
                return false;
            }

            // In DMR tier III mode, analog calls and all calls shall not be linked.
            if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                // In DMR tier III mode the call type must be non-empty and made only of GroupCall,
                // PrivateCallWithACKReq, or the InvalidRoutingGroup bits with the ALLCALLStatus
                // bits cleared. A value with any ALLCALLStatus or AnalogueCall bit outside that
                // mask fails.
                if (callType != DigitalOrCapacityPlusCallType.None &&
                    (callType & (DigitalOrCapacityPlusCallType.GroupCall | DigitalOrCapacityPlusCallType.PrivateCallWithACKReq |
                        (DigitalOrCapacityPlusCallType.InvalidRoutingGroup & ~DigitalOrCapacityPlusCallType.ALLCALLStatus))) == callType)
                {
                    return true;
                }
                self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_TDMA12p5Analog);
                return false;
            }
            
            // Outside DMR tier III mode, any digital or Capacity Plus call that passed the PDT
            // rule is accepted.
            return true;
        }


        #endregion External constraints OTC_UCLITEM call reference

        #region internal functions
        //Common implementation of the OTC_CALLTYPE value validation.
        private static bool CallTypeIsValid(INode self, string value)
        {
            // Reads the first record of VirtualRadioModel and of Radios; both sets are declared as
            // required, not optional, on the calling constraints.
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (DeviceRelatedUtil.IsParadiseTierA(virtualRadioModel) || DeviceRelatedUtil.IsParadiseLight(virtualRadioModel) || DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel))
            {
                IRecord radio = self.GetRecSetOfTopLevel("Radios")[0];
                // On the three device kinds listed, QUICKTXT is refused when text messaging is
                // disabled in the radio settings; on other devices this step is skipped.
                if (!(radio.GetField("CTMSG_TXTMSGEN") as IBoolField).Value)
                {
                    if (value == OTC_CALLTYPE_Lov.QUICKTXT.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_QuickTextMessageIsNotSupported);
                        return false;
                    }
                }
            }

            // inquiry text message list items
            IRecSet textMsgs = self.GetRecSetOfTopLevel("TextMessages");
            IRecSet textMsgListItems = null;
            if ((textMsgs != null) && (textMsgs.TotalNum > 0))
            {
                // Currently, there is only one text message instance. Since the configuration of OE fields,
                // text message list items and OTC_UCLITEM_NUMBUTTON shall be consistent. Therefore, the
                // constraint is established based on the first one of text message list items instances.
                textMsgListItems = (textMsgs[0].GetChild("TextMessagesListItems") as IRecSet);
            }

            IListField flagOfCallMode = self.GetSibling("OTC_CALLMODETYPE") as IListField;
            IRefField referCall = self.GetSibling("OTC_UCLITEM") as IRefField;
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            string callRsName = null;
            // Only digital conventional and Capacity Plus modes are classified here; DMR tier III
            // and phone modes leave the name null and pass below.
            if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key)
            {
                callRsName = "DigitalCalls";
            }
            else if (flagOfCallMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                callRsName = "CapacityPlusCalls";
            }

            // Nothing to compare when the mode is not classified or no call is linked, so the
            // value passes.
            if ((callRsName == null) || (referCall.Value == OTC_UCLITEM_Lov.NONE.Key))
            {
                return true;
            }

            INode globalCall = null;
            // The linked record is resolved only when one is selected; a missing or unresolvable
            // call passes instead of failing, because the Valid_Record constraints report that
            // case.
            if (referCall.SelRecord != null)
            {
                globalCall = FieldValueRelatedUtil.GetCallFromGlobalContact(referCall.SelRecord, callRsName);
            }

            if (globalCall == null)
            {
                return true;
            }

            switch (callRsName)
            {
                case "DigitalCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCall, "DU_CALLTYPE", "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalCall, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    break;
                default:
                    break;
            }

            // OTC_CALLTYPE for UCLITEM shall be provisioned based on the following rule.
            // <1> Group calls
            //    a. if text message list items exist
            //      1> group call is supported
            //      2> quick text is supported
            //    b. No text message
            //      1> only group call is supported
            // <2> Private calls
            //    a. if text message list items exist, call alert, private call and quick text are supported
            //    b. No text message, only call alert and private call are supported
            // <3> All calls
            //    only quick text is supported
            if (callType != DigitalOrCapacityPlusCallType.None && (callType & DigitalOrCapacityPlusCallType.GroupCall) == callType)
            {
                if ((textMsgListItems != null) && (textMsgListItems.Count() > 0))
                {
                    if (value != OTC_CALLTYPE_Lov.GRPCALL.Key && value != OTC_CALLTYPE_Lov.QUICKTXT.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_CallTypeConfigurationIncorrectForTextMsg);
                        return false;
                    }
                }
                else
                {
                    if (value != OTC_CALLTYPE_Lov.GRPCALL.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_CallTypeConfigurationIncorrect);
                        return false;
                    }
                }
            }
            else if (callType != DigitalOrCapacityPlusCallType.None && (callType & DigitalOrCapacityPlusCallType.PrivateCallWithACKReq) == callType)
            {
                // Private calls always allow CALLALRT and PRICALL; QUICKTXT is added only when
                // text message list items exist.
                if ((textMsgListItems != null) && (textMsgListItems.Count() > 0))
                {
                    if (value != OTC_CALLTYPE_Lov.CALLALRT.Key && value != OTC_CALLTYPE_Lov.PRICALL.Key && value != OTC_CALLTYPE_Lov.QUICKTXT.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_CallTypeConfigurationIncorrectForTextMsgOfPC);
                        return false;
                    }
                }
                else
                {
                    if (value != OTC_CALLTYPE_Lov.CALLALRT.Key && value != OTC_CALLTYPE_Lov.PRICALL.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_CallTypeConfigurationIncorrectOfPC);
                        return false;
                    }
                }
            }
            else if (callType != DigitalOrCapacityPlusCallType.None && (callType & DigitalOrCapacityPlusCallType.ALLCALLStatus) == callType)
            {
                // A call type made only of ALLCALLStatus bits allows only QUICKTXT, whether or not
                // list items exist.
                if (value != OTC_CALLTYPE_Lov.QUICKTXT.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OterOneTouchAccessItems_SetCall_MatError_CallTypeConfigurationIncorrectOfAllCAll);
                    return false;
                }
            }

            // Reached when the value fits its branch or no branch matched, including a None call
            // type.
            return true;
        }
        #endregion internal functions
    }
}
