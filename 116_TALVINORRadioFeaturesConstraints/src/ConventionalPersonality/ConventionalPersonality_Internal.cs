/*
 * Declares the field rules for a conventional channel personality. Each public static method is
 * bound through HostNode attributes to one or more field identifiers and a rule kind.
 * WeakTypeTieredOut rules get a channel type key and return false when it is in a listed set.
 * Editable, PreCheck4SetValue and Valid_ItemValue rules read sibling fields of the given node to
 * allow or refuse input, and PassiveValueSetter rules reset or recompute the field's value. Where
 * a field has both an Editable and a PassiveValueSetter rule, both test the same sibling
 * condition, so a field that is made read-only is also cleared. The methods keep no state, and
 * ProductCPVersion ties some rules to one product family.
 */
using System;
using System.Linq;

using BL.Core.Interface;

using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Personality)]
    public static partial class ConventionalPersonality_Internal
    {
        #region Call2
        /// <summary>
        /// One visibility rule shared by thirteen call and encode related fields.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON1KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON2KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON3KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON4KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON5KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON6KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_DISCONTEL")]
        [HostNode("WeakTypeTieredOut", "CP_ENCODEHOLDTIME")]
        [HostNode("WeakTypeTieredOut", "CP_AUTORESETMODE")]
        [HostNode("WeakTypeTieredOut", "CP_TXADMITCRIANOTAPPLYINAUTORESET")]
        [HostNode("WeakTypeTieredOut", "CP_PLOVERRIDE")]
        [HostNode("WeakTypeTieredOut", "CP_SIGNALINGEMPHASIS")]
        [HostNode("WeakTypeTieredOut", "CP_CTOTRESETDURATION")]
        public static bool Call2_Visible(INode self, string channelType)
        {
            // Returns false only when channelType equals the SELECT5 key; any other key gives
            // true, so SELECT5 is the only channel type that drops these fields.
            return
                !
                new[] {
                CP_PERSTYPE_Lov.SELECT5,
                }.Any(x => x.Key == channelType);
        }
        #endregion
        #region Channel Name
        /// <summary>
        /// Runs before the alias is set; returning false makes the precheck fail and posts a
        /// warning on the node.
        /// </summary>
        [HostNode("PreCheck4SetValue", "CP_CNVPERSALIAS")]
        public static bool ChannelName_PreCheck(INode self, string value)
        {
            // IsNullOrWhiteSpace already covers null and empty. Whitespace-only text such as three
            // spaces is refused, a 16-character alias passes and a 17-character one fails.
            if (String.IsNullOrEmpty(value) || String.IsNullOrWhiteSpace(value) || value.Length > 16)
            {
                self.PostVolatileMessage(MessageLevel.Warn, CPSErrorCodes.ERROR_RF_TEXTOVERRANGE);
                return false;
            }
            return true;
        }
        #endregion

        #region EncoderHoldTime_ms

        /// <summary>
        /// Both fields become read-only when the channel is receive-only.
        /// </summary>
        [HostNode("Editable", "CP_ENCODEHOLDTIME")]
        [HostNode("Editable", "CP_TXADMITCRIANOTAPPLYINAUTORESET")]
        public static bool EncoderHoldTime_ms_Editable(INode self)
        {
            // Uses the generic GetSibling, which returns the sibling already typed as a bool
            // field.
            var RXONLYENField = self.GetSibling<IBoolField>("CP_RXONLYEN");
            return !(RXONLYENField.Value);
        }


        #endregion

        #region RepeaterAccessID

        /// <summary>
        /// The repeater access ID is editable only for one kind of transmit signalling reference.
        /// </summary>
        [HostNode("Editable", "CP_RPTACID")]
        public static bool RepeaterAccessID_editable(INode self)
        {
            bool result = false;
            var TxSignallingSystem = self.GetSibling("CP_TXSIGSYSIT") as IRefField;

            // Both conditions must hold: the reference must not be a prepended value, and its
            // current reference set type must be exactly "MDCSystems". Any other set type leaves
            // the field read-only.
            if ((false == TxSignallingSystem.IsValuePrepend) && ("MDCSystems" == TxSignallingSystem.CurReferSetType))
            {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// Returns false only for the ANLGCONV channel type.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RPTACID")]
        public static bool RepeaterAccessID_Visible(INode self, string channelType)
        {
            return
                !
                new[] {
                    CP_PERSTYPE_Lov.ANLGCONV
                }.Any(x => x.Key == channelType);
        }


        #endregion

        #region ARTS

        /// <summary>
        /// Returns false for ANLGCONV and SELECT5 channels, so the ARTS fields and analog voice
        /// scrambling share one visibility set.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_ARTSMODETYPE")]
        [HostNode("WeakTypeTieredOut", "CP_ARTSTXPRD")]
        [HostNode("WeakTypeTieredOut", "CP_ANALOGVOICESCRAMBLINGENABLE")]
        public static bool ARTS_Visible(INode self, string channelType)
        {

            return !(new[]{CP_PERSTYPE_Lov.ANLGCONV,
               CP_PERSTYPE_Lov.SELECT5
           }.Any(x => x.Key == channelType));
        }

        #endregion

        #region CVFileName
        /// <summary>
        /// Returns false for any of the seven listed channel types and true for all others.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CVFNLITEM")]
        public static bool VoiceAnnouncementFile_Visible(INode self, string channelType)
        {
            return !(new[]{
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING,
                CP_PERSTYPE_Lov.WAVE
            }.Any(x => x.Key == channelType));
        }
        #endregion
        #region CumulativeTOTResetDuration_sec

        /// <summary>
        /// Editable only when the channel is not receive-only and the timeout type is cumulative.
        /// </summary>
        [HostNode("Editable", "CP_CTOTRESETDURATION")]
        public static bool CumulativeTOTResetDuration_sec_editable(INode self)
        {
            bool result = false;
            var RXONLYENNode = self.GetSibling("CP_RXONLYEN") as IBoolField;
            var CTOTTYPENode = self.GetSibling("CP_CTOTTYPE") as IListField;
            // The receive-only test comes first and wins. With RXONLYEN true and CTOTTYPE
            // CUMULATIVE the result is still false.
            if (RXONLYENNode.Value)
            {
                result = false;
            }
            else if (CTOTTYPENode.Value == CP_CTOTTYPE_Lov.CUMULATIVE.Key)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region ARTSTXModeType
        /// <summary>
        /// Checks a proposed ARTS mode value against the receive-only flag.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_ARTSMODETYPE")]
        public static bool ARTS_validItemValue(INode self, string value)
        {
            bool result = true;
            var RXONLYENNode = self.GetSibling("CP_RXONLYEN") as IBoolField;
            // When receive-only is off, every value passes. When it is on, TX and TXRX are refused
            // with an error and any other mode value is accepted.
            if (RXONLYENNode.Value)
            {
                if (value == CP_ARTSMODETYPE_Lov.TX.Key || value == CP_ARTSMODETYPE_Lov.TXRX.Key)
                {
                    result = false;
                    self.SendInvalidError(CPSErrorCodes.ERROR_RF_CHP_ARTSMODE_RESTRICTED_BY_RXONLYEN);
                }
            }
            return result;
        }
        #endregion

        #region ARTSTXPeriod_sec

        /// <summary>
        /// ARTS mode is read-only when either squelch type is CSQ, the receive one or the transmit
        /// one.
        /// </summary>
        [HostNode("Editable", "CP_ARTSMODETYPE")]
        public static bool ARTS_editable(INode self)
        {
            bool result = true;
            var xsqchty = self.GetSibling("CP_XSQCHTY") as IListField;
            var txsqchty = self.GetSibling("CP_TXSQCHTY") as IListField;
            // The receive squelch is checked first, but both branches give false, so the order
            // does not change the result.
            if (xsqchty.Value == CP_XSQCHTY_Lov.CSQ.Key)
            {
                result = false;
            }
            else if (txsqchty.Value == CP_TXSQCHTY_Lov.CSQ.Key)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// First of two Editable rules bound to the ARTS transmit period.
        /// </summary>
        [HostNode("Editable", "CP_ARTSTXPRD")]
        public static bool ARTSInterval_sec_editable(INode self)
        {
            bool result = false;
            var artstxMode = self.GetSibling("CP_ARTSMODETYPE") as IListField;
            var rxonlyenNode = self.GetSibling("CP_RXONLYEN") as IBoolField;
            // The period is editable only when the ARTS mode transmits (TX or TXRX) and the
            // channel is not receive-only. Any other mode gives false.
            if (artstxMode.Value == CP_ARTSMODETYPE_Lov.TX.Key || artstxMode.Value == CP_ARTSMODETYPE_Lov.TXRX.Key)
            {
                if (!rxonlyenNode.Value)
                {
                    result = true;
                }
            }
            return result;

        }

        /// <summary>
        /// Second Editable rule on the same field. Unlike ARTS_editable, it returns false only when
        /// both squelch types are CSQ.
        /// </summary>
        [HostNode("Editable", "CP_ARTSTXPRD")]
        public static bool ARTSInterval_sec_editable1(INode self)
        {
            bool result = true;
            var xsqchty = self.GetSibling("CP_XSQCHTY") as IListField;
            var txsqchty = self.GetSibling("CP_TXSQCHTY") as IListField;
            // Example: receive squelch CSQ with transmit squelch DPL gives true here, while
            // ARTS_editable gives false for the mode field.
            if ((xsqchty.Value == CP_XSQCHTY_Lov.CSQ.Key) && (txsqchty.Value == CP_TXSQCHTY_Lov.CSQ.Key))
            {
                result = false;
            }
            return result;
        }

        #endregion
        #region TXDPLCode_Octal
        /// <summary>
        /// Variant for the DGP5050_MATP product family. It decides from the receive-only state, not
        /// from the transmit squelch type.
        /// </summary>
        [HostNode("Editable", "CP_TXTDPLCD")]
        [ProductCPVersion(Product = ProductFamily.DGP5050_MATP)]
        public static bool DPLCode_Octal_MatPar_Editable(INode self)
        {
            return DPLCode_Octa(self);
        }

        /// <summary>
        /// General rule for the transmit DPL code and invert fields, driven by the transmit squelch
        /// type.
        /// </summary>
        [HostNode("Editable", "CP_TXTDPLCD")]
        [HostNode("Editable", "CP_TXDPLINV")]
        public static bool DPLCode_Octal_Editable(INode self)
        {
            bool result = true;
            var txsqchty = self.GetSibling("CP_TXSQCHTY") as IListField;
            // CSQ and TPL make the fields read-only. DPL and any other value keep the initial
            // true, so the DPL branch does not change the outcome.
            if (txsqchty.Value == CP_TXSQCHTY_Lov.CSQ.Key || txsqchty.Value == CP_TXSQCHTY_Lov.TPL.Key)
            {
                result = false;
            }
            else if (txsqchty.Value == CP_TXSQCHTY_Lov.DPL.Key)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Shared by the product-specific DPL code and DPL invert rules. It passes the parent node
        /// to IsRxOnly, not the field itself.
        /// </summary>
        private static bool DPLCode_Octa(INode self)
        {
            bool result = true;
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Clears the DPL field under the same CSQ or TPL condition that makes
        /// DPLCode_Octal_Editable return false.
        /// </summary>
        private static void DPLCode_Octa_ValueReset(INode self)
        {
            // The node is cast to IField so that Reset can be called on either bound field, the
            // code or the invert flag.
            var field = self as IField;
            var txsqchty = self.GetSibling("CP_TXSQCHTY") as IListField;
            if (txsqchty.Value == CP_TXSQCHTY_Lov.CSQ.Key || txsqchty.Value == CP_TXSQCHTY_Lov.TPL.Key)
            {
                field.Reset();
            }
        }

        /// <summary>
        /// Passive setter for both transmit DPL fields; it only delegates to the reset helper.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_TXTDPLCD")]
        [HostNode("PassiveValueSetter", "CP_TXDPLINV")]
        public static void DPLCode_Octal_ValueSetter(INode self)
        {
            DPLCode_Octa_ValueReset(self);
        }

        #endregion

        #region DPLInvert2
        /// <summary>
        /// Variant for the MOBILE_RLN1978 family. It reuses the receive-only helper, so DPL invert
        /// is read-only on receive-only channels.
        /// </summary>
        [HostNode("Editable", "CP_TXDPLINV")]
        [ProductCPVersion(Product = ProductFamily.MOBILE_RLN1978)]
        public static bool DPLInvert_MatParPho_Editable(INode self)
        {
            return DPLCode_Octa(self);
        }



        #endregion
        #region DPLCode_Octal_Rx

        /// <summary>
        /// One visibility set for all tone and code squelch fields, transmit and receive, plus the
        /// squelch type and unmute rule fields.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TXTDPLCD")]
        [HostNode("WeakTypeTieredOut", "CP_RXDPLCD")]
        [HostNode("WeakTypeTieredOut", "CP_TXTTPLFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_RXTPLFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_RXDPLINV")]
        [HostNode("WeakTypeTieredOut", "CP_TXDPLINV")]
        [HostNode("WeakTypeTieredOut", "CP_XSQCHTY")]
        [HostNode("WeakTypeTieredOut", "CP_TXSQCHTY")]
        [HostNode("WeakTypeTieredOut", "CP_UNMUTETYPE")]

        public static bool DPLCode_Octal_Visible(INode self, string channelType)
        {
            // Returns false for ANLGCONV, SELECT5 and DMM channels.
            return !(new[] {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DMM

            }.Any(x => x.Key == channelType));
        }
        /// <summary>
        /// True only when the sibling CP_PERSTYPE holds the DGTLCONV6PT25 key; every other channel
        /// type gives false.
        /// </summary>
        private static bool IsDigitalChannel(INode self)
        {
            var channeltypeNode = self.GetSibling("CP_PERSTYPE") as IListField;
            if (channeltypeNode.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region RXDPLCode_Octal
        /// <summary>
        /// Both receive DPL fields use the receive squelch type to decide editability.
        /// </summary>
        [HostNode("Editable", "CP_RXDPLCD")]
        [HostNode("Editable", "CP_RXDPLINV")]
        public static bool DPLCode_Octal_Rx_Editable(INode self)
        {
            return DPLCode_Octal_Rx(self);
        }

        private static bool DPLCode_Octal_Rx(INode self)
        {
            var xsqchty = self.GetSibling("CP_XSQCHTY") as IListField;
            // CSQ or TPL receive squelch makes them read-only; DPL or any other value leaves them
            // editable.
            if (xsqchty.Value == CP_XSQCHTY_Lov.CSQ.Key || xsqchty.Value == CP_XSQCHTY_Lov.TPL.Key)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the receive DPL code or invert under the same CSQ or TPL condition used by
        /// DPLCode_Octal_Rx.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_RXDPLCD")]
        [HostNode("PassiveValueSetter", "CP_RXDPLINV")]
        public static void DPLCode_Octal_Rx_ValueSetter(INode self)
        {
            var field = self as IField;
            var xsqchty = self.GetSibling("CP_XSQCHTY") as IListField;
            if (xsqchty.Value == CP_XSQCHTY_Lov.CSQ.Key || xsqchty.Value == CP_XSQCHTY_Lov.TPL.Key)
            {
                field.Reset();
            }
        }
        #endregion
        #region TPLFrequency_Hz
        /// <summary>
        /// Variant for the DGP5050_MATP family: transmit tone frequency is editable unless the
        /// parent channel is receive-only.
        /// </summary>
        [HostNode("Editable", "CP_TXTTPLFREQ")]
        [ProductCPVersion(Product = ProductFamily.DGP5050_MATP)]
        public static bool TPLFrequency_Hz_MatPar_Editable(INode self)
        {
            bool result = true;
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// General rule: CSQ or DPL transmit squelch makes the tone frequency read-only; TPL and
        /// other values allow editing.
        /// </summary>
        [HostNode("Editable", "CP_TXTTPLFREQ")]
        public static bool TPLFrequency_Hz_Editable(INode self)
        {
            bool result = true;
            var TXSQCHTYNode = self.GetSibling("CP_TXSQCHTY") as IListField;
            if (TXSQCHTYNode.Value == CP_TXSQCHTY_Lov.CSQ.Key || TXSQCHTYNode.Value == CP_TXSQCHTY_Lov.DPL.Key)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Keeps the transmit tone frequency in step with the transmit squelch type and the
        /// selected tone code.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_TXTTPLFREQ")]
        public static void TPLFrequency_Hz_ValueSetter(INode self)
        {
            var field = self as IDecimalField;
            var TXSQCHTYNode = self.GetSibling("CP_TXSQCHTY") as IListField;
            var TXTPLCODENode = self.GetSibling("CP_TXTPLCODE") as IListField;
            string TXTPLCODE = TXTPLCODENode.Value;
            // For CSQ or DPL the frequency is reset and the method returns early, so the tone code
            // is never converted.
            if (TXSQCHTYNode.Value == CP_TXSQCHTY_Lov.CSQ.Key || TXSQCHTYNode.Value == CP_TXSQCHTY_Lov.DPL.Key)
            {
                field.Reset();
                return;
            }
            // A blank tone code leaves the frequency as it is. Otherwise the list entry is turned
            // into its CP integer and then into a frequency by FreqCodeConvert.
            if (TXTPLCODE != CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key)
            {
                int txtplcode = ConverterUtil.GetCPValueFromListField(TXTPLCODENode);
                field.Value = ConverterUtil.FreqCodeConvert(txtplcode);
            }
        }
        #endregion

        #region RXTPLFrequency_Hz
        /// <summary>
        /// Receive counterpart: CSQ or DPL receive squelch makes the frequency read-only; every
        /// other value allows editing.
        /// </summary>
        [HostNode("Editable", "CP_RXTPLFREQ")]
        public static bool TPLFrequency_Hz_Rx_Editable(INode self)
        {
            bool result = false;
            var XSQCHTYNode = self.GetSibling("CP_XSQCHTY") as IListField;
            if (XSQCHTYNode.Value == CP_XSQCHTY_Lov.CSQ.Key || XSQCHTYNode.Value == CP_XSQCHTY_Lov.DPL.Key)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Receive counterpart of the tone frequency setter, driven by CP_XSQCHTY and CP_RXTPLCODE.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_RXTPLFREQ")]
        public static void TPLFrequency_Hz_Rx_ValueSetter(INode self)
        {
            var field = self as IDecimalField;
            var XSQCHTYNode = self.GetSibling("CP_XSQCHTY") as IListField;
            var RXTPLCODENode = self.GetSibling("CP_RXTPLCODE") as IListField;
            string RXTPLCODE = RXTPLCODENode.Value.ToString();
            // Reset on CSQ or DPL and stop, the same condition used by
            // TPLFrequency_Hz_Rx_Editable.
            if (XSQCHTYNode.Value == CP_XSQCHTY_Lov.CSQ.Key || XSQCHTYNode.Value == CP_XSQCHTY_Lov.DPL.Key)
            {
                field.Reset();
                return;
            }
            // Only a non-blank receive code is converted and written. A blank code keeps the
            // current frequency.
            if (RXTPLCODE != CP_RXTPLCODE_Lov.ID_BLANK_VALUE.Key)
            {
                int rxtplcode = ConverterUtil.GetCPValueFromListField(RXTPLCODENode);
                field.Value = ConverterUtil.FreqCodeConvert(rxtplcode);
            }
        }
        #endregion

        #region  SquelchType_MatPar
        /// <summary>
        /// For the MOBILE_RLN1978 family the transmit squelch type is editable unless the parent
        /// channel is receive-only.
        /// </summary>
        [HostNode("Editable", "CP_TXSQCHTY")]
        [ProductCPVersion(Product = ProductFamily.MOBILE_RLN1978)]
        public static bool SquelchType_MatParPho_Editable(INode self)
        {
            bool result = true;
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region Emergency

        #region EmergencyAlarmAck_Editable
        /// <summary>
        /// Emergency alarm acknowledge can be edited only while emergency alarm indication is
        /// enabled.
        /// </summary>
        [HostNode("Editable", "CP_EMACKEN")]
        public static bool EmergencyAlarmAck_Editable(INode self)
        {
            var EMALRMINDENNode = self.GetSibling("CP_EMALRMINDEN") as IBoolField;
            if (EMALRMINDENNode.Value)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region EmergencyAlarmAck_ValueSetter
        /// <summary>
        /// Clears the acknowledge flag whenever alarm indication is off, so it cannot stay set
        /// while it is read-only.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_EMACKEN")]
        public static void EmergencyAlarmAck_ValueSetter(INode self)
        {
            var field = self as IBoolField;
            var EMALRMINDENNode = self.GetSibling("CP_EMALRMINDEN") as IBoolField;
            if (!EMALRMINDENNode.Value)
            {
                field.Reset();
            }
        }
        #endregion
        #region EmergencyAlarmAckVisible
        /// <summary>
        /// Returns false for four channel types: analog, 6.25 kHz digital and the two
        /// CAPPLUSSYSCONV types.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMACKEN")]
        public static bool EmergencyAlarmAck_Mat_Visible(INode self, string channelType)
        {
            return !(new[]{
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV
            }.Any(x => x.Key == channelType));
        }

        #endregion
        #region EmergencyAlarmIndication
        /// <summary>
        /// Same set as the acknowledge rule plus DMR3TRUNKING, shared by the alarm and call
        /// indication fields.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMALRMINDEN")]
        [HostNode("WeakTypeTieredOut", "CP_EMCALINDEN")]
        public static bool EmergencyAlarmIndication_Mat_Visible(INode self, string channelType)
        {
            return !(new[]{
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            }.Any(x => x.Key == channelType));
        }

        #endregion
        /// <summary>
        /// Returns false only for ANLGCONV and DGTLCONV6PT25 channels.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMACKALERTEN")]
        public static bool CP_EMACKALERTEN_Visible(INode self, string channelType)
        {
            return !(new[] {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.DGTLCONV6PT25
            }.Any(x => x.Key == channelType));
        }
        #endregion
        #region UnmuteRule
        /// <summary>
        /// The unmute rule is read-only when the receive squelch type is CSQ; the sibling read is
        /// CP_XSQCHTY.
        /// </summary>
        [HostNode("Editable", "CP_UNMUTETYPE")]
        public static bool UnmuteRule_Editable(INode self)
        {
            var TXSQCHTYNode = self.GetSibling("CP_XSQCHTY") as IListField;
            if (TXSQCHTYNode.Value == CP_XSQCHTY_Lov.CSQ.Key)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region UnmuteRule
        /// <summary>
        /// Resets the unmute rule under the same receive CSQ condition that makes it read-only.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_UNMUTETYPE")]
        public static void UnmuteRule_ValueSetter(INode self)
        {
            var TXSQCHTYNode = self.GetSibling("CP_XSQCHTY") as IListField;
            if (TXSQCHTYNode.Value == CP_XSQCHTY_Lov.CSQ.Key)
            {
                var field = self as IListField;
                field.Reset();
            }
        }


        #endregion
        #region  TXADMITCRITERIA 

        /// <summary>
        /// Returns false for the five listed channel types and true for all others.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TXINHXPLEN")]
        public static bool AdmitCriteria_Visible(INode self, string channelType)
        {
            return !(new[] {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV

            }.Any(x => x.Key == channelType));

        }
        /// <summary>
        /// The transmit inhibit field is editable unless the parent channel is receive-only.
        /// </summary>
        [HostNode("Editable", "CP_TXINHXPLEN")]
        public static bool AdmitCriteria_Editable(INode self)
        {
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                return false;
            }
            return true;
        }
        #endregion
    }

}
