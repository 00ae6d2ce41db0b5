/*
 * Static rule methods decide whether network-related settings can be seen, used or edited, check a
 * few values, and rebuild derived IP address strings. Each method receives the node being
 * evaluated and reads the first record of the top-level sets named in its ReferSet attributes; its
 * HostNode attributes name the aspect and the fields it serves. The Bluetooth rules all follow the
 * RC_BTFTCK flag of the radios record. The IP setters combine a CAI network id, a sibling id and a
 * network type through IpAddressRelatedUtil.GetResetIpAddress and write the string back into the
 * node. The DHCP and Ethernet rules read the repeater type, and the "06.00.00" SmartCore variants
 * check digital backhaul first and otherwise fall back to the "-06.00.00" methods.
 */
namespace TALVINOR.RadioFeatures.Constraints.Network
{
    #region Using

    using BL.Core.Interface;
    using Pritatro.Common.CustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using SharedUtility = SharedUtility.Utility;

    #endregion Using

    /// <summary>
    /// The class is registered under "Network" at External level; every set a method reads appears
    /// among that method's ReferSet attributes.
    /// </summary>
    [ConstraintSettingClass("Network", ConstraintLevel.External)]
    public static class Network_External
    {
        #region External BT connect

        /// <summary>
        /// Editable rule for twelve external Bluetooth fields: they can be edited only while the
        /// RC_BTFTCK flag of the first radios record is set.
        /// </summary>
        [HostNode("Editable", "RC_BTCTRCODE")]
        [HostNode("Editable", "RC_BTRCONNTO")]
        [HostNode("Editable", "RC_BTOFFHKOPT")]
        [HostNode("Editable", "RC_BTRPTTADRT")]
        [HostNode("Editable", "RC_BTPHWADDRHSP")]
        [HostNode("Editable", "RC_BTPHWADDRSPP")]
        [HostNode("Editable", "RC_BTHWADDRSPPPTT")]
        [HostNode("Editable", "RC_BTPPFXPINHSP")]
        [HostNode("Editable", "RC_BTPPFXPINSPP")]
        [HostNode("Editable", "SURC_BTPERMANENTDISCOVERABLEENABLE")]
        [HostNode("Editable", "RC_BTMYNAME")]
        [HostNode("Editable", "RC_BTDVCDBERSPO")]
        [ReferSet(Constants.ReferSetRadios)]
        public static bool CountryCodeChannel_Editable(INode self)
        {
            // Relies on the radios set having a first record whose RC_BTFTCK field is an
            // IBoolField; with the "as" cast, any other field type gives null and the Value read
            // below throws.
            var bTFlag = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(RC_BT.RC_BTFTCK) as IBoolField;
            var isEnable = false;
            // The branch only copies the flag, so the result is always bTFlag.Value.
            if (bTFlag.Value)
            {
                isEnable = true;
            }

            return isEnable;
        }

        /// <summary>
        /// Visible and Applicable for the same twelve fields, so hiding, use and editing all switch
        /// together on one flag.
        /// </summary>
        [HostNode("Visible", "RC_BTCTRCODE")]
        [HostNode("Applicable", "RC_BTCTRCODE")]
        [HostNode("Visible", "RC_BTRCONNTO")]
        [HostNode("Applicable", "RC_BTRCONNTO")]
        [HostNode("Visible", "RC_BTOFFHKOPT")]
        [HostNode("Applicable", "RC_BTOFFHKOPT")]
        [HostNode("Visible", "RC_BTRPTTADRT")]
        [HostNode("Applicable", "RC_BTRPTTADRT")]
        [HostNode("Visible", "RC_BTPHWADDRHSP")]
        [HostNode("Applicable", "RC_BTPHWADDRHSP")]
        [HostNode("Visible", "RC_BTPHWADDRSPP")]
        [HostNode("Applicable", "RC_BTPHWADDRSPP")]
        [HostNode("Visible", "RC_BTHWADDRSPPPTT")]
        [HostNode("Applicable", "RC_BTHWADDRSPPPTT")]
        [HostNode("Visible", "RC_BTPPFXPINHSP")]
        [HostNode("Applicable", "RC_BTPPFXPINHSP")]
        [HostNode("Visible", "RC_BTPPFXPINSPP")]
        [HostNode("Applicable", "RC_BTPPFXPINSPP")]
        [HostNode("Visible", "SURC_BTPERMANENTDISCOVERABLEENABLE")]
        [HostNode("Applicable", "SURC_BTPERMANENTDISCOVERABLEENABLE")]
        [HostNode("Visible", "RC_BTMYNAME")]
        [HostNode("Applicable", "RC_BTMYNAME")]
        [HostNode("Visible", "RC_BTDVCDBERSPO")]
        [HostNode("Applicable", "RC_BTDVCDBERSPO")]
        [ReferSet(Constants.ReferSetRadios)]
        public static bool CountryCodeChannel_Applicable(INode self)
        {
            // Delegating keeps the three aspects in step; a change to the editable rule also
            // changes visibility and applicability for every field listed here.
            return CountryCodeChannel_Editable(self);
        }

