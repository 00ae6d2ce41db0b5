/*
 * External constraints for Capacity Plus call entries, each bound by attribute to one node
 * property. They gate the Bluetooth connect type on the radio's feature bit, decide when Call
 * Receive Tone and the text message alert tone may be edited or shown from general settings, route
 * type and the virtual radio model, and reject a contact set whose digital All Call type fails the
 * shared uniqueness helper. Each validator sends its own error code before returning false.
 */
namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusCalls
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;
    using TALVINOR.RadioFeatures.Consts;
    using Pritatro.Common.LegacyCustomException;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_CAPACITYPLUSCALLS, ConstraintLevel.External)]
    public static class CapacityPlusCallsExternal
    {
        #region LOV nodes (4)

        /// <summary>
        ///   External Constraint: After the connect type or callType been modified, validate the field value
        /// </summary>
        /// <param name="self">
        ///   Represents the node itself. i.e. the node this constraint belongs to.
        /// </param>
        /// <param name="value">
        ///   The value.
        /// </param>
        /// <returns>
        ///   false if validated failed.
        /// </returns>
        /// <remarks>
        ///   Disallows 'Bluetooth' if the device has no Bluetooth support.
        ///   Driver by [RadioCentral_Pod3_MSR], [PortableRadioCentral_Pod1]
        /// </remarks>
        [HostNode(NodeProperty.ValidItemValue, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CONNECTTYPE)]
        [ReferSet(CommonConsDef.RECSETNAME_PCRCONTACTS)]
        [ReferSet(CommonConsDef.RECSETNAME_RADIOS)]
        public static bool ConnectionType_Valid(INode self, string value)
        {
            // value is the candidate list item, so only the Bluetooth key can fail; every other
            // connect type passes.
            if (value == CAPPLUSUCL_CONNECTTYPE_Lov.BLUETOOTH.Key && !self.CreateRadioIdentityFields(false).BTFeatureBitChecked)
            {
                self.SendInvalidError(CPSErrorCodes.BluetoothFeatureBitIsCheckedNo);
                return false;
            }

            return true;
        }

        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLPRCDTNEN)]
        [ReferSet(CommonConsDef.RECSETNAME_PCRCONTACTS)]
        [ReferSet(CommonConsDef.RECSETNAME_GENERALSETTINGS)]
        public static bool CallReceiveTone_Editable(INode self)
        {
            // Takes the first general settings record, so that set must hold one; GetField may
            // return null when the disable-all-tones field is absent.
            var record = self.GetRecSetOfTopLevel(CommonConsDef.RECSETNAME_GENERALSETTINGS)[0].GetField<IBoolField>(CommonConsDef.CONSTNAME_RC_DISABLEALLT);
            // With no such field the tone stays editable.
            if (record == null)
            {
                return true;
            }

            // Non-editable only when both hold: the entry is a Capacity Plus All Call and all
            // tones are disabled; e.g. an All Call with the flag off stays editable.
            return !(self.Cast<IField>().IsInCapacityPlusCall(CapacityPlusCallTypes.CapacityPlusAllCall) && record.Value);
        }

        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_CALLPRCDTNEN)]
        [ReferSet(CommonConsDef.RECSETNAME_PCRCONTACTS)]
        [ReferSet(CommonConsDef.RECSETNAME_GENERALSETTINGS)]
        [ReferSet(CommonConsDef.RECSETNAME_VIRTUALRADIOMODEL)]
        public static bool CallReceiveTone_ParadiseLight_Editable(INode self)
        {
            // Built before the route check but only read when a route field exists.
            var paramodelGeneralFields = self.CreateGeneralSettingsFields();
            var routeField = self.GetSibling<IListField>(CommonConsDef.CONSTNAME_CAPPLUSUCL_ROUTETYPE);
            // An entry without a route type sibling keeps the tone editable.
            if (routeField == null)
            {
                return true;
            }

            var virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Paradise Light or Tahiti Plus models, or any regular route, are editable unless all
            // tones are disabled; any other route on other models is locked.
            return DeviceRelatedUtil.IsParadiseLight(virtualRadioModel) || DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel) || routeField.Value == CAPPLUSUCL_ROUTETYPE_Lov.REGULAR.Key
                ? !paramodelGeneralFields.DisableAllTonesEnabled()
                : false;
        }

        /// <summary>
        ///   The TextMessageAlertTone is visible in TahitiPlus or Paradise tier A only when text messaging is capable
        ///   Driven By : RadioCentral_Pod3 and RadioCentral_Pod5
        /// </summary>
        /// <param name="self">
        ///   The self.
        /// </param>
        /// <returns>
        ///   The TextMessageAlertTone_Visible value.
        /// </returns>
        [ProductCPVersion(Product = ProductFamily.MOTOTRBOR2 | ProductFamily.PARADISE2)]
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        [HostNode(NodeProperty.Visible, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        [HostNode(NodeProperty.Applicable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        [ReferSet(CommonConsDef.RECSETNAME_RADIOS)]
        [ReferSet(CommonConsDef.RECSETNAME_VIRTUALRADIOMODEL)]
        public static bool TextMessageAlertTone_Visible(INode self)
        {
            var virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Models that are neither Tahiti Plus nor Paradise tier A always get true; only those
            // two depend on text messaging capability, and the one result drives Editable, Visible
            // and Applicable alike.
            var hasTonesCap = !DeviceRelatedUtil.IsTahitiPlus(virtualRadioModelSet) && !DeviceRelatedUtil.IsParadiseTierA(virtualRadioModelSet)
                                  ? true
                                  : DeviceRelatedUtil.GetTextMsgCapable(self);
            return hasTonesCap;
        }

        [ProductCPVersion(Product = ProductFamily.HUBBARDPARAD)]
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        [HostNode(NodeProperty.Visible, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        [HostNode(NodeProperty.Applicable, CommonConsDef.NODENAME_CAPACITYPLUSCALLS_CAPPLUSUCL_TXTMSGALTTNTP)]
        [ReferSet(CommonConsDef.RECSETNAME_RADIOS)]
        public static bool TextMessageAlertTone_ParLight_Visible(INode self)
        {
            // Here capability alone decides, with no model check.
            return DeviceRelatedUtil.GetTextMsgCapable(self);
        }

        /// <summary>
        ///   Validate that the PCR Contacts hold the All Call type only once
        /// </summary>
        /// <param name="node">
        /// </param>
        /// <returns>
        /// </returns>
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_RECSET)]
        [ReferSet(CommonConsDef.RECSETNAME_PCRCONTACTS)]
        [ConsException(Source = ConsExceptionType.External)]
        public static bool OneCapplusAllCall_Valid(INode node)
        {
            var recSet = node.Cast<IRecSet>();

            // The helper receives the recordset, the Capacity Plus calls set name, the call type
            // field and the digital All Call key; a false result is reported as a repeated All
            // Call type.
            if (!PcrContactsUtil.CheckUniqueTypeValid(recSet, CommonConsDef.RECSETNAME_CAPACITYPLUSCALLS, CommonConsDef.CONSTNAME_CAPPLUSUCL_CALLTYPE, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.CapacityPlusRepeatedAllCallType);
                return false;
            }

            return true;
        }
        #endregion
    }
}
