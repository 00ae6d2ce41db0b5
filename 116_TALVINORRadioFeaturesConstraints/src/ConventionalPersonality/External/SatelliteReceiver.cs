using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    /// <summary> Constraint setting class for Satellite Receiver PCR constraints. </summary>
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.RCDML3)]
    public static class SatelliteReceiver
    {
        /// <summary> The Digital DPL is editable when the radio is configured. </summary>
        /// <param name="self"> CLASS_TX_SQUELCH_CTRL_TYPE_CRV. </param>
        /// <returns> True - this fieldd is editable, false - this field is read-only. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise, Version = "13.00")]
        [ProductCPVersion(Product = ProductFamily.RadioEntSoftware)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "CP_TXTDPLCD")]
        [HostNode("Editable", "CP_TXDPLINV")]
        public static bool DPLCode_Octal_Rep_Editable(INode self)
        {
            // Both DPL code fields lock when the Tx squelch type is not DPL or the radio is a
            // satellite receiver. Only non-DPL squelch locks them on a regular radio.
            return self.TxSquelchTypeIsDpl() && (self.IsSatelliteReceiver() == false);
        }

        /// <summary> The DPL Code is editable if the Tx squelch type is DPL and the radio is not satellite receiver. </summary>
        /// <param name="self"> CLASS_TX_SQUELCH_CTRL_TYPE_CRV. </param>
        /// <returns> True - this fieldd is editable, false - this field is read-only. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "CP_TOCEN")]
        public static bool DPLTurn_OffCode_Rep_Editable(INode self)
        {
            // The turn-off code uses the same DPL and not-satellite rule as the DPL code fields.
            return self.TxSquelchTypeIsDpl() && (self.IsSatelliteReceiver() == false);
        }

        /// <summary> The TPL Frequency is editable if the radio is not satellite receiver. </summary>
        /// <param name="self"> CLASS_TX_SQUELCH_CTRL_TYPE_CRV. </param>
        /// <returns> True - this fieldd is editable, false - this field is read-only. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "CP_TXTTPLFREQ")]
        public static bool TPLFrequency_Hz_Rep_Editable(INode self)
        {
            // A satellite receiver locks the TPL frequency no matter which squelch type is chosen.
            return self.IsSatelliteReceiver() == false;
        }

        /// <summary>
        /// Constraint to make TPL reverse burst editable.
        /// </summary>
        /// <param name="self">CLASS_TX_SQUELCH_CTRL_TYPE_CRV</param>
        /// <returns>TPL reverse burst editable switch.</returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "CP_REVBURST")]
        [HostNode("Editable", "CP_TXTPLCODE")]
        public static bool TPLReverseBurst_Rep_Editable(INode self)
        {
            return self.IsSatelliteReceiver() == false;
        }

        /// <summary> Constraint to tell whether to have Transmit Power Level field time
        /// in Satellite Receiver. </summary>
        /// <param name="self"> CLASS_TX_SQUELCH_CTRL_TYPE_CRV </param>
        /// <returns> True - Have Transmit Power Level field, False - Do NOT have. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "CP_TOT")]
        [HostNode("Editable", "CP_TXPWR")]
        [HostNode("Editable", "CP_TXFREQ")]
        [HostNode("Editable", "CP_TXSQCHTY")]
        public static bool Frequency_MHz_Rep_Editable(INode self)
        {
            // On a satellite receiver, TOT, power, Tx frequency and Tx squelch type are all
            // read-only. This ties them to the same single flag.
            return self.IsSatelliteReceiver() == false;
        }

        /// <summary> Constraint to tell whether to have Tx reference frequency is in Satellite Receiver. </summary>
        /// <param name="self"> CLASS_TX_SQUELCH_CTRL_TYPE_CRV </param>
        /// <returns> True - Have TX reference frequency, False - Do NOT have. </returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "CP_TXREFFREQ")]
        public static bool RefFrequency_MHz_CP_TXREFFREQ_Rep_Editable(INode self)
        {
            return self.IsSatelliteReceiver() == false;
        }

        /// <summary> Constraint to valis the TPL reverse burst value. </summary>
        /// <param name="self">CLASS_TX_SQUELCH_CTRL_TYPE_CRV</param>
        /// <param name="inputValue">The input TPL value for valid</param>
        /// <returns>True - valid</returns>
        [ProductCPVersion(Product = ProductFamily.RadioEnterprise | ProductFamily.RadioEntSoftware)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Valid_ItemValue", "CP_REVBURST")]
        public static bool TPLReverseBurst_valid(INode self, string inputValue)
        {
            var revBurstCheckBoxField = self.Cast<IListField>();

            if (self.IsSatelliteReceiver())
            {
                // A satellite receiver may only keep the field's original default. Any other value
                // is rejected, even a value the list itself allows. On other radios any value
                // passes.
                if (inputValue != revBurstCheckBoxField.DefaultOriginal)
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidSatelliteReceiverTPLReverseBurst);
                    return false;
                }
            }

            return true;
        }

        /// <summary> Messaging delay is invisible in a digital channel when neither IP site connect nor satellite receiver is enabled. </summary>
        /// <param name="self"> The messaging delay field. </param>
        /// <returns> True - field is visible, false - field is invisible. </returns>
        [ReferSet("VirtualRadioOptions")]
        [HostNode("Applicable", "CP_INTRPTMSGDLY")]
        [HostNode("Visible", "CP_INTRPTMSGDLY")]
        [HostNode("Applicable", "CP_INTRPTMSGDLY_RPTR")]
        [HostNode("Visible", "CP_INTRPTMSGDLY_RPTR")]
        public static bool MessagingDelay_ms_Visible(INode self)
        {
            var virtualOptions = self.CreateVirtualOptionsFields();
            bool ipSiteConnectEnabled = virtualOptions.IPSiteConnectEnabled;
            bool satelliteReceiverEnabled = virtualOptions.SatelliteReceiverEnabled;
            // Only digital channels with both options off hide the delay. Analog and other channel
            // types always show it, whatever the options are.
            if (self.Cast<IField>().IsInDigitalChannel() && !ipSiteConnectEnabled && !satelliteReceiverEnabled)
            {
                return false;
            }

            return true;
        }
    }
}
