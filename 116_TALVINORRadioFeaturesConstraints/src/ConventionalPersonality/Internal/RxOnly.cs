/*
 * Holds constraint rules for a conventional personality that lock or reject transmit-related
 * settings when the personality is receive-only. Each static method is tied by HostNode attributes
 * to one or more property keys and to a rule kind. Editable methods return whether the field may
 * be changed. Valid methods return false and send a CPSErrorCodes error for a disallowed value.
 * PassiveValueSetter methods write or reset the field themselves. Nearly every rule rests on
 * self.IsRxTx() or self.IsRxOnly(), and a few also read a sibling list field such as the PTT keyup
 * mode or the ARTS mode.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    /// <summary>
    /// Registers every rule below under the "ConventionalPersonality" setting at PLUGIN level; the
    /// ProductCPVersion and ReleaseVersion attributes on single methods name the product family or
    /// release each one is declared for.
    /// </summary>
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.PLUGIN)]
    public static class RxOnly
    {
        [ProductCPVersion(Product = ProductFamily.XTS4K)]
        [HostNode(Property.Editable, PropertyValues.CP_TXTDPLCD)]
        public static bool DPLCode_Octal_MatPar_Editable(INode self)
        {
            return self.IsRxTx();
        }

        [ProductCPVersion(Product = ProductFamily.XTS3K)]
        [HostNode(Property.Editable, PropertyValues.CP_TXDPLINV)]
        public static bool DPLInvert_MatParPho_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        [ProductCPVersion(Product = ProductFamily.XTS4K)]
        [HostNode(Property.Editable, PropertyValues.CP_TXTTPLFREQ)]
        public static bool TPLFrequency_Hz_MatPar_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        [ProductCPVersion(Product = ProductFamily.XTS3K)]
        [HostNode(Property.Editable, PropertyValues.CP_TXSQCHTY)]
        public static bool SquelchType_MatParPho_Editable(INode self)
        {
            return self.IsRxTx();
        }

        /// <summary>
        /// CP_TXINHXPLEN is also read by QuickKeyOverride_Editable, so locking it here on
        /// receive-only also fixes the input that rule depends on.
        /// </summary>
        [HostNode(Property.Editable, PropertyValues.CP_TXINHXPLEN)]
        public static bool AdmitCriteria_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        /// <summary>
        /// One method serves three unrelated property keys; the method name matches only one of
        /// them, so changing its body changes all three.
        /// </summary>
        [HostNode(Property.Editable, PropertyValues.CP_VOICECALLINT)]
        [HostNode(Property.Editable, PropertyValues.CP_MYCALLADCRTR)]
        [HostNode(Property.Editable, PropertyValues.CP_PRVTCLSTPOP)]
        public static bool AllowInterruption_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        /// <summary>
        /// The PTT keyup mode chosen here drives PTTKeyupEncode_Editable and
        /// RepeaterAccessandRadioIDTelegram_Editable further down.
        /// </summary>
        [HostNode(Property.Editable, PropertyValues.CP_PTTKEYUPMODE)]
        public static bool PTTKeyupMode_Editable(INode self)
        {
            return self.IsRxTx();
        }

        /// <summary>
        /// As above, one rule governs three keys: PTT dekey telegram, hot keypad and CSBK data.
        /// </summary>
        [HostNode(Property.Editable, PropertyValues.CP_PTTDEKEYTEL)]
        [HostNode(Property.Editable, PropertyValues.CP_HOTKEYPAD)]
        [HostNode(Property.Editable, PropertyValues.CP_CSBKDATAENABLE)]
        public static bool CSBKData_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        [ProductCPVersion(Product = ProductFamily.XTS3K)]
        [HostNode(Property.Editable, PropertyValues.CP_TOCEN)]
        public static bool DPLTurn_OffCode_ParMatPho_Editable(INode self)
        {
            return self.IsRxTx();
        }

        /// <summary>
        /// Covers both the transmit frequency and its reference frequency, so they lock and unlock
        /// together.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.XTS3K)]
        [HostNode(Property.Editable, PropertyValues.CP_TXFREQ)]
        [HostNode(Property.Editable, PropertyValues.CP_TXREFFREQ)]
        public static bool RefFrequency_MHz_CP_TXREFFREQ_MatPhoPar_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        [ProductCPVersion(Product = ProductFamily.XTS4K)]
        [HostNode(Property.Editable, PropertyValues.CP_TXTPLCODE)]
        public static bool TPLCode_CP_TXTPLCODE_Editable(INode self)
        {
            return self.IsRxTx();
        }

        [HostNode(Property.Editable, PropertyValues.CP_TALKAROUNDEN)]
        public static bool AllowTalkaround_Edit(INode self)
        {
            return self.IsRxTx();
        }
        
        /// <summary>
        /// Editable only stops the user from changing the field; this check also rejects a value
        /// that is already true on a receive-only personality. For example, RxOnly with true gives
        /// an error and false, while RxOnly with false passes.
        /// </summary>
        [HostNode(Property.Valid, PropertyValues.CP_TALKAROUNDEN)]
        public static bool AllowTalkaround_Valid(INode self)
        {
            // Cast to IBoolField assumes CP_TALKAROUNDEN is a boolean field; a differently typed
            // field would not match this cast.
            var field = self.Cast<IBoolField>();
            if (self.IsRxOnly() && field.Value)
            {
                self.SendInvalidError(CPSErrorCodes.TalkAroundNotSupportedByRxOnly);
                return false;
            }
            return true;
        }
        
        [HostNode(Property.Editable, PropertyValues.CP_VOXSTATE)]
        public static bool VOX_Editable(INode self)
        {
            return self.IsRxTx();
        }
            
        [ProductCPVersion(Product = ProductFamily.XTS3K)]
        [HostNode(Property.Editable, PropertyValues.CP_TOT)]
        [HostNode(Property.Editable, PropertyValues.CP_TXPWR)]
        public static bool TOT_sec_Editable(INode self)
        {
            return self.IsRxTx();
        }

        [HostNode(Property.Editable, PropertyValues.CP_TOTWRN)]
        public static bool CP_TOTWRN_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        [ProductCPVersion(Product = ProductFamily.XTS3K)]
        [HostNode(Property.Editable, PropertyValues.CP_REVBURST)]
        public static bool TPLReverseBurst_Editable(INode self)
        {
            return self.IsRxTx();
        }

        [HostNode(Property.Editable, PropertyValues.CP_TXSIGSYSIT)]
        [HostNode(Property.Editable, PropertyValues.CP_UKPPERS)]
        public static bool SignalingSystem_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        [HostNode(Property.Editable, PropertyValues.CP_EMSYSIT)]
        public static bool EmergencySystem_Editable(INode self)
        {
            return self.IsRxTx();
        }

        [ProductCPVersion(Product = ProductFamily.XTSLTR)]
        [HostNode(Property.Editable, PropertyValues.CP_LOCATIONDATADELIVERYMODE)]
        public static bool CP_LOCATIONDATADELIVERYMODE_Editable(INode self)
        {
            return self.IsRxTx();
        }
        
        [HostNode(Property.Editable, PropertyValues.CP_TXADMITCRIANOTAPPLYINAUTORESET)]
        [HostNode(Property.Editable, PropertyValues.CP_ENCODEHOLDTIME)]
        public static bool EncoderHoldTime_ms_Editable(INode self)
        {
            return self.IsRxTx();
        }

        /// <summary>
        /// Unlike the Editable rules, this sets the field's value directly. It writes false on
        /// receive-only and true on receive-transmit, so the copy button state follows the mode
        /// after every evaluation.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.XTS2500)]
        [ReleaseVersion(Version = "R2.6.0")]
        [HostNode(Property.PassiveValueSetter, "COPY_BUTTON_ENABLE")]
        public static void COPY_BUTTON_ENABLE_ParLgt_Editable_R260(INode self)
        {
            self.Cast<IBoolField>().Value = self.IsRxTx();
        }
        
        [HostNode(Property.PassiveValueSetter, PropertyValues.CP_TXSIGSYSIT)]
        [HostNode(Property.PassiveValueSetter, PropertyValues.CP_UKPPERS)]
        public static void SignalingSystem_ValueSetter(INode self)
        {
            // Reset runs only on receive-only; on receive-transmit the current signaling system
            // reference is kept as is.
            if (self.IsRxOnly())
            {
                self.Cast<IRefField>().Reset();
            }
        }
        
        [HostNode(Property.PassiveValueSetter, PropertyValues.CP_EMSYSIT)]
        public static void EmergencySystem_ValueSetter(INode self)
        {
            // Same pattern for the emergency system reference: it is cleared only when the
            // personality becomes receive-only.
            if (self.IsRxOnly())
            {
                self.Cast<IRefField>().Reset();
            }
        }

        [HostNode(Property.Editable, PropertyValues.CP_OPONTICH)]
        public static bool TXInterruptibleFrequencies_Editable(INode self)
        {
            // Both conditions must hold, so even a receive-transmit personality locks this field
            // when its transmit interrupt type is DMR standard.
            return self.IsRxTx() && self.TxInterruptTypeIsNotDMRStandard();
        }
        
        [ProductCPVersion(Product = ProductFamily.XTS3K)]
        [HostNode(Property.Valid_ItemValue, PropertyValues.CP_REVBURST)]
        public static bool TPLReverseBurst_Valid(INode self, string inputValue)
        {
            var field = self.Cast<IListField>();
            // On receive-only, any value other than the field's DefaultOriginal is rejected, so
            // only the default passes. On receive-transmit every value is accepted.
            if (self.IsRxOnly() && inputValue.NotEqualsOrdinal(field.DefaultOriginal))
            {
                self.SendInvalidError(CPSErrorCodes.TPLReverseBurstNotSupportedByRxOnly);
                return false;
            }
            return true;
        }

        [HostNode(Property.Valid_PrependValue, PropertyValues.CP_GPSRVRTPERSIT)]
        public static bool GPSRevert_RxOnly_Valid(INode self, string itemValue)
        {
            // All three conditions must hold. The rule applies only in a digital channel on
            // receive-only, and only the SELECTED key is refused, so other values and analog
            // channels pass.
            if (self.Cast<IField>().IsInDigitalChannel() && self.IsRxOnly() &&
                itemValue.EqualsOrdinal(CP_GPSRVRTPERSIT_Lov.SELECTED.Key))
            {
                self.SendInvalidError(CPSErrorCodes.GPSRevertNotSupportedByRxOnly);
                return false;
            }
            return true;
        }

        [HostNode(Property.Valid_ItemValue, PropertyValues.CP_ARTSMODETYPE)]
        public static bool ARTS_ValidItemValue(INode self, string value)
        {
            // Only the TX and TXRX mode keys are refused on receive-only, because both imply
            // transmitting; any other ARTS mode key stays valid.
            var valid = true;
            if(self.IsRxOnly() && (value.EqualsOrdinal(CP_ARTSMODETYPE_Lov.TX.Key) || value.EqualsOrdinal(CP_ARTSMODETYPE_Lov.TXRX.Key)))
            {
                valid = false;
                self.SendInvalidError(CPSErrorCodes.ARTSNotSupportedTXForRxON);
            }
            return valid;
        }

        [HostNode(Property.Editable, PropertyValues.CP_PTTKEYUPTELITEM)]
        public static bool PTTKeyupEncode_Editable(INode self)
        {
            // Receive-only always returns false. On receive-transmit the field is editable when
            // the PTT keyup mode field is null or holds neither STR_DISABLED nor SMARTPTT.
            if (self.IsRxTx())
            {
                return self.ListFieldIsNullOrNotEquals(PropertyValues.CP_PTTKEYUPMODE, new string[]
                {
                    CP_PTTKEYUPMODE_Lov.STR_DISABLED.Key, CP_PTTKEYUPMODE_Lov.SMARTPTT.Key
                });
            }
            return false;
        }

        [HostNode(Property.Editable, PropertyValues.CP_REPEATERACCESSANDRADIOIDTEL)]
        [HostNode(Property.Editable, PropertyValues.CP_RADIOIDTEL)]
        public static bool RepeaterAccessandRadioIDTelegram_Editable(INode self)
        {
            // This is the reverse of PTTKeyupEncode_Editable. On receive-transmit these telegram
            // fields are editable only when the PTT keyup mode is null or SMARTPTT, so at most one
            // of the two groups is editable at a time.
            if (self.IsRxTx())
            {
                return self.ListFieldIsNullOrEquals(PropertyValues.CP_PTTKEYUPMODE,
                    new string[] { CP_PTTKEYUPMODE_Lov.SMARTPTT.Key });
            }
            return false;
        }
        
        [HostNode(Property.Editable, PropertyValues.CP_ARTSTXPRD)]
        public static bool ARTSInterval_sec_editable(INode self)
        {
            // The interval is editable only while the ARTS mode is TX or TXRX. These are the same
            // keys ARTS_ValidItemValue forbids on receive-only, so a receive-only personality can
            // never reach an editable interval.
            if(self.IsRxTx())
            {
                return self.ListFieldEquals(PropertyValues.CP_ARTSMODETYPE,
                        new string[] { CP_ARTSMODETYPE_Lov.TX.Key, CP_ARTSMODETYPE_Lov.TXRX.Key });
            }
            return false;
        }

        [HostNode(Property.Editable, PropertyValues.CP_TXINHQUKKOVRDEN)]
        public static bool QuickKeyOverride_Editable(INode self)
        {
            // On receive-transmit the quick key override is editable unless the admit criteria
            // list holds the ALWAYS key; receive-only always returns false.
            if (self.IsRxTx())
            {
                return self.ListFieldIsNullOrNotEquals(PropertyValues.CP_TXINHXPLEN,
                    new string[] { CP_TXINHXPLEN_Lov.ALWAYS.Key });
            }
            return false;
        }
    }
}
