/*
 * Constraint rules for the Radios node at the external level. They include passive value setters
 * that fill IP address fields from network and identity fields, value masks that format receive
 * and transmit frequency ranges, visibility rules, and a validity rule for the primary MDC ID. The
 * constraint framework calls each method for the node and event named in its attributes. The
 * Bluetooth setters chain two address derivations: the link address comes from the router address,
 * and the accessory address comes from that link address, so both depend on the same RadioIP. The
 * frequency masks choose which upper-bound field to read from the virtual radio model.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.Radios
{
    /// <summary>
    /// Definition of External constraints for node 'Radios'.
    /// </summary>
    [ConstraintSettingClass("Radios", ConstraintLevel._3_2_ArchitectureExternal)]
    public static class RadiosExternal
    {
        #region Constraint Definition Fields

        // The self node is 'NETSET_ROUTIPADDR'.
        [HostNode("PassiveValueSetter", "NETSET_ROUTIPADDR", ProgramModes.CpsRead)]
        [ReferSet("Network")]
        public static void RouterIP_ValueSetter_Cps(INode self)
        {
            IStrField strField = self.Cast<IStrField>();
            // The router address field mirrors RadioIP from the network fields.
            strField.Value = self.CreateNetworkFields().RadioIP;
        }

        // The self node is 'NETSET_BTLKIPADDR'.    
        [HostNode("PassiveValueSetter", "NETSET_BTLKIPADDR", ProgramModes.CpsRead)]
        [ReferSet("Network")]
        public static void BluetoothIP_ValueSetter_Cps(INode self)
        {
            IStrField strField = self.Cast<IStrField>();
            const int Radio_Id = 2;
            // Set only when the Bluetooth feature bit is checked; otherwise the field keeps
            // whatever value it already had.
            if (self.CreateRadioIdentityFields(true).BTFeatureBitChecked)
            {
                string routerIP = self.CreateNetworkFields().RadioIP;
                strField.Value = RadiosInternal.CalcIP(routerIP, Radio_Id, 1);
            }
        }

        // The self node is 'NETSET_BTRMIPADDR'.
        [HostNode("PassiveValueSetter", "NETSET_BTRMIPADDR", ProgramModes.CpsRead)]
        [ReferSet("Network")]
        public static void BluetoothAccessoryIP_ValueSetter_Cps(INode self)
        {
            const int Radio_ID = 2;
            const int Acc_ID = 3;
            if (self.CreateRadioIdentityFields(true).BTFeatureBitChecked)
            {
                string routerIP = self.CreateNetworkFields().RadioIP;
                // Recomputes the link address the same way BluetoothIP_ValueSetter_Cps does
                // instead of reading that field, so the result does not depend on which setter
                // runs first.
                string btlkIP = Radios.RadiosInternal.CalcIP(routerIP, Radio_ID, 1);
                self.Cast<IStrField>().Value = RadiosInternal.CalcIP(btlkIP, Acc_ID, 1);
            }
        }
        #endregion

        #region Constraint Definition Abstract SP Fields

        // The self node is 'RS_RXFREQRGN'.
        [ReferSet("VirtualRadioModel")]
        [HostNode("ValueMask", "RS_RXFREQRGN")]
        [ProductCPVersion(Product = ProductFamily.LEX)]
        public static string RS_RXFREQRGN_ValueSetter(INode self)
        {
            // Stays empty when the model matches neither branch, which gives a mask such as
            // "136.000000-" with no upper bound.
            string freqRange = string.Empty;
            IRecord virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            IDecimalField siblingDecimalValue = self.GetSiblingNotNull<IDecimalField>("RS_BANDMINFREQ");
            if ((DeviceRelatedUtil.IsCypher(virtualRadioModelSet)) && (DeviceRelatedUtil.Is800(virtualRadioModelSet)))
            {
                // Values are formatted with six decimals and the invariant culture, so 150.5
                // becomes "150.500000" with a period on any locale.
                freqRange = self.GetSiblingNotNull<IDecimalField>("RS_BANDMAXFREQ").Value.ToString("f6", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            else if ((DeviceRelatedUtil.IsBandit(virtualRadioModelSet)) && ((DeviceRelatedUtil.IsVHF(virtualRadioModelSet)) ||
                (DeviceRelatedUtil.IsAllUHF(virtualRadioModelSet))))
            {
                freqRange = self.GetSiblingNotNull<IDecimalField>("RS_BANDMAXFREQ2").Value.ToString("f6", System.Globalization.NumberFormatInfo.InvariantInfo);
            }

            // Joins the lower and upper bounds with a hyphen; for example, RS_BANDMINFREQ 136 and
            // RS_BANDMAXFREQ2 174 give "136.000000-174.000000".
            return siblingDecimalValue.Value.ToString("f6", System.Globalization.NumberFormatInfo.InvariantInfo) + "-" + freqRange;
        }

        // The self node is 'RS_TXFREQRGN'.
        [ReferSet("VirtualRadioModel")]
        [HostNode("ValueMask", "RS_TXFREQRGN")]
        [ProductCPVersion(Product = ProductFamily.LEX)]
        public static string RS_TXFREQRGN_ValueSetter(INode self)
        {
            string freqRange = string.Empty;
            IRecord virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // The transmit mask uses RS_BANDMINFREQ3 as its lower bound and RS_BANDMAXFREQ3 or
            // RS_BANDMAXFREQ4 as its upper bound, in the same shape as the receive mask.
            IDecimalField siblingDecimalValue = self.GetSiblingNotNull<IDecimalField>("RS_BANDMINFREQ3");
            if ((DeviceRelatedUtil.IsCypher(virtualRadioModelSet)) && (DeviceRelatedUtil.Is800(virtualRadioModelSet)))
            {
                freqRange = self.GetSiblingNotNull<IDecimalField>("RS_BANDMAXFREQ3").Value.ToString("f6", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            else if ((DeviceRelatedUtil.IsBandit(virtualRadioModelSet)) && !(DeviceRelatedUtil.Is8900(virtualRadioModelSet)))
            {
                freqRange = self.GetSiblingNotNull<IDecimalField>("RS_BANDMAXFREQ4").Value.ToString("f6", System.Globalization.NumberFormatInfo.InvariantInfo);
            }

            return siblingDecimalValue.Value.ToString("f6", System.Globalization.NumberFormatInfo.InvariantInfo) + "-" + freqRange;
        }

        /// <summary>
        ///     Handle visibility for Radios node
        /// </summary>
        [ReferSet("VirtualRadioModel")]
        [ReferSet("GeneralSettings")]
        [HostNode("Applicable", "RS_TXFREQRGN")]
        [HostNode("Visible", "RS_TXFREQRGN")]
        [HostNode("Applicable", "RS_MULTITXFREQRGN")]
        [HostNode("Visible", "RS_MULTITXFREQRGN")]
        [ProductCPVersion(Product = ProductFamily.LEX)]
        public static bool RS_TXFREQRGN_Visable(INode self)
        {
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);

            // The transmit range fields are hidden and not applicable only for a repeater that is
            // also a satellite receiver; every other model shows them.
            bool isRepeaterMode = true;
            if (DeviceRelatedUtil.IsRepeater(virtualRadioModel) && FieldValueRelatedUtil.IsSatelliteReceiver(virtualRadioModel, null))
            {
                isRepeaterMode = false;
            }

            return isRepeaterMode;
        }

        [HostNode("Visible", "RS_WIFIMACADDRESS")]
        [HostNode("Applicable", "RS_WIFIMACADDRESS")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO, Version = "11.00.00")]
        [ProductCPVersion(Product = ProductFamily.TrboSpectra)]
        public static bool WiFiMACAddress_applicable(INode self)
        {
            return DeviceRelatedUtil.GetWiFiCapable(self);
        }

        #endregion

        #region Constraint Definition Fields

        // The self node is 'RADIO_PRIMARY_MDC_ID'.
        [ProductCPVersion(Product = ProductFamily.LEXCC)]
        [ReferSet("MDCSystems")]
        [HostNode("Valid", "RADIO_PRIMARY_MDC_ID", ProgramModes.Radio)]
        public static bool RADIO_PRIMARY_MDC_ID_Valid(INode self)
        {
            string mdcPrimaryID = self.Cast<IStrField>().Value;
            IRecSet mdcSystemsRecset = self.GetRecSetOfTopLevel("MDCSystems");

            // Becomes true as soon as any MDC system record has its radio-wide ID toggle set, and
            // the loop stops at the first such record.
            bool toggle = false;
            foreach (IRecord sysRecord in mdcSystemsRecset)
            {
                toggle = sysRecord.GetChildNotNull<IBoolField>("MDCSYS_TOGGLE_RADIO_WIDE_ID").Value;
                if (toggle)
                {
                    break;
                }
            }

            // A null or empty primary ID fails only while some system uses the radio-wide ID; with
            // no system records, toggle stays false and any value passes.
            if (toggle && string.IsNullOrEmpty(mdcPrimaryID))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_MDCSYSTEMS_MDCIDEMPTY);
                return false;
            }
            return true;
        }

        #endregion
    }
}
