/*
 * Decides, for each one-touch access item record, which fields can be edited and what values they
 * are forced to, based on the sibling call mode type and call type list fields. Editable hooks
 * return the rule. PassiveValueSetter hooks apply the matching reset or fixed value so that a
 * field which no longer applies does not keep a stale selection. ProductCPVersion picks
 * product-specific variants, and several fields also carry a second Editable hook that locks them
 * when the call type is DYNAMICTGREPLACED. The call type setter itself depends on the call mode
 * type, so values flow from call mode type, to call type, to the fields that read the call type.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.OneTouchAccessItems
{
    [ConstraintSettingClass("OneTouchAccessItems", ConstraintLevel.InternalConstraint)]
    public static class OneTouchAccessItems_Internal
    {
        #region OptC_HomeRevertItem

        /// <summary>
        /// Editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_HMREVTITEM)]
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_HMREVTITEM_Zone)]
        public static bool Channel_Editable(INode self)
        {
            bool editable = false;
            IListField callModeTypeField = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            // Home revert channel fields are editable only when the call mode type is HOME_REVERT.
            // Every other mode, NONE included, gives false.
            if (callModeTypeField.Value == OTC_CALLMODETYPE_Lov.HOME_REVERT.Key)
            {
                editable = true;
            }
            return editable;
        }

        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_HMREVTITEM)]
        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_HMREVTITEM_Zone)]
        public static void Channel_ValueSetter(INode self)
        {
            // Reuses the Editable rule so the reference is cleared exactly when the field is
            // locked. For example, switching the mode from HOME_REVERT to MDCMODE resets the
            // chosen channel.
            if (!Channel_Editable(self))
            {
                (self as IRefField).Reset();
            }
        }
        #endregion

        #region OptC_UniversalCallListItem

        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListRefField.OTC_UCLITEM)]
        [ProductCPVersion(Product =ProductFamily.MAT | ProductFamily.PAR | ProductFamily.PL)]
        public static bool Call_MatPar_Editable(INode self)
        {
            IListField callModeType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            // For MAT, PAR and PL products, the universal call list item is editable only under
            // the two digital conventional modes, phone call mode and DMR3 mode.
            if(callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key ||
               callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key ||
               callModeType.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key ||
               callModeType.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                return true;
            }
            return false;
        }

        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListRefField.OTC_UCLITEM)]
        [ProductCPVersion(Product =ProductFamily.PHONE)]
        public static bool Call_Pho_Editable(INode self)
        {
            // For PHONE products the rule reads the call type instead of the call mode type: every
            // call type except MESSAGE and STATUS is editable.
            IListField callType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;

            if (callType.Value == OTC_CALLTYPE_Lov.MESSAGE.Key ||
               callType.Value == OTC_CALLTYPE_Lov.STATUS.Key)
            {
                return false;
            }
            return true;
        }
       
        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListRefField.OTC_UCLITEM)]
        public static void Call_ValueSetter(INode self)
        {
            IListField callModeType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            // Unlike most hooks here, this one tolerates a record without a call mode type field
            // and then leaves the value alone.
            if(callModeType != null)
            {
                // For each listed mode the universal call list item is forced to NONE. Modes that
                // are not listed keep the current selection.
                if (callModeType.Value == OTC_CALLMODETYPE_Lov.HOME_REVERT.Key ||
                   callModeType.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key ||
                   callModeType.Value == OTC_CALLMODETYPE_Lov.NONE.Key ||
                   callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key ||
                   callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key ||
                   callModeType.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key ||
                   callModeType.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
                {
                    (self as IRefField).Value = OTC_UCLITEM_Lov.NONE.Key;
                }
            }
        }
        #endregion

        #region  OptC_CallType

        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE)]
        public static void CallType_ValueSetter(INode self)
        {
            IListField callModeType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            // A missing call mode type field leaves the call type unchanged.
            if (callModeType == null)
            {
                return;
            }
            // Digital conventional and phone call modes force group call, and MDC mode forces
            // message. Every other mode, DMR3 included, keeps the current call type.
            if (callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key ||
                    callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key ||
                   callModeType.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                (self as IListField).Value = OTC_CALLTYPE_Lov.GRPCALL.Key;
            }
            else if (callModeType.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key)
            {
                (self as IListField).Value = OTC_CALLTYPE_Lov.MESSAGE.Key;
            }
        }

        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE)]
        [ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.PL)]
        public static bool CallType_Par_Editable(INode self)
        {
            IListField callModeTypeField = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            IRefField uclItem = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListRefField.OTC_UCLITEM) as IRefField;
            // For PAR and PL, the call type is editable under MDC or DMR3 mode regardless of the
            // list item. Under the digital conventional modes it is editable only once a universal
            // call list item is chosen, so DGTLCONV6PT25 with item NONE gives false.
            if (callModeTypeField.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key ||
                callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key ||
               ((callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
                && uclItem.Value != OTC_UCLITEM_Lov.NONE.Key))
            {
                return true;
            }
            return false;
        }

        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE)]
        [ProductCPVersion(Product = ProductFamily.MAT)]
        public static bool CallType_Mat_Editable(INode self)
        {
            bool editable = false;
            IListField callModeTypeField = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            IRefField uclItem = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListRefField.OTC_UCLITEM) as IRefField;
            // For MAT, MDC and DMR3 do not make the call type editable. Only the digital
            // conventional modes do, and only when the universal call list item is not NONE.
            if (uclItem.Value != OTC_UCLITEM_Lov.NONE.Key)
            {
                if (callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key ||
                    callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
                {
                    editable = true;
                }
            }
            return editable;
        }

        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListField.OTC_5TONEBTN)]
        public static bool S_5ToneCall_Editable(INode self)
        {
            bool editable = false;
            IListField callModeTypeField = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            // The 5-tone button is editable only for the listed modes. HOME_REVERT, for example,
            // gives false.
            if (callModeTypeField.Value == OTC_CALLMODETYPE_Lov.NONE.Key ||
                    callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key ||
                   callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key ||
                   callModeTypeField.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key ||
                   callModeTypeField.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key ||
                   callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                editable = true;
            }
            return editable;
        }
        #endregion

        #region OptC_MessageIndex 
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListField.OTC_STSMSGIDX)]
        public static bool Status_MessageIndex_Editable(INode self)
        {
            IListField callModeTypeField = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            // Editable only under MDC mode, the same mode in which CallType_ValueSetter forces the
            // call type to MESSAGE.
            if (callModeTypeField.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region  OptC_TxtMsgItem
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListRefField.OTC_TXTMSGITEM)]
        public static bool TextMessage_Editable(INode self)
        {
            bool editable = false;
            IListField callType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;
            IRefField uclItem = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListRefField.OTC_UCLITEM) as IRefField;
            // Requires both a universal call list item other than NONE and the call type QUICKTXT.
            if (uclItem.Value != OTC_UCLITEM_Lov .NONE.Key&&callType.Value == OTC_CALLTYPE_Lov.QUICKTXT.Key)
            {
                editable = true;
            }
            return editable;
        }
        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListRefField.OTC_TXTMSGITEM)]
        public static void TextMessage_ValueSetter(INode self)
        {
            IListField callType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;
            // Clears the text message item whenever the call type is not QUICKTXT. It does not
            // read the universal call list item, so QUICKTXT with item NONE keeps its text
            // message.
            if (callType.Value != OTC_CALLTYPE_Lov.QUICKTXT.Key)
            {
                (self as IRefField).Value = OTC_TXTMSGITEM_Lov.NONE.Key;
            }
        }
        #endregion

        #region OptC_StatusMessageIndex/OptC_MessageIndex
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListField.OTC_STTMSGONETCHIN)]
        public static bool Status_MessageIndex_OTC_STTMSGONETCHIN_Editable(INode self)
        {
            bool editable = false;
            IListField callType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;
            // Editable only for the MESSAGE or STATUS call types.
            if (callType.Value == OTC_CALLTYPE_Lov.MESSAGE.Key || callType.Value == OTC_CALLTYPE_Lov.STATUS.Key)
            {
                editable = true;
            }
            return editable;
        }
        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListField.OTC_STTMSGONETCHIN)]
        public static void Status_MessageIndex_OTC_STTMSGONETCHIN_ValueSetter(INode self)
        {
            IListField callType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;
            // Resets the index to its default only for alert, private and phone call types. Other
            // types that also lock the field, such as GRPCALL, keep their value here.
            if(callType.Value == OTC_CALLTYPE_Lov.CALLALRT.Key ||
               callType.Value == OTC_CALLTYPE_Lov.PRICALL.Key || 
               callType.Value == OTC_CALLTYPE_Lov.PHONE.Key)
            {
                (self as IIntegerField).Reset();
            }
        }

        [HostNode("Max", Rec.OneTouchAccessItems_Rec_ListField.OTC_STTMSGONETCHIN)]
        public static int Status_MessageIndex_OTC_STTMSGONETCHIN_Max(INode self)
        {
            int originalMax = (self as IIntegerField).MaxOriginal;
            IListField callType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;
            // The upper bound drops to 8 under the STATUS call type. MESSAGE and every other type
            // use the field's original maximum.
            if (callType.Value == OTC_CALLTYPE_Lov.STATUS.Key)
            {
                return 8;
            }
            return originalMax;
        }
        #endregion

        #region CapacityMaxStatusMessage
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS)]
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_DMR3STATUSMESSAGELISTENTRYITEM)]
        public static bool CapacityMaxStatusMessage_Editable(INode self)
        {
            bool editable = false;
            IListField callModeTypeField = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLMODETYPE) as IListField;
            IListField callType = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;
            // Both status message references are editable only when DMR3 mode and the STATUS call
            // type are selected together.
            if (callModeTypeField.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key && callType.Value == OTC_CALLTYPE_Lov .STATUS.Key)
            {
                editable = true;
            }
            return editable;
        }
        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS)]
        [HostNode("PassiveValueSetter", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_DMR3STATUSMESSAGELISTENTRYITEM)]
        public static void CapacityMaxStatusMessage_ValueSetter(INode self)
        {
            // Resets the reference whenever that combination no longer holds, keeping the setter
            // in step with the Editable rule.
            if (!CapacityMaxStatusMessage_Editable(self))
            {
                (self as IRefField).Reset();
            }
        }
        #endregion
        #region Orange Box Setting
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_HMREVTITEM_Zone)]
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_HMREVTITEM)]
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListRefField.OTC_UCLITEM)]
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListRefField.OTC_TXTMSGITEM)]
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS)]
        [HostNode("Editable", Rec.OneTouchAccessItems_Rec_ListPRefField.OTC_DMR3STATUSMESSAGELISTENTRYITEM)]
        public static bool DYNAMICTGREPLACED_OnSelect_Editable(INode self)
        {
            IListField callTypeField = self.GetSibling(Rec.OneTouchAccessItems_Rec_ListField.OTC_CALLTYPE) as IListField;
            // Returns false only when a call type field exists and equals DYNAMICTGREPLACED. A
            // missing call type field leaves every listed field editable as far as this hook is
            // concerned.
            return !(callTypeField != null && callTypeField.Value == OTC_CALLTYPE_Lov.DYNAMICTGREPLACED.Key);
        }
        #endregion

    }

}