        #endregion External BT connect

        #region TMS UDP port

        /// <summary>
        /// Paradise variant covering three TMS fields with three aspects each; ParadiseLight has
        /// its own, simpler rule below for the same nine entries.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.Paradise)]
        [HostNode("Editable", "NETSET_TMEXTUDPPORT")]
        [HostNode("Visible", "NETSET_TMEXTUDPPORT")]
        [HostNode("Applicable", "NETSET_TMEXTUDPPORT")]
        [HostNode("Editable", "NETSET_TMSGWIPADDR")]
        [HostNode("Visible", "NETSET_TMSGWIPADDR")]
        [HostNode("Applicable", "NETSET_TMSGWIPADDR")]
        [HostNode("Editable", "NETSET_TMSRADIOID")]
        [HostNode("Visible", "NETSET_TMSRADIOID")]
        [HostNode("Applicable", "NETSET_TMSRADIOID")]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetVirtualRadioModel)]
        public static bool TMSUDPPort_Applicable(INode self)
        {
            // Only the first VirtualRadioModel record is consulted to classify the device.
            var virtualRadioModel = self.GetRecSetOfTopLevel(Constants.ReferSetVirtualRadioModel)[0];
            var isParGa = DeviceRelatedUtil.IsParadiseTierA(virtualRadioModel);

            // Reads as: true for any model that is neither Tahiti plus nor Paradise tier A; for
            // those two model kinds, the text-message capability of the first radios record
            // decides. Because of short-circuit evaluation, the radios set is read only for those
            // two kinds. Example: a tier A model that is not text-message capable gives !(false ||
            // true) || false = false.
            return !(DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel) || isParGa) || DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0]);
        }

        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        [HostNode("Editable", "NETSET_TMEXTUDPPORT")]
        [HostNode("Visible", "NETSET_TMEXTUDPPORT")]
        [HostNode("Applicable", "NETSET_TMEXTUDPPORT")]
        [HostNode("Editable", "NETSET_TMSGWIPADDR")]
        [HostNode("Visible", "NETSET_TMSGWIPADDR")]
        [HostNode("Applicable", "NETSET_TMSGWIPADDR")]
        [HostNode("Editable", "NETSET_TMSRADIOID")]
        [HostNode("Visible", "NETSET_TMSRADIOID")]
        [HostNode("Applicable", "NETSET_TMSRADIOID")]
        [ReferSet(Constants.ReferSetRadios)]
        public static bool TMSUDPPort_ParLight_Visible(INode self)
        {
            // On ParadiseLight the model is not checked; text-message capability alone shows,
            // enables and makes the three TMS fields applicable.
            return DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0]);
        }
        #endregion TMS UDP port

        #region IP address setter

        /// <summary>
        /// The setter method for TMS IP address.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, "NETSET_TMSGWIPADDR")]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void TMSIP_ValueSetter(INode self)
        {
            // The CAI network id comes from different places by mode: in CPS mode from
            // NETSET_CAINETID_CPS of the first network record, otherwise from NETSET_CAINETID of
            // the first radios record. Every IP setter in this class repeats this choice.
            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }

            // The id is a sibling of the IP field, so both must share a parent node.
            var sRadioIdField = self.GetSibling(MDCORE.NETSET_TMSRADIOID) as IIntegerField;
            // Network type 1 is passed as a constant; DestinationIP_ValueSetter maps the PCUSB
            // list key to that same value. The returned string replaces the node's value, so the
            // node must be an IStrField.
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, sRadioIdField.Value, 1);
            (self as IStrField).Value = resetIpAddr;
        }

        /// <summary>
        /// The setter method for ARS IP address.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, MDCORE.NETSET_ARSSVRIPADDR)]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void ARSIP_ValueSetter(INode self)
        {
            // Same computation as the TMS setter: CAI network id chosen by mode, then network type
            // 1.
            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
                
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }

            // The ARS address is derived from the ARS radio id sibling, so a change of that id or
            // of the CAI network id gives a new address.
            var sRadioIdField = self.GetSibling(MDCORE.NETSET_ARSRADIOID) as IIntegerField;
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, sRadioIdField.Value, 1);
            (self as IStrField).Value = resetIpAddr;
        }

        /// <summary>
        /// The setter method for XCMP Server IP address.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, "NETSET_XCMPSERVERIPADDRESS")]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void XCMPServerIP_ValueSetter(INode self)
        {
            // XCMP server address: same mode-dependent CAI network id, network type 1.
            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }

            // The id is read from the NETSET_XCMPSERVERID sibling, a name given literally rather
            // than as an MDCORE constant.
            var sRadioIdField = self.GetSibling("NETSET_XCMPSERVERID") as IIntegerField;
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, sRadioIdField.Value, 1);
            (self as IStrField).Value = resetIpAddr;
        }

        /// <summary>
        /// The setter method for ARSMonitoring.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, "OC_ARSMNTIPADDR")]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void ARSMonitoringIP_ValueSetter(INode self)
        {
            // ARS monitoring address: same mode-dependent CAI network id, network type 1.
            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }

            // The id is read from the OC_ARSMNTID sibling of the OC_ARSMNTIPADDR field.
            var sRadioIdField = self.GetSibling("OC_ARSMNTID") as IIntegerField;
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, sRadioIdField.Value, 1);
            (self as IStrField).Value = resetIpAddr;
        }

        /// <summary>
        /// The Visible|Applicable method for Enable FlashSize feature plus.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [ReferSet(Constants.ReferSetVirtualRadioModel)]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetDeviceInfo)]
        [HostNode(Constants.NodeAspectApplicable, "RMPG_FEATUREEN")]
        [HostNode(Constants.NodeAspectVisible, "RMPG_FEATUREEN")]
        public static bool Enable_FlashSize_Visible(INode self)
        {
            // Unlike most rules here, whole record sets are passed rather than their first
            // records; Is32MRepeater alone decides whether RMPG_FEATUREEN is shown and applicable.
            var radios = self.GetRecSetOfTopLevel(Constants.ReferSetRadios);
            var device = self.GetRecSetOfTopLevel(Constants.ReferSetVirtualRadioModel);
            return DeviceRelatedUtil.Is32MRepeater(radios, device);
        }

        /// <summary>
        /// The setter method for Destination IP address.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, MDCORE.NETSET_BTDTRTIPADDR)]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void DestinationIP_ValueSetter(INode self)
        {
            // The destination network type list value chooses the third argument to
            // GetResetIpAddress.
            var destNetTypeField = self.GetSibling(MDCORE.NETSET_DTRTDESTNETTYPE) as IListField;
            var netType = 0;
            // Mapping: CAI gives 0, PCUSB 1, PCBT 2. Any other key keeps the initial 0, so it is
            // treated like CAI.
            if (destNetTypeField.Value == NETSET_DTRTDESTNETTYPE_Lov.CAI.Key)
            {
                netType = 0;
            }
            else if (destNetTypeField.Value == NETSET_DTRTDESTNETTYPE_Lov.PCUSB.Key)
            {
                netType = 1;
            }
            else if (destNetTypeField.Value == NETSET_DTRTDESTNETTYPE_Lov.PCBT.Key)
            {
                netType = 2;
            }

            // The CAI network id is chosen by mode as in the other setters, after the network type
            // has been fixed.
            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }

            var radioIdField = self.GetSibling(MDCORE.NETSET_DTRTDESTRADIOID) as IIntegerField;
            // Example: with the PCBT key selected, the call is GetResetIpAddress(cainetId,
            // destinationRadioId, 2); with CAI it passes 0 instead.
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, radioIdField.Value, netType);
            (self as IStrField).Value = resetIpAddr;
        }

        /// <summary>
        /// The setter method for USB Destination IP address.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, "NETSET_USBINDTRTIPADDR")]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void DestinationIP_NETSET_USBINDTRTIPADDR_ValueSetter(INode self)
        {
            // USB variant of the destination setter: same mapping, but it reads the
            // NETSET_USBINDTR... sibling fields and their own list keys.
            var destNetTypeField = self.GetSibling("NETSET_USBINDTRTDESTNETTYPE") as IListField;
            var netType = 0;
            // CAI gives 0, PCUSB 1, PCBT 2; an unmatched key stays 0.
            if (destNetTypeField.Value == NETSET_USBINDTRTDESTNETTYPE_Lov.CAI.Key)
            {
                netType = 0;
            }
            else if (destNetTypeField.Value == NETSET_USBINDTRTDESTNETTYPE_Lov.PCUSB.Key)
            {
                netType = 1;
            }
            else if (destNetTypeField.Value == NETSET_USBINDTRTDESTNETTYPE_Lov.PCBT.Key)
            {
                netType = 2;
            }

            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }

            // The radio id comes from the USB destination radio id sibling, not from the Bluetooth
            // one used above.
            var radioIdField = self.GetSibling("NETSET_USBINDTRTDESTRADIOID") as IIntegerField;
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, radioIdField.Value, netType);
            (self as IStrField).Value = resetIpAddr;
        }

        #endregion IP address setter

        #region Bluetooth Connect

        /// <summary>
        /// The editable method for Bluetooth Connect Direct feature.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode("Editable", "SURC_BTPERMANENTDISCOVERABLEENABLE")]
        [HostNode("Visible", "SURC_BTPERMANENTDISCOVERABLEENABLE")]
        [HostNode("Applicable", "SURC_BTPERMANENTDISCOVERABLEENABLE")]
        [HostNode("Editable", "NETSET_DTRTDEST")]
        [HostNode("Visible", "NETSET_DTRTDEST")]
        [HostNode("Applicable", "NETSET_DTRTDEST")]
        [HostNode("Editable", "NETSET_DTRTDESTNETTYPE")]
        [HostNode("Visible", "NETSET_DTRTDESTNETTYPE")]
        [HostNode("Applicable", "NETSET_DTRTDESTNETTYPE")]
        [HostNode("Editable", "NETSET_DTRTDESTRADIOID")]
        [HostNode("Visible", "NETSET_DTRTDESTRADIOID")]
        [HostNode("Applicable", "NETSET_DTRTDESTRADIOID")]
        [HostNode("Editable", "NETSET_BTDTRTIPADDR")]
        [HostNode("Visible", "NETSET_BTDTRTIPADDR")]
        [HostNode("Applicable", "NETSET_BTDTRTIPADDR")]
        [HostNode("Editable", "NETSET_BTDTRTUDP")]
        [HostNode("Visible", "NETSET_BTDTRTUDP")]
        [HostNode("Applicable", "NETSET_BTDTRTUDP")]
        [HostNode("Editable", "NETSET_BLUETOOTHDNSSDFEATURE")]
        [HostNode("Visible", "NETSET_BLUETOOTHDNSSDFEATURE")]
        [HostNode("Applicable", "NETSET_BLUETOOTHDNSSDFEATURE")]
        [ReferSet(Constants.ReferSetRadios)]
        public static bool BluetoothConnect_Edit(INode self)
        {
            // Seven destination and discovery fields follow the RC_BTFTCK flag for all three
            // aspects. SURC_BTPERMANENTDISCOVERABLEENABLE is also bound in
            // CountryCodeChannel_Editable; both methods return the same flag, so their results
            // agree.
            var bTFlag = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(RC_BT.RC_BTFTCK) as IBoolField;
            var isEnable = false;
            // Both branches only copy the flag, so the result equals bTFlag.Value.
            if (bTFlag.Value)
            {
                isEnable = true;
            }
            else
            {
                isEnable = false;
            }

            return isEnable;
        }

        #endregion Bluetooth Connect

        #region IP and DHCP

        /// <summary>
        /// The editable method for DHCP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [ReferSet("LinkEstablishment")]
        [HostNode("Editable", "MTST_MTSTDHCPEN")]
        [ProductCPVersion(Product = ProductFamily.Repeater)]
        public static bool DHCP_Editable(INode self)
        {
            // Repeater DHCP can be edited only when the repeater type is MSPEER or MSCONTROLLER;
            // any other type, such as SINGLESITE, makes it read-only.
            var isEditable = false;
            // The repeater type comes from the first LinkEstablishment record, not from a sibling.
            var repeaterMode = ((self.GetRecSetOfTopLevel("LinkEstablishment")[0]).GetField("MTST_REPEATERTYPE") as IListField);
            if (repeaterMode.Value == MTST_REPEATERTYPE_Lov.MSPEER.Key ||
                repeaterMode.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                isEditable = true;
            }

            return isEditable;
        }

        /// <summary>
        /// The editable method for DHCP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [ReferSet("LinkEstablishment")]
        [HostNode("Editable", "NCSB_DHCP_ENABLE1")]
        [ProductCPVersion(Product = ProductFamily.SmartCore, Version = "-06.00.00")]
        public static bool NetworkSetConfig_DHCP_Editable(INode self)
        {
            // Same repeater-type rule for the SmartCore DHCP field; it is also the fallback used
            // by NetworkSetConfig_DHCP_Editable_ver_600GE when digital backhaul is off.
            var isEditable = false;
            var repeaterMode = ((self.GetRecSetOfTopLevel("LinkEstablishment")[0]).GetField("MTST_REPEATERTYPE") as IListField);
            if (repeaterMode.Value == MTST_REPEATERTYPE_Lov.MSPEER.Key ||
                repeaterMode.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                isEditable = true;
            }

            return isEditable;
        }

        /// <summary>
        /// The valid method for DHCP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        /// <returns>The valid result.</returns>
        [HostNode("Valid", "MTST_MTSTDHCPEN")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.Repeater)]
        [ConsException(Source = ConsExceptionType.CPS)]
        public static bool NetworkSetConfig_DHCP_Valid(INode self)
        {
            // This validator never rejects a value. It only raises or clears a warning on the
            // node.
            var repeaterMode = ((self.GetRecSetOfTopLevel("LinkEstablishment")[0]).GetField("MTST_REPEATERTYPE") as IListField);

            // Warning MSG205400104 is raised only when DHCP is on and the repeater type is
            // MSCONTROLLER. Example: DHCP on with MSPEER falls through to the unregister branch.
            if ((self as IBoolField).Value && repeaterMode.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.MSG205400104);
            }
            else
            {
                // Clearing in every other case removes a warning left by an earlier check, for
                // example after DHCP is turned off.
                self.UnRegisterConcreteMessage();
            }

            // Returning true keeps the value accepted even while the warning is registered.
            return true;
        }

        /// <summary>
        /// The valid method for DHCP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        /// <returns>The valid result.</returns>
        [HostNode("Valid", "NCSB_DHCP_ENABLE1")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.SmartCore)]
        [ConsException(Source = ConsExceptionType.CPS)]
        public static bool NetworkSetConfig_DHCP_Valid1(INode self)
        {
            // SmartCore copy of the DHCP warning: warns on DHCP with MSCONTROLLER, clears
            // otherwise, and always accepts the value.
            var repeaterMode = ((self.GetRecSetOfTopLevel("LinkEstablishment")[0]).GetField("MTST_REPEATERTYPE") as IListField);

            if ((self as IBoolField).Value && repeaterMode.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.MSG205400104);
            }
            else
            {
                self.UnRegisterConcreteMessage();
            }

            return true;
        }

        /// <summary>
        /// The editable method for Ethernet IP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode("Editable", "MTST_MTSTETHNTIP")]
        [HostNode("Editable", "MTST_MTSTGTWYIP")]
        [HostNode("Editable", "MTST_MTSTSUBMASK")]
        [ReferSet("LinkEstablishment")]
        public static bool EthernetIP_Editable(INode self)
        {
            // Ethernet IP, gateway and subnet mask can be edited unless the repeater type is
            // SINGLESITE or DHCP is on. Example: MSPEER with DHCP off returns true.
            var isEnable = true;
            var repeaterMode = ((self.GetRecSetOfTopLevel("LinkEstablishment")[0]).GetField("MTST_REPEATERTYPE") as IListField);
            // The DHCP flag is a sibling, so these fields must share a parent with
            // MTST_MTSTDHCPEN.
            var dhcpModeField = self.GetSibling("MTST_MTSTDHCPEN") as IBoolField;

            if (repeaterMode.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key ||
                dhcpModeField.Value)
            {
                isEnable = false;
            }

            return isEnable;
        }

        /// <summary>
        /// The editable method for Ethernet IP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode("Editable", "NCSB_ETHERNET_IP")]
        [HostNode("Editable", "NCSB_STATIC_GATEWAY_IP")]
        [HostNode("Editable", "NCSB_STATIC_SUBNET_MASK")]
        [HostNode("Editable", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP")]
        [HostNode("Editable", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.SmartCore, Version = "-06.00.00")]
        public static bool NetworkConfigSettingEthernetIP_Editable(INode self)
        {
            // SmartCore form of the same rule over five static address fields, using the
            // NCSB_DHCP_ENABLE1 sibling; it is the fallback for the "06.00.00" variant below.
            var isEnable = true;
            var repeaterMode = ((self.GetRecSetOfTopLevel("LinkEstablishment")[0]).GetField("MTST_REPEATERTYPE") as IListField);
            var dhcpModeField = self.GetSibling("NCSB_DHCP_ENABLE1") as IBoolField;

            // Either SINGLESITE or DHCP on locks all five fields.
            if (repeaterMode.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key ||
                dhcpModeField.Value)
            {
                isEnable = false;
            }

            return isEnable;
        }

        /// <summary>
        /// The editable method for Ethernet IP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode("Editable", "NCSB_ETHERNET_IP")]
        [HostNode("Editable", "NCSB_STATIC_GATEWAY_IP")]
        [HostNode("Editable", "NCSB_STATIC_SUBNET_MASK")]
        [HostNode("Editable", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP")]
        [HostNode("Editable", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP")]
        [ReferSet(Constants.ReferSetLinkEstablishment)]
        [ReferSet(Constants.ReferSetDigitalBackhaul)]
        [ProductCPVersion(Product = ProductFamily.SmartCore, Version = "06.00.00")]
        public static bool NetworkConfigSettingEthernetIP_Editabl_ver_600GE(INode self)
        {
            // With digital backhaul enabled the repeater type is ignored; otherwise the older rule
            // decides.
            var isEnable = true;
            // The DHCP sibling is read before the branch, so it must exist on both paths.
            var dhcpModeField = self.GetSibling<IBoolField>("NCSB_DHCP_ENABLE1");
            var digitalBackhaulInstance = self.GetRecSetOfTopLevel(Constants.ReferSetDigitalBackhaul)[0];
            if (DeviceRelatedUtil.IsDigitalbackhaulEnabled(digitalBackhaulInstance))
            {
                var backhaulModeField = (digitalBackhaulInstance.GetField(Constants.DBCB_BACKHAULLINKMODE) as IListField);
                // Both conditions must hold: DHCP off and backhaul link mode DEDICATED_LINK.
                // Example: DHCP off with any other link mode gives false.
                isEnable = !dhcpModeField.Value && backhaulModeField.Value == DBCB_BACKHAULLINKMODE_Lov.DEDICATED_LINK.Key;
            }
            else
            {
                // With backhaul off, the result is the SINGLESITE-or-DHCP rule of
                // NetworkConfigSettingEthernetIP_Editable.
                isEnable = NetworkConfigSettingEthernetIP_Editable(self);
            }

            return isEnable;
        }

        /// <summary>
        /// The editable method for DHCP.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [ReferSet(Constants.ReferSetLinkEstablishment)]
        [ReferSet(Constants.ReferSetDigitalBackhaul)]
        [HostNode("Editable", "NCSB_DHCP_ENABLE1")]
        [ProductCPVersion(Product = ProductFamily.SmartCore, Version = "06.00.00")]
        public static bool NetworkSetConfig_DHCP_Editable_ver_600GE(INode self)
        {
            // With digital backhaul enabled, DHCP can be edited only in DEDICATED_LINK mode;
            // otherwise the repeater-type rule applies.
            var isEditable = true;
            var digitalBackhaulInstance = self.GetRecSetOfTopLevel(Constants.ReferSetDigitalBackhaul)[0];
            if (DeviceRelatedUtil.IsDigitalbackhaulEnabled(digitalBackhaulInstance))
            {
                var backhaulModeField = (digitalBackhaulInstance.GetField(Constants.DBCB_BACKHAULLINKMODE) as IListField);
                isEditable = backhaulModeField.Value == DBCB_BACKHAULLINKMODE_Lov.DEDICATED_LINK.Key;
            }
            else
            {
                // Fallback: editable only for MSPEER or MSCONTROLLER repeater types.
                isEditable = NetworkSetConfig_DHCP_Editable(self);
            }

            return isEditable;
        }

        #endregion IP and DHCP

        #region BM Server IP address Setter

        /// <summary>
        /// The setter method for Battery_Management_Server_IP .
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, MDCORE.NETSET_BMAIPADDRESS)]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void Battery_Management_Server_IP_ValueSetter(INode self)
        {
            // Battery management server address: the CAI network id is chosen by mode as in the
            // other setters.
            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }
            
            var globalIdField = self.GetSibling(MDCORE.NETSET_BMAID) as IIntegerField;
            // The sibling NETSET_BMAID is combined with network type 1, the same value as the
            // PCUSB case.
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, globalIdField.Value, 1);
            (self as IStrField).Value = resetIpAddr;
        }

        #endregion Battery Management Server IP address

        #region KMF Radio IP Address Setter

        /// <summary>
        /// The setter method for KMFRadio .
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectPassiveValueSetter, MDCORE.NETSET_KMFRADIOIPADDRESS)]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetNetwork)]
        public static void NETSET_KMFRADIOIPADDRESS_ValueSetter(INode self)
        {
            // KMF radio address: the CAI network id is chosen by mode as in the other setters.
            IIntegerField cainetIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetNetwork)[0].GetField(MDCORE.NETSET_CAINETID_CPS) as IIntegerField;
            }
            else
            {
                cainetIdField = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(MDCORE.NETSET_CAINETID) as IIntegerField;
            }

            var kmfRadioField = self.GetSibling(Constants.NETSET_KMFRADIOID) as IIntegerField;
            // The KMF radio id sibling and network type 1 give the address stored in this string
            // field.
            var resetIpAddr = IpAddressRelatedUtil.GetResetIpAddress(cainetIdField.Value, kmfRadioField.Value, 1);
            (self as IStrField).Value = resetIpAddr;
        }

        #endregion KMF Radio IP Address

        #region Bluetooth Connect

        /// <summary>
        /// The editable method for Bluetooth Connect Direct feature.
        /// </summary>
        /// <param name="self">The self instance.</param>
        [HostNode(Constants.NodeAspectApplicable, "RC_BTENABLE")]
        [HostNode("Visible", "RC_BTENABLE")]
        [HostNode("Editable", "RC_BTENABLE")]
        [ReferSet(Constants.ReferSetRadios)]
        public static bool RC_BTENABLE_Editable(INode self)
        {
            // RC_BTENABLE is applicable, visible and editable exactly when RC_BTFTCK is set.
            var bTFlag = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(RC_BT.RC_BTFTCK) as IBoolField;
            if (bTFlag.Value)
            {
                return true;
            }

            return false;
        }

        #endregion Bluetooth Connect

        /// <summary>
        /// The Valid method for Forwarded_Text_Msgs.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="value">The queried value.</param>
        /// <returns>The query result.</returns>
        [HostNode(Constants.NodeAspectValid_ItemValue, MDCORE.NETSET_PCFWFLGPLUS)]
        [ReferSet("PCRContacts")]
        [ReferSet(Constants.ReferSetRadios)]
        public static bool ForwardtoPC_Valid(INode self, string value)
        {
            // This item-value validator receives each candidate list key in value, not the node's
            // current value.
            var bTFlag = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(RC_BT.RC_BTFTCK) as IBoolField;
            // Only VIABLUETOOTH is refused, and only while RC_BTFTCK is clear. Every other key, or
            // any key with the flag set, is accepted.
            if (value == NETSET_PCFWFLGPLUS_Lov.VIABLUETOOTH.Key && !bTFlag.Value)
            {
                // The error is sent before false is returned, so the caller gets both the
                // rejection and message MSG205400103.
                self.SendInvalidError(CPSErrorCodes.MSG205400103);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The Visible method for ForwardToPC.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>The query result.</returns>
        [HostNode(Constants.NodeAspectApplicable, MDCORE.NETSET_PCFWFLGPLUS)]
        [HostNode(Constants.NodeAspectApplicable, MDCORE.NETSET_PCFWFLG)]
        [HostNode("Visible", MDCORE.NETSET_PCFWFLGPLUS)]
        [HostNode("Visible", MDCORE.NETSET_PCFWFLG)]
        [ReferSet(Constants.ReferSetRadios)]
        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        public static bool ForwardToPC_ParLgt_Visible(INode self)
        {
            // On ParadiseLight both forward-to-PC fields are shown and applicable exactly when
            // CTMSG_TXTMSGEN of the first radios record is true.
            var txtMsgEnFlag = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(CommonFieldsName.CTMSG_TXTMSGEN) as IBoolField;
            return txtMsgEnFlag.Value;
        }

        /// <summary>
        /// The Visible method for ForwardToPC.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>The query result.</returns>
        [HostNode(Constants.NodeAspectApplicable, MDCORE.NETSET_PCFWFLGPLUS)]
        [HostNode(Constants.NodeAspectApplicable, MDCORE.NETSET_PCFWFLG)]
        [HostNode("Visible", MDCORE.NETSET_PCFWFLGPLUS)]
        [HostNode("Visible", MDCORE.NETSET_PCFWFLG)]
        [ReferSet(Constants.ReferSetRadios)]
        [ReferSet(Constants.ReferSetVirtualRadioModel)]
        [ProductCPVersion(Product = ProductFamily.Paradise)]
        public static bool ForwardToPC_Par_Visible(INode self)
        {
            // Unlike the TMS rule, both records are read up front, so the radios set is accessed
            // for every model.
            var deviceInstance = self.GetRecSetOfTopLevel(Constants.ReferSetVirtualRadioModel)[0];
            var txtMsgEnFlag = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetField(CommonFieldsName.CTMSG_TXTMSGEN) as IBoolField;
            // && binds tighter than ||, so this is true for models that are neither tier A nor
            // Tahiti plus, and otherwise equals the text-message flag.
            return !DeviceRelatedUtil.IsParadiseTierA(deviceInstance) && !DeviceRelatedUtil.IsTahitiPlus(deviceInstance) ||
                txtMsgEnFlag.Value;
        }
        /// <summary>
        /// Validates the CPS radio IP address on Paradise and ParadiseLight; the check only runs
        /// while the RC_BTFTCK child of the radios record is set.
        /// </summary>
        [HostNode(Constants.NodeAspectValid, MDCORE.NETSET_RDIPADDR_CPS, EnabledInRMMode = false)]
        [ProductCPVersion(Product = ProductFamily.Paradise | ProductFamily.ParadiseLight)]
        [ReferSet(Constants.ReferSetRadios)]
        public static bool RadioIP_Valid_Par(INode self)
        {
            // The flag is read with GetChild and the MDCORE constant, whereas the other Bluetooth
            // rules use GetField with the RC_BT constant.
            var enableRP = self.GetRecSetOfTopLevel(Constants.ReferSetRadios)[0].GetChild(MDCORE.RC_BTFTCK) as IBoolField;
            if (enableRP.Value)
            {
                var ipAddress = (self as IStrField).Value;
                // The current string is passed to IsIPValid by ref, and its boolean result alone
                // decides validity.
                var result = SharedUtility.IsIPValid(true, ref ipAddress, false);
                if (!result)
                {
                    // On a failed check error MSG209900002 is sent and false is returned, so the
                    // value is rejected.
                    self.SendInvalidError(CPSErrorCodes.MSG209900002);
                }

                return result;
            }
            else
            {
                // With the flag clear, any text is accepted without calling IsIPValid.
                return true;
            }
        }
    }
}
