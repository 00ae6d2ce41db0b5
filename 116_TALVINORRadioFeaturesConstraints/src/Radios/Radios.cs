/*
 * Computes, formats and checks radio settings for a constraint framework. Each static method
 * carries HostNode attributes that bind it to one or more node names and constraint layers:
 * passive value setter, value mask, valid, visible, applicable, editable or pre-check. The
 * framework passes the node in as self, and the method reads sibling fields or the first record of
 * a top-level record set to get its result. Radios_External holds the external-level methods and
 * Radios_Internal the internal-level ones; the external IP setters reuse Radios_Internal.CalcIP to
 * derive addresses from the radio IP by raising one of its four separated parts. Value masks turn
 * decimal sibling fields into "min-max" text in the invariant culture and join two ranges with
 * CRLF. Several bodies serve many node and layer pairs, and ProductCPVersion attributes tie some
 * of them to a product family.
 */
using System;
using BL.Core.Interface;
using System.Globalization;
using Pritatro.Common.CustomException;
using SharedUtility;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.Radios
{
    /// <summary>
    /// Constraint for external node
    /// </summary>
    [ConstraintSettingClass(CommonDBConstants.Constants.NODERADIOS, ConstraintLevel.External)]
    public static class Radios_External
    {
        /// <summary>
        /// Set RouterIP
        /// </summary>
        /// <param name="self"></param>
        [HostNode(ConstraintLayer.PassiveValueSetter, RadioConsts.NETSET_ROUTIPADDR)]
        [ReferSet(RadioConsts.NODEABBNETWORK)]
        public static void RouterIP_ValueSetter(INode self)
        {
            // Copies the radio IP into the router IP field unchanged. nodeName is declared outside
            // the branches so the error message below can name whichever field was looked up.
            string nodeName = string.Empty;
            IStrField referenceNode = null;

            // In CPS mode the radio IP is read from the first record of the top-level network
            // record set rather than from a field beside this node, so both the lookup source and
            // the field name switch; the other IP and mask setters in this class follow the same
            // split.
            if ((BLLContext.DefaultContext.IsCpsMode()))
            {
                // Index 0 assumes the top-level network record set holds at least one record.
                IRecord topLevel = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODENETWORK)[0];
                nodeName = RadioConsts.NETSET_RDIPADDR_CPS;
                referenceNode = topLevel.GetChild(nodeName) as IStrField;                
            }
            else
            {
                nodeName = RadioConsts.NETSET_RDIPADDR;
                referenceNode = self.GetSibling(nodeName) as IStrField;                
            }

            // The as-cast gives null both when the field is absent and when it is not a string
            // field, and either case ends in the exception below, whose message names the field.
            if (referenceNode != null)
            {
                (self as IStrField).Value = referenceNode.Value;
            }
            else
            {
                string message = string.Format("Unable to find required field for Radio IP {0}.", nodeName);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Set Bluetooth IP
        /// </summary>
        /// <param name="self"></param>
        [HostNode(ConstraintLayer.PassiveValueSetter, RadioConsts.NETSET_BTLKIPADDR)]
        [ReferSet(RadioConsts.NODEABBNETWORK)]
        public static void BluetoothIP_ValueSetter(INode self)
        {
            // The Bluetooth address is derived only while the Bluetooth checkbox is set; otherwise
            // the field keeps whatever value it already holds.
            IBoolField isBluetoothCheckBox = self.GetSibling(RadioConsts.NODEABBNETWORK_RC_BTFTCK) as IBoolField;
            if (isBluetoothCheckBox.Value)
            {
                // The result is the radio IP with its third part (index 2) raised by one: parts
                // 10, 0, 5, 1 become 10, 0, 6, 1.
                IStrField referenceNode;
                if (BLLContext.DefaultContext.IsCpsMode())
                {       
                    IRecord topLevel = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODENETWORK)[0];
                    referenceNode = topLevel.GetChild(RadioConsts.NETSET_RDIPADDR_CPS) as IStrField;                  
                }
                else
                {
                     referenceNode = self.GetSibling(RadioConsts.NETSET_RDIPADDR) as IStrField;                    
                    
                }
                (self as IStrField).Value = Radios_Internal.CalcIP(referenceNode.Value, 2, 1);
            }
        }

        /// <summary>
        /// Set Bluetooth Accessory IP
        /// </summary>
        /// <param name="self"></param>
        [HostNode(ConstraintLayer.PassiveValueSetter, RadioConsts.NETSET_BTRMIPADDR)]
        [ReferSet(RadioConsts.NODEABBNETWORK)]
        public static void BluetoothAccessoryIP_ValueSetter(INode self)
        {
            // Same checkbox gate and radio IP lookup as BluetoothIP_ValueSetter; with the box
            // cleared, the field is left untouched.
            IBoolField isBluetoothCheckBox = self.GetSibling(RadioConsts.NODEABBNETWORK_RC_BTFTCK) as IBoolField;
            if (isBluetoothCheckBox.Value)
            {
                IStrField referenceNode;
                if (BLLContext.DefaultContext.IsCpsMode())
                {       
                    IRecord topLevel = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODENETWORK)[0];
                    referenceNode = topLevel.GetChild(RadioConsts.NETSET_RDIPADDR_CPS) as IStrField;             
                }
                else
                {
                    referenceNode = self.GetSibling(RadioConsts.NETSET_RDIPADDR) as IStrField;                     
                }
                // Two steps: the first call reproduces the Bluetooth IP (third part plus one), and
                // the second raises the fourth part of that result. Parts 10, 0, 5, 1 become 10,
                // 0, 6, 1 and then 10, 0, 6, 2, so this address sits one above the Bluetooth
                // address in its last part.
                string strRet = Radios_Internal.CalcIP(referenceNode.Value, 2, 1);
                (self as IStrField).Value = Radios_Internal.CalcIP(strRet, 3, 1);
            }
        }

        /// <summary>
        /// Set Router Network Mask
        /// </summary>
        /// <param name="self"></param>
        [HostNode(ConstraintLayer.PassiveValueSetter, RadioConsts.NETSET_RDSUBMASK)]
        [ProductCPVersionAttribute(Product = ProductFamily.Cypher)]
        [ReferSet(RadioConsts.NODEABBNETWORK)]
        public static void Netmask_ValueSetter(INode self)
        {
            // The mask comes from IpAddressRelatedUtil.CalcMask applied to the radio IP. The
            // reference field is expected to exist in both modes, since its Value is read straight
            // from the cast.
            string strIPAddr;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                IRecord topLevel = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODENETWORK)[0];
                strIPAddr = (topLevel.GetChild(RadioConsts.NETSET_RDIPADDR_CPS) as IStrField).Value;
            }
            else
            {
                strIPAddr = (self.GetSibling(RadioConsts.NETSET_RDIPADDR) as IStrField).Value;
            }
            (self as IStrField).Value = IpAddressRelatedUtil.CalcMask(strIPAddr);
        }

        /// <summary>
        /// Set Accessory Network Mask
        /// </summary>
        /// <param name="self"></param>
        [HostNode(ConstraintLayer.PassiveValueSetter, RadioConsts.NETSET_ACCESUBMASK)]
        [ProductCPVersionAttribute(Product = ProductFamily.Cypher)]
        [ReferSet(RadioConsts.NODEABBNETWORK)]
        public static void NETSET_ACCESUBMASK_ValueSetter(INode self)
        {
            // The two modes give CalcMask different addresses: in CPS mode the radio IP itself,
            // otherwise the accessory IP, which is the radio IP with its fourth part raised by
            // one.
            string strIPAddr;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                IRecord topLevel = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODENETWORK)[0];
                strIPAddr = (topLevel.GetChild(RadioConsts.NETSET_RDIPADDR_CPS) as IStrField).Value;
            }
            else
            {
                string RDIPAddress = (self.GetSibling(RadioConsts.NETSET_RDIPADDR) as IStrField).Value;
                // Index 3 and offset 1 match AccessoryIP_ValueSetter, so parts 10, 0, 5, 1 give
                // 10, 0, 5, 2 before the mask is computed.
                strIPAddr = Radios_Internal.CalcIP(RDIPAddress, 3, 1);
            }
            (self as IStrField).Value = IpAddressRelatedUtil.CalcMask(strIPAddr);
        }

        /// <summary>
        /// Set RS_RXFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_RXFREQRGN)]
        [ReferSet(CommonDBConstants.Constants.NODEVIRTUALRADIO)]
        [ProductCPVersionAttribute(Product = ProductFamily.Bandit)]
        public static string RS_RXFREQRGN_ValueSetter(INode self)
        {
            // Builds "min-max" text. strBandMax stays empty when neither branch matches, so the
            // result then ends in a bare dash, for example "136.000000-".
            string strBandMax = string.Empty;
            IRecord virRadio = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODEVIRTUALRADIO)[0];

            // The lower bound always comes from NODERS_BANDMINFREQ; only the source of the upper
            // bound depends on the radio type read from the first virtual-radio record.
            IDecimalField nodeRS_BANDMINFREQ = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ) as IDecimalField;
            // Checked in order: a Cypher 800 radio takes NODERS_BANDMAXFREQ; failing that, a
            // Bandit radio takes NODERS_BANDMAXFREQ2, but only when it is VHF or any UHF.
            if (virRadio.IsCypher() && virRadio.Is800())
            {
                strBandMax = (self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ) as IDecimalField).Value.ToString("f6", NumberFormatInfo.InvariantInfo);
            }
            else if (virRadio.IsBandit())
            {
                if (virRadio.IsVHF() || virRadio.IsAllUHF())
                {
                    strBandMax = (self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ2) as IDecimalField).Value.ToString("f6", NumberFormatInfo.InvariantInfo);
                }
            }

            // Both bounds use "f6" with the invariant culture, so the decimal separator is always
            // a period and six decimals appear: 136 and 174 give "136.000000-174.000000".
            return nodeRS_BANDMINFREQ.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + strBandMax;
        }

        /// <summary>
        /// Set RS_TXFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_TXFREQRGN)]
        [ReferSet(CommonDBConstants.Constants.NODEVIRTUALRADIO)]
        [ProductCPVersionAttribute(Product = ProductFamily.Bandit)]
        public static string RS_TXFREQRGN_ValueSetter(INode self)
        {
            // Mirrors RS_RXFREQRGN_ValueSetter but reads the third and fourth band fields: the
            // minimum from NODERS_BANDMINFREQ3, and the maximum from NODERS_BANDMAXFREQ3 for
            // Cypher 800 radios or from NODERS_BANDMAXFREQ4 for Bandit radios other than 8900.
            string strBandMax = string.Empty;
            IRecord virRadio = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODEVIRTUALRADIO)[0];

            IDecimalField nodeRS_BANDMINFREQ3 = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ3) as IDecimalField;
            if (virRadio.IsCypher() && virRadio.Is800())
            {
                strBandMax = (self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ3) as IDecimalField).Value.ToString("f6", NumberFormatInfo.InvariantInfo);
            }
            else if (virRadio.IsBandit())
            {
                // A Bandit 8900 leaves the maximum empty, so the text becomes just the minimum
                // followed by a dash.
                if (!virRadio.Is8900())
                {
                    strBandMax = (self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ4) as IDecimalField).Value.ToString("f6", NumberFormatInfo.InvariantInfo);
                }
            }

            return nodeRS_BANDMINFREQ3.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + strBandMax;
        }

        /// <summary>
        /// Visable and applicable for RS_TXFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_TXFREQRGN)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_TXFREQRGN)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_MULTITXFREQRGN)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_MULTITXFREQRGN)]
        [ReferSet(CommonDBConstants.Constants.NODEVIRTUALRADIO)]
        [ReferSet(RadioConsts.NODEABBGENERALSETTINGS)]
        [ProductCPVersionAttribute(Product = ProductFamily.Bandit)]
        public static bool RS_TXFREQRGN_Visable(INode self)
        {
            // Shared by the Visible and Applicable layers of both the NODERS_TXFREQRGN and
            // NODERS_MULTITXFREQRGN nodes, so the two nodes show and apply together.
            IRecord virRadio = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODEVIRTUALRADIO)[0];
            bool visiableFlag = true;
            // Returns false only for a repeater that FieldValueRelatedUtil reports as a satellite
            // receiver; every other radio, repeater or not, gets true.
            if (virRadio.IsRepeater() && FieldValueRelatedUtil.IsSatelliteReceiver(virRadio))
            {
                visiableFlag = false;
            }
            return visiableFlag;
        }

        /// <summary>
        /// Set WiFi MAC address visable and applicable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_WIFIMACADDRESS)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_WIFIMACADDRESS)]
        [ReferSet(CommonDBConstants.Constants.NODERADIOS)]
        [ProductCPVersionAttribute(Product = ProductFamily.Tahoe, Version = "11.00.00")]
        public static bool WiFiMACAddress_applicable(INode self)
        {
            // Both visibility and applicability of the WiFi MAC address follow the WiFi capability
            // of the first top-level radios record; index 0 needs that set to hold a record.
            IRecord record = self.GetRecSetOfTopLevel(CommonDBConstants.Constants.NODERADIOS)[0];
            return record.GetWiFiCapable();
        }
    }

    /// <summary>
    /// Constraint for internal node
    /// </summary>
    [ConstraintSettingClass(CommonDBConstants.Constants.NODERADIOS, ConstraintLevel.Internal)]
    public static class Radios_Internal
    {
        /// <summary>
        /// Validate Router IP
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.Valid, RadioConsts.NETSET_RDIPADDR)]
        public static bool RadioIP_Valid(INode self)
        {
            // strIp is a local copy passed by ref, so any change IsIPValid makes to it is not
            // written back to the field; only the boolean result is used.
            string strIp = (self as IStrField).Value;
            bool result = SharedUtility.Utility.IsIPValid(false, ref strIp, false);
            // On failure the error is sent before false is returned, so the caller gets both the
            // flag and ROUTER_IPADDRESS_INVALID.
            if (!result)
                self.SendInvalidError(CPSErrorCodes.ROUTER_IPADDRESS_INVALID);
            return result;
        }

        /// <summary>
        /// Validate Bluetooth IP
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [ProductCPVersionAttribute(Product = ProductFamily.Ganesha)]
        [HostNode(ConstraintLayer.Valid, RadioConsts.NETSET_RDIPADDR)]
        public static bool RadioIP_Valid_Par(INode self)
        {
            // This Ganesha rule sits on the same node and layer as RadioIP_Valid. It checks only
            // while the Bluetooth checkbox is set, passes true as the first argument of IsIPValid
            // and reports a different error code.
            IBoolField isBluetoothCheckBox = self.GetSibling(RadioConsts.NODEABBNETWORK_RC_BTFTCK) as IBoolField;
            if (isBluetoothCheckBox.Value)
            {
                string strIp = (self as IStrField).Value;
                bool result = SharedUtility.Utility.IsIPValid(true, ref strIp, false);
                if (!result)
                    self.SendInvalidError(CPSErrorCodes.ROUTER_IPADDRESS_INVALID_BT);
                return result;
            }
            // With Bluetooth off, the address passes this rule without being checked.
            return true;
        }

        /// <summary>
        /// Set Accessory IP
        /// </summary>
        /// <param name="self"></param>
        [HostNode(ConstraintLayer.PassiveValueSetter, RadioConsts.NETSET_ACCEIPADDR)]
        public static void AccessoryIP_ValueSetter(INode self)
        {
            // The accessory IP is the radio IP with its fourth part raised by one: parts 10, 0, 5,
            // 1 give 10, 0, 5, 2. Outside CPS mode, NETSET_ACCESUBMASK_ValueSetter recomputes this
            // same value for its mask.
            IStrField referenceNode = self.GetSibling(RadioConsts.NETSET_RDIPADDR) as IStrField;
            (self as IStrField).Value = CalcIP(referenceNode.Value, 3, 1);
        }

        /// <summary>
        /// Caculate IP
        /// </summary>
        /// <param name="sourceIP"></param>
        /// <param name="index"></param>
        /// <param name="offest"></param>
        /// <returns></returns>
        internal static string CalcIP(string sourceIP, int index, int offest)
        {
            // RemoveEmptyEntries drops empty pieces, so repeated or leading separators do not
            // shift part positions. The source needs at least four parts and a numeric part at
            // index; otherwise Convert.ToInt32 or the array indexer throws.
            string[] arrIpItems = sourceIP.Split(RadioConsts.DOT.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Only the part at index changes. The offset is added as a plain integer, and the
            // invariant culture keeps the digits free of locale formatting.
            arrIpItems[index] = (Convert.ToInt32(arrIpItems[index], NumberFormatInfo.InvariantInfo) + offest).ToString(NumberFormatInfo.InvariantInfo);

            // Placeholder 0 is RadioConsts.DOT, placed between placeholders 1 to 4, so exactly the
            // first four parts are rejoined and any further parts are dropped.
            return String.Format(NumberFormatInfo.InvariantInfo, "{1}{0}{2}{0}{3}{0}{4}", RadioConsts.DOT, arrIpItems[0], arrIpItems[1], arrIpItems[2], arrIpItems[3]);
        }

        /// <summary>
        /// Set Application Version
        /// </summary>
        /// <param name="self"></param>
        [HostNode(ConstraintLayer.PassiveValueSetter, RadioConsts.NODERI_APPVERS)]
        public static void RI_APPVERS_ValueSetter(INode self)
        {
            // The application version is the sibling NODERS_SECVERS text with an R prefix, so
            // "1.2" becomes "R1.2"; a null sibling value yields just "R".
            string appVersion = (self.GetSibling(RadioConsts.NODERS_SECVERS) as IStrField).Value;
            (self as IStrField).Value = "R" + appVersion;
        }
        /// <summary>
        /// Editable for BluetoothInquiryDuration
        /// </summary>
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODEABBNETWORK_RC_BTINQDUR)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODEABBNETWORK_RC_BTCONNRSPTO)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODEABBNETWORK_RC_BTSTS)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODEABBNETWORK_RC_BTSPKFXGAIN)]
        public static bool BluetoothInquiryDuration_Edit(INode self)
        {
            // Returns the Bluetooth checkbox value, so the four Bluetooth setting nodes can be
            // edited only while Bluetooth is enabled.
            IBoolField isBluetoothCheckBox = self.GetSibling(RadioConsts.NODEABBNETWORK_RC_BTFTCK) as IBoolField;
            bool applicable = false;
            if (isBluetoothCheckBox.Value)
            {
                applicable = true;
            }
            else
            {
                applicable = false;
            }
            return applicable;
        }

        /// <summary>
        /// Applicable for BluetoothInquiryDuration
        /// </summary>
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODEABBNETWORK_RC_BTINQDUR)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODEABBNETWORK_RC_BTINQDUR)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODEABBNETWORK_RC_BTCONNRSPTO)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODEABBNETWORK_RC_BTCONNRSPTO)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODEABBNETWORK_RC_BTSTS)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODEABBNETWORK_RC_BTSTS)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODEABBNETWORK_RC_BTSPKFXGAIN)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODEABBNETWORK_RC_BTSPKFXGAIN)]
        public static bool BluetoothInquiryDuration_Applicable(INode self)
        {

            // Delegating keeps the Visible, Applicable and Editable layers of the four Bluetooth
            // nodes in step; changing the rule in BluetoothInquiryDuration_Edit changes all three
            // layers.
            return Radios_Internal.BluetoothInquiryDuration_Edit(self);
        }

        /// <summary>
        /// Set GPS update interval visible and applicable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSPERUPDINTERVAL)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSPERUPDINTERVAL)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSPERUPDINTERVAL)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSLOCUPDDEST)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSLOCUPDDEST)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSWAITFORACKTMR)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSWAITFORACKTMR)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSWAITFORACKTMR)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSRDTHOT)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSRDTHOT)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSRDTHOT)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSMSG_RHOT)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSMSG_RHOT)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSMSG_RHOT)]
        [ProductCPVersionAttribute(Product = ProductFamily.Ganesha)]
        public static bool GPS_PERUPDINTERVAL_Par_Visible(INode self)
        {
            // The Ganesha variant passes false and true to DeviceRelatedUtil.GetGPSCapable; the
            // Matrix variant below differs only in its first argument. Both host the same node and
            // layer pairs, and the ProductCPVersion attribute sets which family each belongs to.
            return DeviceRelatedUtil.GetGPSCapable(self, false, true);
        }
        /// <summary>
        /// Set GPS update interval visible and applicable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSPERUPDINTERVAL)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSPERUPDINTERVAL)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSPERUPDINTERVAL)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSLOCUPDDEST)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSLOCUPDDEST)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSWAITFORACKTMR)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSWAITFORACKTMR)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSWAITFORACKTMR)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSRDTHOT)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSRDTHOT)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSRDTHOT)]
        [HostNode(ConstraintLayer.Visible, RadioConsts.NODERS_GPSMSG_RHOT)]
        [HostNode(ConstraintLayer.Applicable, RadioConsts.NODERS_GPSMSG_RHOT)]
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSMSG_RHOT)]
        [ProductCPVersionAttribute(Product = ProductFamily.Matrix)]
        public static bool GPS_PERUPDINTERVAL_Mat_Visible(INode self)
        {
            // Same hosting as the Ganesha variant, with true as the first argument.
            return DeviceRelatedUtil.GetGPSCapable(self, true, true);
        }
        /// <summary>
        /// Set GPSLOCUPDDEST Editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.Editable, RadioConsts.NODERS_GPSLOCUPDDEST)]
        public static bool GPS_LOCUPDDEST_Editable(INode self)
        {
            // An update interval of zero makes the destination read-only, and any non-zero value,
            // including negatives, leaves it editable. Only this method sets the destination
            // node's Editable layer; its visibility and applicability come from the GPS capability
            // methods above.
            if ((self.GetSibling(RadioConsts.NODERS_GPSPERUPDINTERVAL) as IIntegerField).Value == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set RS_BANDFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_BANDFREQRGN)]
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_SINGLERXFREQRGN)]
        public static string RS_BANDFREQRGN_ValueSetter(INode self)
        {
            // Puts RadioConsts.OP_MINUS between the bounds, where the other range masks use a
            // literal dash; the same text serves NODERS_BANDFREQRGN and NODERS_SINGLERXFREQRGN.
            IDecimalField nodeRS_BANDMINFREQ = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ) as IDecimalField;

            return nodeRS_BANDMINFREQ.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + RadioConsts.OP_MINUS + nodeRS_BANDMAXFREQ.Value.ToString("f6", NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Set RS_MULTIRXFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode((ConstraintLayer.ValueMask), RadioConsts.NODERS_MULTIRXFREQRGN)]
        public static string RS_MULTIRXFREQRGN_ValueSetter(INode self)
        {
            // Two ranges, each "min-max" with six decimals, joined by CRLF so they appear on two
            // lines, for example "136.000000-174.000000" then "403.000000-470.000000".
            IDecimalField nodeRS_BANDMINFREQ = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ) as IDecimalField;
            IDecimalField nodeRS_BANDMINFREQ2 = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ2) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ2 = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ2) as IDecimalField;

            return nodeRS_BANDMINFREQ.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + nodeRS_BANDMAXFREQ.Value.ToString("f6", NumberFormatInfo.InvariantInfo)
                 + "\r\n" + nodeRS_BANDMINFREQ2.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + nodeRS_BANDMAXFREQ2.Value.ToString("f6", NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Set RS_MULTITXFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode((ConstraintLayer.ValueMask), RadioConsts.NODERS_MULTITXFREQRGN)]
        public static string RS_MULTITXFREQRGN_ValueSetter(INode self)
        {
            // Same layout as RS_MULTIRXFREQRGN_ValueSetter, but built from the third and fourth
            // band fields, which RS_TXFREQRGN_ValueSetter also reads.
            IDecimalField nodeRS_BANDMINFREQ3 = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ3) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ3 = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ3) as IDecimalField;
            IDecimalField nodeRS_BANDMINFREQ4 = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ4) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ4 = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ4) as IDecimalField;

            return nodeRS_BANDMINFREQ3.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + nodeRS_BANDMAXFREQ3.Value.ToString("f6", NumberFormatInfo.InvariantInfo)
                 + "\r\n" + nodeRS_BANDMINFREQ4.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + nodeRS_BANDMAXFREQ4.Value.ToString("f6", NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Set RS_SINGLETXFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode((ConstraintLayer.ValueMask), RadioConsts.NODERS_SINGLETXFREQRGN)]
        public static string RS_SINGLETXFREQRGN_ValueSetter(INode self)
        {
            // Uses only the third band pair, giving one "min-max" line that matches the first line
            // of RS_MULTITXFREQRGN_ValueSetter's text.
            IDecimalField nodeRS_BANDMINFREQ3 = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ3) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ3 = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ3) as IDecimalField;

            return nodeRS_BANDMINFREQ3.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + nodeRS_BANDMAXFREQ3.Value.ToString("f6", NumberFormatInfo.InvariantInfo);
        }
        /// <summary>
        /// Set RS_MULTIBANDFREQRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_MULTIBANDFREQRGN)]
        public static string RS_MULTIBANDFREQRGN_ValueSetter(INode self)
        {
            // Produces the same text as RS_MULTIRXFREQRGN_ValueSetter from the same four sibling
            // fields, here for the NODERS_MULTIBANDFREQRGN node.
            IDecimalField nodeRS_BANDMINFREQ = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ) as IDecimalField;
            IDecimalField nodeRS_BANDMINFREQ2 = self.GetSibling(RadioConsts.NODERS_BANDMINFREQ2) as IDecimalField;
            IDecimalField nodeRS_BANDMAXFREQ2 = self.GetSibling(RadioConsts.NODERS_BANDMAXFREQ2) as IDecimalField;

            return nodeRS_BANDMINFREQ.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + nodeRS_BANDMAXFREQ.Value.ToString("f6", NumberFormatInfo.InvariantInfo)
                 + "\r\n" + nodeRS_BANDMINFREQ2.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + "-" + nodeRS_BANDMAXFREQ2.Value.ToString("f6", NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Set RS_TXPWRRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_TXPWRRGN)]
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_TXPWRRGN24V)]
        public static string RS_TXPWRRGN_ValueSetter(INode self)
        {
            // Power ranges use "f1", one decimal: 1 and 5.5 give "1.0-5.5". The same text fills
            // both the NODERS_TXPWRRGN and NODERS_TXPWRRGN24V masks.
            IDecimalField nodeMinTxPower = self.GetSibling(RadioConsts.NODERS_MINTXPWR) as IDecimalField;
            IDecimalField nodeMaxTxPower = self.GetSibling(RadioConsts.NODERS_MAXTXPWR) as IDecimalField;

            return nodeMinTxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + "-" + nodeMaxTxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Set RS_TXPWRRGN12V
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.ValueMask, RadioConsts.NODERS_TXPWRRGN12V)]
        public static string RS_TXPWRRGN12V_ValueSetter(INode self)
        {
            // The 12V mask reads NODERS_MINIMUMTXPOWER3 and NODERS_MAXIMUMTXPOWER3 instead of the
            // MINTXPWR pair, with the same one-decimal format.
            IDecimalField nodeMinTxPower = self.GetSibling(RadioConsts.NODERS_MINIMUMTXPOWER3) as IDecimalField;
            IDecimalField nodeMaxTxPower = self.GetSibling(RadioConsts.NODERS_MAXIMUMTXPOWER3) as IDecimalField;

            return nodeMinTxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + "-" + nodeMaxTxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Set RS_MULTITXPWRRGN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode((ConstraintLayer.ValueMask), RadioConsts.NODERS_MULTITXPWRRGN)]
        public static string RS_MULTITXPWRRGN_ValueSetter(INode self)
        {
            // The first line repeats RS_TXPWRRGN_ValueSetter's range; the second comes from the
            // MINTXPWR2 and MAXTXPWR2 pair, joined by CRLF.
            IDecimalField nodeMinTxPower = self.GetSibling(RadioConsts.NODERS_MINTXPWR) as IDecimalField;
            IDecimalField nodeMaxTxPower = self.GetSibling(RadioConsts.NODERS_MAXTXPWR) as IDecimalField;
            IDecimalField nodeMinTxPower2 = self.GetSibling(RadioConsts.NODERS_MINTXPWR2) as IDecimalField;
            IDecimalField nodeMaxTxPower2 = self.GetSibling(RadioConsts.NODERS_MAXTXPWR2) as IDecimalField;

            return nodeMinTxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + "-" + nodeMaxTxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo)
                 + "\r\n" + nodeMinTxPower2.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + "-" + nodeMaxTxPower2.Value.ToString("f1", NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Check radio name
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [HostNode(ConstraintLayer.PreCheck4SetValue, RadioConsts.NODERS_RADIOALIAS)]
        [ProductCPVersionAttribute(Product = ProductFamily.Ganesha)]
        public static bool RadioName_PreCheck(INode self, string value)
        {
            // Runs before a new name is stored: a null or empty name posts a volatile error
            // message and returns false to block the set. Whitespace-only and all other non-empty
            // names pass, as no further checks are made here.
            if (string.IsNullOrEmpty(value))
            {
                // show message and block action
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.ERROR_RADIONAME_BLANK);
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
