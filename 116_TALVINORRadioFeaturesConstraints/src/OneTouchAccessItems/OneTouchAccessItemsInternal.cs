/*
 * Editable, value-setter and maximum rules for one-touch access item fields. Each rule is keyed to
 * the sibling call-mode list OTC_CALLMODETYPE, the call-type list OTC_CALLTYPE or the chosen call
 * OTC_UCLITEM. Editable rules decide when a field may be changed. The matching value setters clear
 * or reset the field, or force a call type, when the current mode or type makes the field
 * meaningless. Several fields depend on OTC_CALLTYPE and OTC_UCLITEM, which in turn depend on the
 * call mode, so their conditions chain back to the mode. Some rules are tied to a product family
 * with ProductCPVersion, so one node can have different editable rules per product.
 */
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.OneTouchAccessItems
{
    [ConstraintSettingClass(CodePlugConstraintConstants.OneTouchAccessItems, ConstraintLevel.Internal)]
    public static class OneTouchAccessItemsInternal
    {
        #region OTC_HMREVTITEM, OTC_HMREVTITEM_Zone

        /// <summary>
        /// Home-revert channel items, in both the channel and zone forms, are editable only when
        /// the call mode is HOME_REVERT.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_HMREVTITEM")]
        [HostNode(ConstraintName.Editable, "OTC_HMREVTITEM_Zone")]
        public static bool Channel_Editable(INode self)
        {
            bool retVal = false;
            var otcCallModeTypeValue = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE").Value;
            if (otcCallModeTypeValue == OTC_CALLMODETYPE_Lov.HOME_REVERT.Key)
            {
                retVal = true;
            }
            return retVal;
        }

        [HostNode(ConstraintName.PassiveValueSetter, "OTC_HMREVTITEM")]
        [HostNode(ConstraintName.PassiveValueSetter, "OTC_HMREVTITEM_Zone")]
        public static void Channel_ValueSetter(INode self)
        {
            // Resets the reference to its default whenever the mode is not HOME_REVERT. Reusing
            // the Editable check keeps the two rules consistent.
            if (!Channel_Editable(self))
            {
                self.Cast<IRefField>().Reset();
            }
        }

        #endregion

        #region OTC_UCLITEM

        /// <summary>
        /// For this product family a call can be picked in the two digital conventional modes,
        /// phone-call mode and DMR3 mode. Any other mode, including NONE, HOME_REVERT and MDC,
        /// makes the field read-only.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_UCLITEM")]
        [ProductCPVersion(Product = ProductFamily.RDUO_SLQHOUS)] // Dep5687. Use a ProductCPVersion attribute to distinguish WithMRT / WithoutMRT products
        public static bool Call_MatPar_Editable(INode self)
        {
            var callModeType = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            if (callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key
                || callModeType.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                return true;
            }
            return false;
        }

        [HostNode(ConstraintName.PassiveValueSetter, "OTC_UCLITEM")]
        public static void Call_ValueSetter(INode self)
        {
            // Uses the nullable lookup, so the value is left untouched when OTC_CALLMODETYPE is
            // absent.
            var callModeType = self.GetSibling<IListField>("OTC_CALLMODETYPE");
            if (callModeType != null)
            {
                var value = callModeType.Value;
                // Sets the call to NONE for each of the seven listed modes; any mode outside this
                // list keeps the current call.
                if (value == OTC_CALLMODETYPE_Lov.HOME_REVERT.Key || value == OTC_CALLMODETYPE_Lov.MDCMODE.Key
                    || value == OTC_CALLMODETYPE_Lov.NONE.Key || value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key
                    || value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key || value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key
                    || value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
                {
                    self.Cast<IRefField>().Value = OTC_UCLITEM_Lov.NONE.Key;
                }
            }
        }
        #endregion

        #region OTC_CALLTYPE
        [HostNode(ConstraintName.PassiveValueSetter, "OTC_CALLTYPE")]
        public static void CallType_ValueSetter(INode self)
        {
            // A missing call mode leaves the call type as it is.
            IListField callModeType = self.GetSibling<IListField>("OTC_CALLMODETYPE");
            if (callModeType == null)
            {
                return;
            }

            var value = callModeType.Value;
            // Digital conventional and phone-call modes force GRPCALL, and MDC forces MESSAGE.
            // Other modes, such as DMR3, keep whatever call type was chosen.
            if (value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key || value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key
                || value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                self.Cast<IListField>().Value = OTC_CALLTYPE_Lov.GRPCALL.Key;
                return;
            }
            value = callModeType.Value;
            if (value == OTC_CALLMODETYPE_Lov.MDCMODE.Key)
            {
                self.Cast<IListField>().Value = OTC_CALLTYPE_Lov.MESSAGE.Key;
            }
        }

        /// <summary>
        /// Variant for this product family. MDC and DMR3 modes always allow a call type, and the
        /// two digital conventional modes allow one only once a call other than NONE is chosen.
        /// Phone-call mode never does.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_CALLTYPE")]
        [ProductCPVersion(Product = ProductFamily.RDU_1080PRO)] // Dep5687. Use a ProductCPVersion attribute to distinguish WithMRT / WithoutMRT products
        public static bool CallType_Par_Editable(INode self)
        {
            var callModeType = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            var ucl = self.GetSiblingNotNull<IRefField>("OTC_UCLITEM");

            if (callModeType.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key
                    || ((callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key) && ucl.Value != OTC_UCLITEM_Lov.NONE.Key))
            {
                return true;
            }
            return false;
        }		
		
        /// <summary>
        /// Variant for this product family: the field is editable only in the two digital
        /// conventional modes, and only with a chosen call. Unlike the other variant, MDC and DMR3
        /// leave it read-only.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_CALLTYPE")]
        [ProductCPVersion(Product = ProductFamily.RDU2000)] // Dep5687. Use a ProductCPVersion attribute to distinguish WithMRT / WithoutMRT products
        public static bool CallType_Mat_Editable(INode self)
        {
            // MR3R00A00001-010078
            bool retVal = false;
            var callModeType = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            var oneTouchUclValue = self.GetSiblingNotNull<IRefField>("OTC_UCLITEM").Value;
            if (oneTouchUclValue != OTC_UCLITEM_Lov.NONE.Key &&
                (callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key))
            {
                retVal = true;
            }
            return retVal;
        }	
        #endregion
        #region OTC_5TONEBTN

        /// <summary>
        /// Editable in the six listed modes; HOME_REVERT and any mode not listed make it read-only.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_5TONEBTN")]
        public static bool S_5ToneCall_Editable(INode self)
        {
            var retVal = false;
            var callModeType = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            if (callModeType.Value == OTC_CALLMODETYPE_Lov.NONE.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key
                || callModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key
                || callModeType.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key || callModeType.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                retVal = true;
            }

            return retVal;
        }

        #endregion

        #region OTC_STSMSGIDX

        /// <summary>
        /// Only MDC mode lets the status message index be edited.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_STSMSGIDX")]
        public static bool Status_MessageIndex_Editable(INode self)
        {
            var callModeType = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            if (callModeType.Value == OTC_CALLMODETYPE_Lov.MDCMODE.Key)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region OTC_TXTMSGITEM

        /// <summary>
        /// Editable only when a call other than NONE is chosen and the call type is QUICKTXT.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_TXTMSGITEM")]
        public static bool TextMessage_Editable(INode self)
        {
            var retVal = false;
            var callType = self.GetSiblingNotNull<IListField>("OTC_CALLTYPE");
            var oneTouchUclValue = self.GetSiblingNotNull<IRefField>("OTC_UCLITEM").Value;
            if (oneTouchUclValue != OTC_UCLITEM_Lov.NONE.Key && callType.Value == OTC_CALLTYPE_Lov.QUICKTXT.Key)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Clears the text message whenever the call type is not QUICKTXT. Unlike the Editable rule
        /// it ignores OTC_UCLITEM, so a QUICKTXT item with no call keeps its message.
        /// </summary>
        [HostNode(ConstraintName.PassiveValueSetter, "OTC_TXTMSGITEM")]
        public static void TextMessage_ValueSetter(INode self)
        {
            var callType = self.GetSiblingNotNull<IListField>("OTC_CALLTYPE");
            if (callType.Value != OTC_CALLTYPE_Lov.QUICKTXT.Key)
            {
                self.Cast<IRefField>().Value = OTC_TXTMSGITEM_Lov.NONE.Key;
            }
        }

        #endregion

        #region OTC_STTMSGONETCHIN

        /// <summary>
        /// Editable only for the MESSAGE and STATUS call types.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_STTMSGONETCHIN")]
        public static bool Status_MessageIndex_OTC_STTMSGONETCHIN_Editable(INode self)
        {
            bool retVal = false;
            var callType = self.GetSiblingNotNull<IListField>("OTC_CALLTYPE");
            if (callType.Value == OTC_CALLTYPE_Lov.MESSAGE.Key || callType.Value == OTC_CALLTYPE_Lov.STATUS.Key)
            {
                retVal = true;
            }
            return retVal;
        }

        [HostNode(ConstraintName.PassiveValueSetter, "OTC_STTMSGONETCHIN")]
        public static void Status_MessageIndex_OTC_STTMSGONETCHIN_ValueSetter(INode self)
        {
            var callType = self.GetSiblingNotNull<IListField>("OTC_CALLTYPE");
            // Resets only for CALLALRT, PRICALL and PHONE. Other types that are not editable, such
            // as GRPCALL, keep their value.
            if (callType.Value == OTC_CALLTYPE_Lov.CALLALRT.Key || callType.Value == OTC_CALLTYPE_Lov.PRICALL.Key || callType.Value == OTC_CALLTYPE_Lov.PHONE.Key)
            {
                self.Cast<IIntegerField>().Reset();
            }
        }

        [HostNode(ConstraintName.Max, "OTC_STTMSGONETCHIN")]
        public static int Status_MessageIndex_OTC_STTMSGONETCHIN_Max(INode self)
        {
            // The limit is the field's own original maximum, except that STATUS caps it at 8. For
            // example, with an original maximum of 15 the limit is 15 for MESSAGE and 8 for
            // STATUS.
            int retVal = self.Cast<IIntegerField>().MaxOriginal;
            var callType = self.GetSiblingNotNull<IListField>("OTC_CALLTYPE");
            if (callType.Value == OTC_CALLTYPE_Lov.STATUS.Key)
            {
                //Dep5916
                retVal = 8;
            }

            return retVal;
        }

        #endregion

        #region OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS OTC_DMR3STATUSMESSAGELISTENTRYITEM

        /// <summary>
        /// Editable only when the mode is DMR3 and the call type is STATUS.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS")]
        [HostNode(ConstraintName.Editable, "OTC_DMR3STATUSMESSAGELISTENTRYITEM")]
        public static bool CapacityMaxStatusMessage_Editable(INode self)
        {
            bool retVal = false;
            var callModetype = self.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            var callType = self.GetSiblingNotNull<IListField>("OTC_CALLTYPE");
            if (callModetype.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key && callType.Value == OTC_CALLTYPE_Lov.STATUS.Key)
            {
                retVal = true;
            }
            return retVal;
        }

        [HostNode(ConstraintName.PassiveValueSetter, "OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS")]
        [HostNode(ConstraintName.PassiveValueSetter, "OTC_DMR3STATUSMESSAGELISTENTRYITEM")]
        public static void CapacityMaxStatusMessage_ValueSetter(INode self)
        {
            // Resets the reference whenever the DMR3-plus-STATUS combination does not hold.
            if (!CapacityMaxStatusMessage_Editable(self))
            {
                self.Cast<IRefField>().Reset();
            }
        }

        #endregion

        #region Dynamic Target Group Replaced
        /// <summary>
        /// Registered on the same nodes as the Editable rules above. Returns false only when the
        /// call type is DYNAMICTGREPLACED, and treats a missing OTC_CALLTYPE as editable.
        /// </summary>
        [HostNode(ConstraintName.Editable, "OTC_HMREVTITEM_Zone")]
        [HostNode(ConstraintName.Editable, "OTC_HMREVTITEM")]
        [HostNode(ConstraintName.Editable, "OTC_UCLITEM")]
        [HostNode(ConstraintName.Editable, "OTC_TXTMSGITEM")]
        [HostNode(ConstraintName.Editable, "OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS")]
        [HostNode(ConstraintName.Editable, "OTC_DMR3STATUSMESSAGELISTENTRYITEM")]
        public static bool DYNAMICTGREPLACED_OnSelect_Editable(INode self)
        {
            var callType = self.GetSibling<IListField>("OTC_CALLTYPE");
            return callType == null || callType.Value != OTC_CALLTYPE_Lov.DYNAMICTGREPLACED.Key;
        }
        #endregion
    }
}
