/*
 * Supplies the constraint callbacks for personality fields, each bound to field names through its
 * HostNode attribute: tier-out predicates keyed on channel type, Editable and Valid checks,
 * Default values and passive value setters. The channel type, the Rx-only state of the parent
 * channel and sibling field values are the inputs most checks share. Passive value setters call
 * the matching Editable check, or its helper, first and force a fixed value only when that check
 * says the field is locked. That keeps the stored value consistent with what the user may change.
 * All members are static and keep no state between calls.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Globalization;
using System.Linq;


namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    /// <summary>
    /// Define the constraint file for Conventional person internally used scenario
    /// </summary>
    public static partial class ConventionalPersonality_Internal
    {
        /// <summary>
        /// One predicate serves every field named in this attribute, so changing the rule changes
        /// all of them at once. The method also carries the PCR product family tag.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PCR)]
        [HostNode("WeakTypeTieredOut", new string[]
        {
            "CP_ADVRFAGC",
            "CP_TXINHQUKKOVRDEN",
            "CP_ANALOGFAUEN",
            "CP_TELEINTERSEL",
            "CP_HOTKEYPAD",
            "CP_HC",
            "CP_DISHPF",
            "CP_ANSYSITEM",
            "CP_DIGSYSITEMTYPE",
            "CP_DIGSYSITEMID",
            "CP_CPCOLITEM",
            "CP_ASTROTGLSTITEMTYPE",
            "CP_ASTROTGLSTITEMID",
            "CP_ASTROTGTXTLSTITEMTYPE",
            "CP_ASTROTGTXTLSTITEMID",
            "CP_SINGLETONESYSITEMTYPE",
            "CP_SINGLETONESYSITEMID",
            "CP_ANHOTITEMTYPE",
            "CP_ANHOTITEMID",
            "CP_DIGHOTLSTITEMTYPE",
            "CP_DIGHOTLSTITEMID",
            "CP_SECKMFPLITEMTYPE",
            "CP_SECKMFPLITEMID",
            "CP_XLDELAYFOLKID",
            "CP_ECHOMTM",
            "CP_TACRK",
            "CP_OTARTX",
            "CP_ASTROOTAR",
            "CP_KSTRPEN",
            "CP_SECCLSTRP",
            "CP_KID",
            "CP_MDPDATASECCLRSTRP",
            "CP_PRPCODEDTCT",
            "CP_XLTX",
            "CP_DESXLTXDEF",
            "CP_IGNRXCLRPKTDATA",
            "CP_PERSSEL",
            "CP_RXUNMINHDELAYSEL",
            "CP_OTACROTACSMSG",
            "CP_SCANONLYCLRSIG",
            "CP_SCANONLYSECSIG",
            "CP_SCANSEL",
            "CP_TPSUIEN",
            "CP_TPSSIGEN",
            "CP_FIREGRNDREG",
            "CP_FIREGRNDACCEN",
            "CP_FGTVT",
            "CP_RAB2RACTY",
            "CP_RAB1RACTY",
            "CP_RACTY",
            "CP_RAC",
            "CP_RAB1MDCRACID",
            "CP_RAB1SGLTRACID",
            "CP_RAB2MDCRACID",
            "CP_RAB2SGLTRACID",
            "CP_PDTMFOPT",
            "CP_ASTROCADECEN",
            "CP_ASTROCAENCEN",
            "CP_ASTROBSCDECEN",
            "CP_ASTROBSCENCEN",
            "CP_ASTROASCENCEN",
            "CP_ASTROUNLMTEN",
            "CP_ASTROTGSELTY",
            "CP_ASTROTGEN",
            "CP_DIGMODTY",
            "CP_ASTRORXUNMRL",
            "CP_ASTROINCALUAEN",
            "CP_EMERRVTTY",
            "CP_EMERRVTZONE",
            "CP_EMERRVTCHAN",
            "CP_VKNUMSEL",
            "CP_MDPDKNUMSEL",
            "CP_CADEC",
            "CP_CAENC",
            "CP_BSCDEC",
            "CP_BSCENC",
            "CP_AUTOSCENC",
            "CP_SELCUNMTY",
            "CP_EMERPTTID",
            "CP_PTTID",
            "CP_MDCRTTBTNACTY",
            "CP_RMDCDEM",
            "CP_MDCUNLCALEN",
            "CP_INCALUAEN",
            "CP_OTLITEMTYPE",
            "CP_OTLITEMID",
            "CP_AUTOACCDSEL",
            "CPCOLELL_ASTROTGID",
            "CPCOLELL_TATXDEV",
            "CPCOLELL_ASTRONETWORKID",
            "CPCOLELL_RXNETWORKID",
            "CPCOLELL_DIRNETWORKID",
            "CPCOLELL_USELPL",
            "CPCOLELL_DIRTXSQCHTY",
            "CP_RXTPLFREQINDEX",
            "CP_TXTPLFREQINDEX",
            "CPCOLELL_DIRTXTPLCDID",
            "CP_RXDPLCDINDEX",
            "CP_TXDPLCDINDEX",
            "CPCOLELL_DIRTXDPLCDID",
            "CPCOLELL_DIRTXDPLINV",
            "CPCOLELL_ITICHANFREQ"
        })]
        public static bool QuickKeyOverride_Visible(INode self, String channelType)
        {
            // AsArray turns the list-of-values entry into a sequence, and Any compares only its
            // Key. The result is false only when channelType equals the analog conventional key;
            // any other value, including null, yields true.
            return !CP_PERSTYPE_Lov.ANLGCONV.AsArray().Any(x => x.Key == channelType);
        }

        [HostNode("Valid_ItemValue", new string[] { "CP_SQUELCHMODE" })]
        public static bool SquelchMode_ValidItemValue(INode self, string value)
        {

            // The accepted squelch modes depend on the sibling carrier squelch type. With CSQ
            // carrier squelch only CSQ or TONE pass. With any other carrier squelch type only PL
            // or PLTONE pass. For example, carrier squelch CSQ with mode PL fails.
            bool result = false;
            // The code assumes the CP_XSQCHTY sibling exists and is a list field; otherwise the
            // dereference throws instead of returning false.
            string carrierSquelchType = (self.GetSibling("CP_XSQCHTY") as IListField).Value;
            if (carrierSquelchType == CP_XSQCHTY_Lov.CSQ.Key)
            {
                if (value == CP_SQUELCHMODE_Lov.CSQ.Key || value == CP_SQUELCHMODE_Lov.TONE.Key)
                {
                    result = true;
                }
            }
            else
            {
                if (value == CP_SQUELCHMODE_Lov.PL.Key || value == CP_SQUELCHMODE_Lov.PLTONE.Key)
                {
                    result = true;
                }
            }

            // The error is sent before returning, so every failing call both reports the problem
            // on the node and returns false.
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.DV_TXINHDrivenByPTTMode);
            }
            return result;
        }

        /// <summary>
        /// Define the Editable function for PTTKeyupEncode element
        /// </summary>
        [HostNode("Editable", new string[] { "CP_PTTKEYUPTELITEM" })]
        public static bool PTTKeyupEncode_Editable(INode self)
        {
            /*
             * PTTKeyupEncode shall be editable when PTTKeyUpMode is other than Disabled and Smart PTT, 
             * and PhysicalInterfaceConstraint_EditablePTTKeyupEncode is false.
             */
            bool result = false;
            bool physicalInterfaceConstraint_EditablePTTKeyupEncode = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            IListField cpPTTKeyUpMode = self.GetSibling(CP_WVarDefVar.CP_PTTKEYUPMODE) as IListField;
            // Combined with RepeaterAccessandRadioIDTelegram_Editable, on a channel that is not
            // Rx-only this gives three cases. Smart PTT makes only the repeater telegram editable.
            // Disabled makes neither editable. Any other key-up mode makes only this field
            // editable.
            if (!physicalInterfaceConstraint_EditablePTTKeyupEncode && 
                cpPTTKeyUpMode.Value != CP_PTTKEYUPMODE_Lov.STR_DISABLED.Key && 
                cpPTTKeyUpMode.Value != CP_PTTKEYUPMODE_Lov.SMARTPTT.Key)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Define the Default function for PTTKeyupEncode element
        /// </summary>
        [HostNode("Default", new string[] { "CP_PTTKEYUPTELITEM", "CP_REPEATERACCESSANDRADIOIDTEL", "CP_RADIOIDTEL" })]
        public static string PTTKeyupEncode_Default(INode self)
        {
            // DefaultOriginal is the fallback for every channel type except the one tested below.
            string result = (self as IRefField).DefaultOriginal;
            /*
             * If channel type is Select 5 RIS01.31 Constraints_10_5,
             * the index value of PTT Key up Telegram=0 must exist in DefList and its the default value
             */
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.SELECT5.Key)
            {
                // On Select 5 channels the default becomes the number of prepended keys, formatted
                // with invariant culture so the digits do not depend on the user's locale. For
                // example, two prepended keys give the default "2".
                result = (self as IRefField).PrependKeys.Count.ToString(NumberFormatInfo.InvariantInfo);
            }

            return result;
        }

        [HostNode("Default", new string[] { "CP_LCPSTLSTIT" })]
        public static string SiteList_Default(INode self)
        {
            string result = (self as IRefField).DefaultOriginal;

            // This follows the same pattern as PTTKeyupEncode_Default, but only linked CapPlus
            // channels replace DefaultOriginal with the prepended-key count.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
            {
                result = (self as IRefField).PrependKeys.Count.ToString(NumberFormatInfo.InvariantInfo);
            }

            return result;
        }

        [HostNode("Default", new string[] { "CP_TRUNKCHANLISTIT" })]
        public static string VoiceList_Default(INode self)
        {
            string result = (self as IRefField).DefaultOriginal;

            // Only CapPlus channels get the prepended-key count here; linked CapPlus channels keep
            // DefaultOriginal for this field.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key)
            {
                result = (self as IRefField).PrependKeys.Count.ToString(NumberFormatInfo.InvariantInfo);
            }

            return result;
        }

        /// <summary>
        /// Define the Editable function for RepeaterAccessandRadioIDTelegram element
        /// </summary>
        [HostNode("Editable", new string[] { "CP_REPEATERACCESSANDRADIOIDTEL", "CP_RADIOIDTEL" })]
        public static bool RepeaterAccessandRadioIDTelegram_Editable(INode self)
        {
            /*
             * RepeaterAccessandRadioIDTelegram shall be editable when PTTKeyUpMode is either Smart PTT,
             * and PhysicalInterfaceConstraint_EditablePTTKeyupEncode is false.
             */
            bool result = false;
            bool physicalInterfaceConstraint_EditablePTTKeyupEncode = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            IListField cpPTTKeyUpMode = self.GetSibling(CP_WVarDefVar.CP_PTTKEYUPMODE) as IListField;
            // Editable only when the channel is not Rx-only and the key-up mode is exactly Smart
            // PTT. This is the complement of the PTTKeyupEncode check for Smart PTT.
            if (!physicalInterfaceConstraint_EditablePTTKeyupEncode && cpPTTKeyUpMode.Value == CP_PTTKEYUPMODE_Lov.SMARTPTT.Key)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Define the Editable function for CSBKData element
        /// </summary>
        [HostNode("Editable", new string[] { "CP_CSBKDATAENABLE", "CP_HOTKEYPAD", "CP_PTTDEKEYTEL" })]
        public static bool CSBKData_Editable(INode self)
        {
            bool result = false;

            // The three listed fields depend only on the Rx-only state: each is editable exactly
            // when the parent channel is not Rx-only.
            if (!FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                result = true;
            }

            return result;
        }

        [HostNode("WeakTypeTieredOut", new string[]
        {
            "CP_625EDMPRFLD", "CP_625EDMEN"
        })]
        public static bool TimingLeaderPreference_Visible(INode self, string channelType)
        {
            // Returns false only for the 6.25 kHz digital conventional type and true for every
            // other channel type.
            return !CP_PERSTYPE_Lov.DGTLCONV6PT25.AsArray().Any(x => x.Key == channelType);
        }

        [HostNode("Editable", new string[] { "CP_625EDMPRFLD" })]
        public static bool TimingLeaderPreference_Editable(INode self)
        {
            bool result = false;
            // The result mirrors the CP_625EDMEN flag. The sibling must exist as a boolean field,
            // or the cast result is null and the access throws.
            if ((self.GetSibling(CP_WVarDefVar.CP_625EDMEN) as IBoolField).Value)
            {
                result = true;
            }

            return result;
        }

        [HostNode("WeakTypeTieredOut", new string[]
        {
            "CP_MANDOWNPROFILEITEM"
        })]
        public static bool MandownProfile_Visible(INode self, string channelType)
        {
            // Union merges the six personality entries into one set, and the method returns false
            // when channelType matches any of their keys.
            return !(CP_PERSTYPE_Lov.ANLGCONV.AsArray()
                            .Union(CP_PERSTYPE_Lov.DGTLCONV6PT25.AsArray())
                            .Union(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.AsArray())
                            .Union(CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.AsArray())
                            .Union(CP_PERSTYPE_Lov.SELECT5.AsArray())
                            .Union(CP_PERSTYPE_Lov.DMR3TRUNKING.AsArray()))
                            .Any(x => x.Key == channelType);
        }

        [HostNode("WeakTypeTieredOut", new string[]
        {
            "CP_LOIS"
        })]
        public static bool LOIS_Visible(INode self, string channelType)
        {
            // This uses the same set as MandownProfile_Visible without DMR3 trunking. For a DMR3
            // trunking channel this returns true while MandownProfile_Visible returns false.
            return !(CP_PERSTYPE_Lov.ANLGCONV.AsArray()
                            .Union(CP_PERSTYPE_Lov.DGTLCONV6PT25.AsArray())
                            .Union(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.AsArray())
                            .Union(CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.AsArray())
                            .Union(CP_PERSTYPE_Lov.SELECT5.AsArray()))
                            .Any(x => x.Key == channelType);
        }

        [HostNode("PassiveValueSetter", new string[] { "CP_MANDOWNPROFILEITEM" })]
        public static void MandownProfile_ValueSetter(INode self)
        {
            // The setter reuses the Editable rule, so a locked profile is always forced to NONE.
            // When the profile is editable, the user's choice is left untouched.
            if (!MandownProfile_Editable(self))
            {
                (self as IRefField).Value = CP_MANDOWNPROFILEITEM_Lov.NONE.Key;
            }
        }

        [HostNode("Editable", new string[] { "CP_MANDOWNPROFILEITEM" })]
        public static bool MandownProfile_Editable(INode self)
        {
            /**
             Editable: if channel is Analog conventional
                       {
                        if(Quick Call II Systems is not set to the “Radio Default”)
                            and (Quick Call II Systems number<>Invalid(not exist))
                        then Mandown Profile can't be edited. 
                       }
                       else if channel is CAPPlus analog/linked CapPlus analog conventional
                       {
                        if(Emergency Systems index is Radio Default)
                            Mandown Profile can't be edited.
                       }
                       else if channel is Select5 analog conventional
                       {
                        if(Radio is Rx Only)
                            Mandown Profile can't be edited.
                       }
             */
            IRefField cpTxsigsyst = self.GetSibling("CP_TXSIGSYSIT") as IRefField; //Quick Call II Systems
            // Both siblings are fetched up front, but each is read only in its own channel branch.
            // A missing sibling therefore fails only for the channel type that uses it.
            IRefField cpEmSystIt = self.GetSibling("CP_EMSYSIT") as IRefField;     //Emergency System

            // Only the Select 5 branch below uses the Rx-only state.
            bool physicalInterfaceConstraint_EditableRxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);

            // Channel types not named in the branches below skip every check and reach the final
            // return true.
            string channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (channelType == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                // On analog channels the profile is locked when the Quick Call II system reference
                // is not a prepended value (for example "Radio Default") and points into the
                // QuikCallIISystems set. The set-name string must match exactly.
                if (!cpTxsigsyst.IsValuePrepend && FieldValueRelatedUtil.GetRefSetNameOfRefField(cpTxsigsyst) == "QuikCallIISystems")
                {
                    return false;
                }
            }
            else if (channelType == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key || channelType == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
            {
                // On CapPlus or linked CapPlus channels, an Emergency System reference holding a
                // prepended value locks the profile. MandownProfile_ValueSetter then resets it to
                // NONE.
                if (cpEmSystIt.IsValuePrepend)
                {
                    return false;
                }
            }
            else if (channelType == CP_PERSTYPE_Lov.SELECT5.Key)
            {
                // Rx-only locks the profile only on Select 5 channels; on the other channel types
                // tested above, Rx-only has no effect here.
                if (physicalInterfaceConstraint_EditableRxOnly)
                {
                    return false;
                }
            }

            return true;
        }


        [HostNode("WeakTypeTieredOut", new string[]
        {
            "CP_AESSTATUS"
        })]
        public static bool AESStatus_Visible(INode self, string channelType)
        {
            // Returns false for 6.25 kHz digital, CapPlus and linked CapPlus channels, and true
            // for all other types.
            return !(CP_PERSTYPE_Lov.DGTLCONV6PT25.AsArray()
                            .Union(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.AsArray())
                            .Union(CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.AsArray()))
                            .Any(x => x.Key == channelType);
        }

        [HostNode("WeakTypeTieredOut", new string[]
        {
            "CP_AESPRVCYIT"
        })]
        public static bool AESAlias_Visible(INode self, string channelType)
        {
            // This is the AESStatus set plus DMR3 trunking, so on DMR3 trunking the alias returns
            // false while the status returns true.
            return !(CP_PERSTYPE_Lov.DGTLCONV6PT25.AsArray()
                            .Union(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.AsArray())
                            .Union(CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.AsArray())
                            .Union(CP_PERSTYPE_Lov.DMR3TRUNKING.AsArray()))
                            .Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Define the Editable function for QuickKeyOverride element
        /// </summary>
        [HostNode("Editable", new string[] { "CP_TXINHQUKKOVRDEN" })]
        public static bool QuickKeyOverride_Editable(INode self)
        {
            bool result = true;
            // The TX inhibit sibling must be a list field; a missing sibling makes the value
            // access below throw.
            IListField cpTxInhXPlen = self.GetSibling("CP_TXINHXPLEN") as IListField;
            bool physicalInterfaceConstraint_EditableRxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);

            // Both operands are already evaluated booleans, so the single | gives the same result
            // as ||. The field is locked when TX inhibit is set to ALWAYS, when the channel is
            // Rx-only, or both.
            if (cpTxInhXPlen.Value == CP_TXINHXPLEN_Lov.ALWAYS.Key | physicalInterfaceConstraint_EditableRxOnly)
            {
                result = false;
            }

            return result;
        }


        /// <summary>
        /// A second Editable rule is registered for CP_TOCEN below; this one carries the MPM035
        /// product tag and depends only on the Rx-only state.
        /// </summary>
        [HostNode("Editable", new string[] { "CP_TOCEN" })]
        [ProductCPVersion(Product = ProductFamily.MPM035)]
        public static bool DPLTurn_OffCode_ParMatPho_Editable(INode self)
        {
            bool physicalInterfaceConstraint_EditableRxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            if (physicalInterfaceConstraint_EditableRxOnly)
                return false;

            return true;
        }

        /// <summary>
        /// DPLTurn_OffCode_Editable
        /// </summary>
        /// <param name="self">self</param>
        /// <returns>false: CP_RXONLYEN's value is false and CP_ANALOGHOOKEN is true</returns>
        [HostNode("Editable", new string[] { "CP_TOCEN" })]
        public static bool DPLTurn_OffCode_Editable(INode self)
        {
            // The result is exactly DPLTurn_OffCode_Utility's result. DPLTurn_OffCode_ValueSetter
            // uses the same helper, so the lock and the forced value always agree.
            if (!DPLTurn_OffCode_Utility(self))
                return false;
            return true;
        }

        /// <summary>
        /// DPLTurn_OffCode_ValueSetter -> while Editable constraint's result is false, set CP_TOCEN as true
        /// </summary>
        /// <param name="self">self</param>
        [HostNode("PassiveValueSetter", new string[] { "CP_TOCEN" })]
        public static void DPLTurn_OffCode_ValueSetter(INode self)
        {
            IBoolField field = self as IBoolField;
            // When the helper reports the field as locked, the flag is forced to true. Otherwise
            // the current value is kept.
            if (!DPLTurn_OffCode_Utility(self))
                field.Value = true;
        }

        /// <summary>
        /// DPLTurn_OffCode_Valid
        /// </summary>
        /// <param name="self">self</param>
        /// <returns>true: while Editable constraint's result is false, CP_TOCEN is true;  
        /// false: while Editable constraint's result is false, CP_TOCEN is false</returns>
        [HostNode("Valid", new string[] { "CP_TOCEN" })]
        [ProductCPVersion(Product = ProductFamily.MPM035)]
        public static bool DPLTurn_OffCode_valid(INode self)
        {
            // The cast assumes the node is a boolean field, and the CP_RXONLYEN sibling must exist
            // as one too.
            IBoolField self_ = self as IBoolField;
            IBoolField Rx_Only = self_.GetSibling("CP_RXONLYEN") as IBoolField;
            // Only one of the four combinations fails: Rx-only enabled with this flag false. For
            // example, Rx-only true with the flag true passes, and Rx-only false passes whatever
            // the flag holds.
            if (Rx_Only.Value == true && self_.Value == false)
            {
                self.SendInvalidError(CPSErrorCodes.DV_DPLTurn_OffCode_InvalidValue);
                return false;
            }
            return true;
        }

        /// <summary>
        /// TPLCode_CP_TXTPLCODE_ValueSetter
        /// </summary>
        /// <param name="self">CP_TXTPLCODE</param>
        [HostNode("PassiveValueSetter", new string[] { "CP_TXTPLCODE" })]
        public static void TPLCode_CP_TXTPLCODE_ValueSetter(INode self)
        {
            IListField self_ = self as IListField;

            // When the edit check fails, the field is reset and the frequency lookup below is
            // skipped entirely.
            if (!TPLCode_CP_TXTPLCODE_Edit(self))
            {
                self_.Reset();
                return;
            }

            IDecimalField txtTpLFrequency = self.GetSibling("CP_TXTTPLFREQ") as IDecimalField;

            // The sibling TPL frequency is converted to a code value by
            // ConverterUtil.CodeFreqConvert. The field's choice map is then searched for the
            // matching display string, so the code follows the frequency.
            string origValue = self_.ValueChoiceMap.FindStringValueByCPValue(ConverterUtil.CodeFreqConvert(txtTpLFrequency.Value));


            // The lookup returns the ChoiceNotFound sentinel key when no choice matches the
            // converted code. In that case the field is set to the blank ID rather than left with
            // a stale code.
            if (BLElementsConst.ChoiceNotFound.Key == origValue)
            {
                self_.Value = CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key;
                return;
            }

            // Reached only when the lookup found a real choice, so the stored code always
            // corresponds to the current frequency.
            self_.Value = origValue;
        }
    }
}
