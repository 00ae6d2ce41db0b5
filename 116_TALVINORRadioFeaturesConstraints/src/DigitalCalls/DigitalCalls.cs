/*
 * Defines the constraints for digital call entries under contacts. The external class checks rules
 * that read other sets: the Bluetooth connection type against the radio's feature bit, call
 * receive tone against the general "disable all tones" setting, call types that must be unique
 * across the call list, at most one group call in the 0xFFFFE0–0xFFFFEF ID span, and text message
 * tone against the virtual radio model. The internal class sets per-field rules: call ID
 * editability, defaults and allowed range sections by product family and version, per-call-type
 * hiding of several fields, and the route type check for private calls. Several handlers register
 * for the same field and are kept apart by ProductCPVersion attributes.
 */
using System.Linq;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.DigitalCalls
{
	#region External Constraints

	/// <summary>
	/// </summary>
	[ConstraintSettingClass(nameof(DigitalCalls))]
	public static class DigitalCallsExternal
	{

		/// <summary>
		/// Bluetooth checking
		/// Description: Raise invalid if the connection type is Bluetooth
		/// and the device does not have the BT feature bit.
		/// </summary>
		/// <param name="self">The DU_CONNECTTYPE</param>
		/// <param name="value">The current connection type</param>
		[HostNode(ConsContents.Valid_ItemValue, TALVINORCommonFieldIDs.DU_CONNECTTYPE)]
		[ReferSet(TALVINORCommonSetNames.TALVINORContacts)]
		[ReferSet(TALVINORCommonSetNames.Radios)]
		public static bool ConnectionType_Valid(INode self, string value)
		{
			// Both conditions must hold, so a missing feature bit still allows every connection
			// type except Bluetooth.
			if (!self.CreateRadioIdentityFields().BTFeatureBitChecked &&
                value == DU_CONNECTTYPE_Lov.BLUETOOTH.Key)
			{
                self.SendInvalidError(CPSErrorCodes.RadioFeature_Constraint_DigitalCalls_BluetoothCallNeedFeatureBit);
				return false;
			}
			return true;
		}



		
		[HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_CALLPRCDTNEN)] [ReferSet(TALVINORCommonSetNames.TALVINORContacts)] [ReferSet(TALVINORCommonSetNames.GeneralSettings)]
		public static bool CallReceiveTone_Editable(INode self)
		{ 
			// Read-only only when this call type uses call receive tone and all tones are
			// disabled; any other combination stays editable.
			bool disableAllTonesEnable = self.CreateGeneralSettingsFields().DisableAllTonesEnabled();
			bool enableCallReceiveTone = self.Cast<IField>().IsInDigitalCall(DigitalCallTypes.CallReceiveTone);
			if (enableCallReceiveTone && disableAllTonesEnable)
			{
				return false;
			}
			return true;
		}

		[HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_CALLPRCDTNEN)]
        [ReferSet(TALVINORCommonSetNames.TALVINORContacts)]
        [ReferSet(TALVINORCommonSetNames.GeneralSettings)]
        [ReferSet(TALVINORCommonSetNames.VirtualRadioModel)]
		public static bool CallReceiveTone_ParadiseLight_Editable(INode self)
		{ 
			bool disableAllTonesEnable = self.CreateGeneralSettingsFields().DisableAllTonesEnabled();
            var routeTypeField = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DU_ROUTETYPE);
            var vmRec = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            var isParadiseLight = DeviceRelatedUtil.IsParadiseLight(vmRec);
            var isTahitiPlus = DeviceRelatedUtil.IsTahitiPlus(vmRec);

            // Example: on a model that is neither ParadiseLight nor TahitiPlus, a route type other
            // than REGULAR returns false no matter what the tone setting is. In every other case
            // the field is editable unless all tones are disabled. Unlike the handler above, this
            // one does not look at the call type.
            if (!isParadiseLight && !isTahitiPlus && ConstraintsUtility.NotEqualsOrdinal(routeTypeField.Value, DU_ROUTETYPE_Lov.REGULAR.Key))
            {
                return false;
            }
			return !(disableAllTonesEnable);

		}

        [HostNode(ConsContents.Valid, GenConsSetNames.RecSet)]
        [ReferSet(TALVINORCommonSetNames.TALVINORContacts)]
        [ConsException(Source = ConsExceptionType.External)]
        public static bool OneDigitalAllCall_Valid(INode node)
        {
            // The node is the record set that holds the digital calls, and the checks run over the
            // whole list.
            var self = node.Cast<IRecSet>();

            // All-system call and site call are checked one after the other, each with its own
            // error code; the first failure ends the check.
            if (!self.CheckUniqueTypeValid(
                GenConsSetNames.DigitalCalls,
                TALVINORCommonFieldIDs.DU_CALLTYPE,
                DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.RadioFeatures_Constraints_DigitalCalls_OneDigitalAllCallConflict200600101);
                return false;
            }

            if (!self.CheckUniqueTypeValid(
                GenConsSetNames.DigitalCalls,
                TALVINORCommonFieldIDs.DU_CALLTYPE,
                DU_CALLTYPE_Lov.SITECALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.RadioFeatures_Constraints_DigitalCalls_OneDigitalAllCallConflict200600103);
                return false;
            }

            return true;
        }

        [HostNode(ConsContents.Valid, GenConsSetNames.RecSet)]
        [ProductCPVersion(Product = ProductFamily.Paradise | ProductFamily.ParadiseLight | ProductFamily.XPRTrboICD)]
        [ReferSet(TALVINORCommonSetNames.TALVINORContacts)]
        [ConsException(Source = ConsExceptionType.External)]
        public static bool OneUnadressedCall_Valid(INode node)
        {
            // The shared check runs for group calls and reports one generic conflict code.
            if (!UnadressedCall_Valid(
                node,
                GenConsSetNames.DigitalCalls,
                TALVINORCommonFieldIDs.DU_CALLTYPE,
                DU_CALLTYPE_Lov.GRPCALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.RadioConstraints_DigitalCallConflict);
                return false;
            }

            return true;
        }

        private static bool UnadressedCall_Valid(INode self, string callSetName, string callTypeField, string callTypeKey)
        {
            var recSet = self.Cast<IRecSet>();
            // An empty call list is valid.
            if (!recSet.Any())
            {
                return true;
            }

            // Only the first record decides whether the count runs at all. If it is not of the
            // given type, or its ID is below 0xFFFFE0, the list passes.
            if (ConstraintsUtility.NotEqualsOrdinal(
                recSet[0].GetFieldNotNull<IListField>(callTypeField).Value,
                callTypeKey))
            {
                return true;
            }

            if (recSet[0].GetFieldNotNull<IIntegerField>(TALVINORCommonFieldIDs.DU_CALLLSTID).Value < 0xFFFFE0)
            {
                return true;
            }
            // The count covers every contact under the parent set, not only this contact. It
            // counts calls of the given type whose ID lies in 0xFFFFE0–0xFFFFEF. Example: two
            // contacts that each hold a group call with ID 0xFFFFE5 give a sum of 2, which fails.
            return recSet.Parent.RecSet.Sum(contact =>
                contact.GetChildNotNull<IRecSet>(callSetName)
                    .Count(call =>
                        call.GetFieldNotNull<IListField>(callTypeField).Value == callTypeKey &&
                        call.GetFieldNotNull<IIntegerField>(TALVINORCommonFieldIDs.DU_CALLLSTID).Value >= 0xFFFFE0 &&
                        call.GetFieldNotNull<IIntegerField>(TALVINORCommonFieldIDs.DU_CALLLSTID).Value <= 0xFFFFEF)) <= 1;
        }

        #region FeatureId-6881296  --Trbo: Setting to Disable Radio TX for Text Messages - CPS
        ///<Spec-code>
        ///Scenario	VM Type	Disable Text Msg Tones	Text Msg Tones	Show Text Msg Tones	Read-Only Contact?
        ///1	Radio	0	Editable	Editable	No
        ///2	Radio	1	Editable	Read Only	No
        ///3	Tahiti Plus	0	Non-applicable - Med	Hide	No
        ///4	Paradise Tier A	0	Non-applicable - Med	Hide	No
        ///5	Tahiti Plus/Paradise Tier A	1	Non-applicable - Med	Hide	Yes
        ///</Spec-code>

        [ProductCPVersion(Product = ProductFamily.Paradise | ProductFamily.XPRTrboICD)]
        [HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        [HostNode(ConsContents.Visible,TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        [HostNode(ConsContents.Applicable,TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        [ReferSet(TALVINORCommonSetNames.TALVINORContacts)]
        [ReferSet(TALVINORCommonSetNames.VirtualRadioModel)]
        [ReferSet(TALVINORCommonSetNames.Radios)]
        public static bool TextMessage_Applicable(INode self)
        {
            // The same result drives editability, visibility and applicability. For models other
            // than TahitiPlus and ParadiseTierA it is always true; on those two models it follows
            // text message capability.
            var virtualModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            return !(DeviceRelatedUtil.IsTahitiPlus(virtualModel) || DeviceRelatedUtil.IsParadiseTierA(virtualModel)) ||
                   DeviceRelatedUtil.GetTextMsgCapable(self);
        }

        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        [HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        [HostNode(ConsContents.Visible, TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        [HostNode(ConsContents.Applicable, TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        [ReferSet(TALVINORCommonSetNames.TALVINORContacts)]
        [ReferSet(TALVINORCommonSetNames.Radios)]
        public static bool TextMessage_ParLight_Visible(INode self)
        {
            // On ParadiseLight all three states depend only on text message capability, whatever
            // the model type.
            return DeviceRelatedUtil.GetTextMsgCapable(self);
        }

        #endregion
    }

	#endregion


	#region Internal Constraints

	/// <summary>
	/// </summary>
	[ConstraintSettingClass(nameof(DigitalCalls), ConstraintLevel.InternalInField)]
	public static class DigitalCallsInternal
	{
        /// <summary>
        /// Bounds of the first multisite call range section; the second section is the fixed
        /// multisite call ID.
        /// </summary>
        private const int CALLID_MULTISITECALL_MIN = 0xFFFF60;
        private const int CALLID_MULTISITECALL_MID = 0xFFFFDF;

        #region Contact - Individual

        /// <summary>
        /// Writes the name of the now selected contact into the alias field
        /// </summary>
        [ReferSet(TALVINORCommonSetNames.TALVINORContacts)]
        [HostNode(ConsContents.PassiveValueSetter, TALVINORCommonFieldIDs.DU_CALLALIAS)]
        public static void ContactName_ValueSetter(INode self)
        {
            // Copies the selected contact's name into the call alias each time the passive setter
            // runs.
            self.SetContactName2CallNameField();
        }

        #endregion

        #region TALVINORContacts - Digital Calls

        #region Call ID

        #region editable

        /// <summary>
        /// Paradise up to 11.00, and the families listed below it, lock call ID for the
        /// RegularCalls types.
        /// </summary>
        [HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        [ProductCPVersion(Version = "-11.00", Product = ProductFamily.Paradise)]
        public static bool CallID_Editable_ParadiseTo11(INode self)
		{
			return CallID_Editable_Common(self);
		}
				
		[HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_CALLLSTID)]
		[ProductCPVersion(Product = ProductFamily.XPR2 | ProductFamily.ConnectPlus | ProductFamily.ParadiseLight)]
		public static bool CallID_Editable_NotParadise(INode self)
		{
			return CallID_Editable_Common(self);
		}

        private static bool CallID_Editable_Common(INode self)
        {
            return !self.Cast<IField>().IsInDigitalCall(DigitalCallTypes.RegularCalls);
        }


		/// <summary>
		/// From Paradise 11.00, and on XPRTrboICD, the lock uses the GroupCallIDs set of call types
		/// instead.
		/// </summary>
		[HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_CALLLSTID)]
		[ProductCPVersion(Version = "11.00-", Product = ProductFamily.Paradise)]
        [ProductCPVersion(Product = ProductFamily.XPRTrboICD)]
		public static bool CallID_Editable_ParadiseFrom11(INode self)
		{
            return !self.Cast<IField>().IsInDigitalCall(DigitalCallTypes.GroupCallIDs);
		}

        #endregion

        #region default

        [HostNode(ConsContents.Default, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        public static int CallID_Default(INode self)
		{
			// The checks run in order all call, site call, multisite call, and the first match
			// gives a fixed ID. Any other call type keeps the field's original default.
			var field = self.Cast<IIntegerField>();

			if (field.IsInDigitalAllCall())
			{
				return DIGITALCALLTYPE_ALLCALL.CALLID;
			}
			else if (field.IsInDigitalSiteCall())
			{
				return DIGITALCALLTYPE_SITECALL.CALLID;
			}
            else if (field.IsInDigitalMultiSiteCall())
            {
                return DIGITALCALLTYPE_MULTISITECALL.CALLID;
            }
            return field.DefaultOriginal;
        }

        #endregion

        #region range sections
        /// <summary>
        /// Each handler returns an array of sections; the sections built in this class are
        /// two-element arrays holding a low and a high bound.
        /// </summary>
        [HostNode(ConsContents.RangeSection, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        [ProductCPVersion(Version = "-11.00", Product = ProductFamily.Paradise)]
        public static int[][] CallID_RangeSections_ParadiseTo11(INode self)
        {
            return CallID_RangeSections_Common(self);
        }

        [HostNode(ConsContents.RangeSection, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        [ProductCPVersion(Version = "11.00-15.00", Product = ProductFamily.Paradise)]
        public static int[][] CallID_RangeSection_ParadiseFrom11To15(INode self)
        {
            // From 11.00 to 15.00 only multisite calls get their own sections; every other call
            // type uses the common rule.
            if (self.Cast<IIntegerField>().IsInDigitalMultiSiteCall())
                return CallID_RangeSections_Paradise_MULTISITECALL();

            // else same as Common
            return CallID_RangeSections_Common(self);
        }

        [HostNode(ConsContents.RangeSection, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        [ProductCPVersion(Version = "15.00-", Product = ProductFamily.Paradise)]
        [ProductCPVersion(Product = ProductFamily.XPRTrboICD)]
        public static int[][] CallID_RangeSection_ParadiseFrom15(INode self)
        {
            // From 15.00 group calls also get the wider two-section range, and multisite is
            // checked first.
            var call = self.Cast<IIntegerField>();
            if (call.IsInDigitalMultiSiteCall())
                return CallID_RangeSections_Paradise_MULTISITECALL();
            else if (call.IsInDigitalGroupCall())
                return CallID_RangeSections_ParadiseAndParadiseLight_GRPCALL_FROM_R2_10(self);

            return CallID_RangeSections_Common(self);
        }

        [HostNode(ConsContents.RangeSection, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        [ProductCPVersion(Product = ProductFamily.XPR2 | ProductFamily.ConnectPlus)]
        public static int[][] CallID_RangeSections_NotParadise(INode self)
        {
            return CallID_RangeSections_Common(self);
        }

        [HostNode(ConsContents.RangeSection, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        [ProductCPVersion(Version = "-12.00", Product = ProductFamily.ParadiseLight)]
        public static int[][] CallID_RangeSections_ParadiseLight_To12(INode self)
        {
            return CallID_RangeSections_Common(self);
        }

        [HostNode(ConsContents.RangeSection, TALVINORCommonFieldIDs.DU_CALLLSTID)]
        [ProductCPVersion(Version = "12.00-", Product = ProductFamily.ParadiseLight)]
        public static int[][] CallID_RangeSections_ParadiseLight_From12(INode self)
        {
            // From 12.00, ParadiseLight group calls get the wider range, and there is no multisite
            // branch.
            var call = self.Cast<IIntegerField>();
            if (call.IsInDigitalGroupCall())
                return CallID_RangeSections_ParadiseAndParadiseLight_GRPCALL_FROM_R2_10(self);

            return CallID_RangeSections_Common(self);
        }

        private static int[][] CallID_RangeSections_Paradise_MULTISITECALL()
        {
            // Example: one section from 0xFFFF60 to 0xFFFFDF, plus a second section whose low and
            // high bounds are both the multisite call ID, so that single value is also allowed.
            var range = new int[2][];
            range[0] = new[] { CALLID_MULTISITECALL_MIN, CALLID_MULTISITECALL_MID };
            range[1] = new[] { DIGITALCALLTYPE_MULTISITECALL.CALLID, DIGITALCALLTYPE_MULTISITECALL.CALLID };
            return range;
        }

        private static int[][] CallID_RangeSections_ParadiseAndParadiseLight_GRPCALL_FROM_R2_10(INode self)
        {
            var call = self.Cast<IIntegerField>();
            var range = new int[2][];
            // The first section matches the common range. The second section adds
            // 0xFFFFE0–0xFFFFEF, the same span that UnadressedCall_Valid allows only once.
            range[0] = new[] { call.MinOriginal, 0xFFFCDF };
            range[1] = new[] { 0xFFFFE0, 0xFFFFEF };
            return range;
        }

        private static int[][] CallID_RangeSections_Common(INode self)
        {
            var call = self.Cast<IIntegerField>();
            // The common rule always yields one section. For fixed-ID call types
            // Util.CreateIntRange builds it from their constant; any other type gets the original
            // minimum up to 0xFFFCDF.
            var range = new int[1][];


            if (call.IsInDigitalAllCall())
            {
                range[0] = Util.CreateIntRange(DIGITALCALLTYPE_ALLCALL.CALLID);
            }
            else if (call.IsInDigitalSiteCall())
            {
                range[0] = Util.CreateIntRange(DIGITALCALLTYPE_SITECALL.CALLID);
            }
            else if (call.IsInDigitalMultiSiteCall())
            {
                range[0] = Util.CreateIntRange(DIGITALCALLTYPE_MULTISITECALL.CALLID);
            }
            else
            {
                range[0] = new[] { call.MinOriginal, 0xFFFCDF };
            }
            return range;
        }

        #endregion
        #endregion

        #region Connection Type

        [HostNode(ConsContents.WeakTypeTieredOut, TALVINORCommonFieldIDs.DU_CONNECTTYPE)]
        public static bool ConnectionType_Visible(INode self, string callType)
        {
            // The result is the negation of IsDigitalApplicable: true when the call type is not in
            // the PC set.
            return !callType.IsDigitalApplicable(DigitalCallTypes.PC);
        }

        #endregion

        #region Route Type

        [HostNode(ConsContents.WeakTypeTieredOut, TALVINORCommonFieldIDs.DU_ROUTETYPE)]
        [ProductCPVersion(Product = ProductFamily.XPR2 | ProductFamily.Paradise | ProductFamily.XPRIPICD | ProductFamily.XPRTrboICD)]
        public static bool RouteType_Visible_NotParadiseLight(INode self, string callType)
        {
            // Outside ParadiseLight the route type uses the AllCall set; ParadiseLight below uses
            // the GrpCall set.
            return !callType.IsDigitalApplicable(DigitalCallTypes.AllCall);
        }

        [HostNode(ConsContents.WeakTypeTieredOut, TALVINORCommonFieldIDs.DU_ROUTETYPE)]
        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        public static bool RouteType_Visible_ParadiseLight(INode self, string callType)
        {
            return !callType.IsDigitalApplicable(DigitalCallTypes.GrpCall);
        }

        [HostNode(ConsContents.Valid_ItemValue,TALVINORCommonFieldIDs.DU_ROUTETYPE)]
        public static bool  RouterType_Valid(INode self,string value)
        {

            // Only private calls reject BROADCAST; every other route value, and every value on
            // other call types, passes.
            if(self.Cast<IField>().IsInDigitalPrivateCall())
            {
                if(value== DU_ROUTETYPE_Lov.BROADCAST.Key)
                {

                    self.SendInvalidError(CPSErrorCodes.RadioFeatures_Constraints_DigitalCalls_PrivateCallRouteTypeConflict200600105);
                    return false;
                }
            }
            return true;

        }
        #endregion

        #region Call Receive Tone

        [HostNode(ConsContents.WeakTypeTieredOut, TALVINORCommonFieldIDs.DU_CALLPRCDTNEN)]
        public static bool CallReceiveTone_Visible(INode self, string callType)
        {
            return !callType.IsDigitalApplicable(DigitalCallTypes.CallReceiveTone);
        }

        [HostNode(ConsContents.Default, TALVINORCommonFieldIDs.DU_CALLPRCDTNEN)]
        public static bool CallReceiveTone_Default(INode self)
        {
            var field = self.Cast<IBoolField>();

            // True for call types in CallReceiveDefault; any other type falls back to the original
            // default.
            return field.IsInDigitalCall(DigitalCallTypes.CallReceiveDefault) || field.DefaultOriginal;
        }

        #endregion

        #region Ring Style

        /// <summary>
        /// The same call-type test serves both ring type and text message tone.
        /// </summary>
        [HostNode(ConsContents.WeakTypeTieredOut, TALVINORCommonFieldIDs.DU_RINGTYPE)]
        [HostNode(ConsContents.WeakTypeTieredOut, TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        public static bool RingStyle_Editable(INode self, string callType)
        {
            return !callType.IsDigitalApplicable(DigitalCallTypes.ToneRingDisable);
        }

        [HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_RINGTYPE)]
        [HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_TXTMSGALTTNTP)]
        [HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DU_CALLPRCDTNEN)]
        public static bool RingStyle_Route_Editable(INode self)
        {
            // Only REGULAR or BROADCAST routes keep ring type, text message tone and call receive
            // tone editable; any other route locks all three.
            var route = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DU_ROUTETYPE);

            return route.Value == DU_ROUTETYPE_Lov.REGULAR.Key || route.Value == DU_ROUTETYPE_Lov.BROADCAST.Key;
        }
        #endregion

        #region Online CM Call

        [HostNode(ConsContents.WeakTypeTieredOut, TALVINORCommonFieldIDs.DU_OVCMCALL)]
        public static bool OVCMCall_Visible(INode self, string callType)
        {
            // Uses the same AllCall test as the non-ParadiseLight route type handler.
            return !callType.IsDigitalApplicable(DigitalCallTypes.AllCall);
        }
        #endregion
        #endregion
	}

	#endregion
}
