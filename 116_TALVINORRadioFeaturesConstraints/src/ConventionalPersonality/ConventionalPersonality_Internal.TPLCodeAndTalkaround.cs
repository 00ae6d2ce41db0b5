/*
 * Static rule methods that the HostNode attributes bind to conventional-personality fields, one
 * rule kind per attribute (Editable, Valid, Valid_ItemValue, PassiveValueSetter, Min, Max,
 * WeakTypeTieredOut, Visible, Applicable, RefeSetTypeList); a ProductCPVersionAttribute limits
 * some rules to certain product families. Each rule reads the node's siblings or its parent to
 * decide whether a field can be edited, which values pass, what the timeout bounds are, and on
 * which channel types a field is hidden. Validators reuse the matching Editable rule so that both
 * agree, and they report a rejection through SendInvalidError before returning false. Value
 * setters reset a field whenever its Editable rule says no. The class keeps no state of its own:
 * all data comes from the node tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using __Constants = TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;


namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_Internal
    {
        #region TPLCode

        /// <summary>
        /// Rejects the blank TX TPL code only when three things hold: TPLCode_CP_TXTPLCODE_Edit
        /// allows editing, the sibling TX TPL frequency maps to a code in this field's choice map,
        /// and the chosen item is blank. Any other value, or any value while the field is not
        /// editable, passes.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_TXTPLCODE")]
        public static bool TPLCode_CP_TXTPLCODE_validitem(INode self, string itemValue)
        {
            var macroNode = self as IListField;
            if (TPLCode_CP_TXTPLCODE_Edit(self))
            {
                IDecimalField freqNode = self.GetSibling("CP_TXTTPLFREQ") as IDecimalField;
                // The decimal frequency becomes the integer CP value that serves as the lookup key
                // into the choice map. A key with no entry comes back as ChoiceNotFound.Key.
                int freq = ConverterUtil.CodeFreqConvert(freqNode.Value);
                string tplcode = macroNode.ValueChoiceMap.FindStringValueByCPValue(freq);
                if (BLElementsConst.ChoiceNotFound.Key != tplcode && itemValue == __Constants.CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidTxTPLCodeValueSet);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This is the RX counterpart of the validator above. It reads CP_RXTPLFREQ and takes
        /// editability from TPLCode_Editable, so a change to TPLCode_Utility also changes what this
        /// rule accepts.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_RXTPLCODE")]
        public static bool TPLCode_validitem(INode self, string itemValue)
        {
            var macroNode = self as IListField;
            if (TPLCode_Editable(self))
            {
                IDecimalField freqNode = self.GetSibling("CP_RXTPLFREQ") as IDecimalField;
                int freq = ConverterUtil.CodeFreqConvert(freqNode.Value);
                string tplcode = macroNode.ValueChoiceMap.FindStringValueByCPValue(freq);
                if (BLElementsConst.ChoiceNotFound.Key != tplcode && itemValue == __Constants.CP_TXTPLCODE_Lov.ID_BLANK_VALUE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidRxTPLCodeValueSet);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Derives the RX TPL code from the RX TPL frequency. When the field can't be edited it
        /// goes back to its reset value. Otherwise the frequency's CP value is looked up in the
        /// choice map, and an unmatched frequency gives the blank value. That blank passes the RX
        /// validator, which rejects blank only when a code is found.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_RXTPLCODE")]
        public static void TPLCode_ValueSetter(INode self)
        {
            var macroNode = self as IListField;
            if (!TPLCode_Editable(self))
            {
                // The return is needed: the lookup below must not overwrite the reset value.
                macroNode.Reset();
                return;
            }
            IDecimalField freqNode = self.GetSibling("CP_RXTPLFREQ") as IDecimalField;
            int freq = ConverterUtil.CodeFreqConvert(freqNode.Value);
            string tplcode = macroNode.ValueChoiceMap.FindStringValueByCPValue(freq);
            if (BLElementsConst.ChoiceNotFound.Key == tplcode)
            {
                macroNode.Value = __Constants.CP_RXTPLCODE_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                macroNode.Value = tplcode;
            }
        }
        #endregion
        #region TPLRXCode
        /// <summary>
        /// Delegates fully to TPLCode_Utility. The RX validator and the value setter above also
        /// call this method, so all three RX TPL rules change together.
        /// </summary>
        [HostNode("Editable", "CP_RXTPLCODE")]
        public static bool TPLCode_Editable(INode self)
        {
            return TPLCode_Utility(self);
        }
        #endregion
        #region RefFrequencyMHz

        /// <summary>
        /// MPT1327/Espresso only. On a DGTLCONV6PT25 channel with CP_625EDMEN set, the TX reference
        /// frequency must equal the RX reference frequency by string comparison. Other channel
        /// types accept any value.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Espresso)]
        [HostNode("Valid_ItemValue", "CP_TXREFFREQ")]
        public static bool RefFrequency_MHz_CP_TXREFFREQ_Par_Valid(INode self, string value)
        {
            string channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (channelType == __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                IBoolField edMeEnableNode = self.GetSibling("CP_625EDMEN") as IBoolField;
                IListField rxRefFrequencyNode = self.GetSibling("CP_RXREFFREQ") as IListField;
                if (edMeEnableNode.Value && value != rxRefFrequencyNode.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidTxRefFrequencyValueSet);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same condition (DGTLCONV6PT25 with CP_625EDMEN set) locks the TX reference
        /// frequency. This matches the validator above, which then allows only the RX value.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Espresso)]
        [HostNode("Editable", "CP_TXREFFREQ")]
        public static bool RefFrequency_MHz_CP_TXREFFREQ_Par_Editable(INode self)
        {
            string channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (channelType == __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                IBoolField edMeEnableNode = self.GetSibling("CP_625EDMEN") as IBoolField;
                if (edMeEnableNode.Value)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For the four listed families, the TX reference frequency and the TX frequency can be
        /// edited only when the parent personality is not RX-only.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Phoenix | ProductFamily.Espresso | ProductFamily.Matilda)]
        [HostNode("Editable", "CP_TXREFFREQ")]
        [HostNode("Editable", "CP_TXFREQ")]
        public static bool RefFrequency_MHz_CP_TXREFFREQ_MatPhoPar_Editable(INode self)
        {
            return (!FieldValueRelatedUtil.IsRxOnly(self.Parent));
        }
        #endregion
        #region TXTPLCODE
        /// <summary>
        /// The TX TPL code is locked on RX-only personalities in the listed families.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Espresso | ProductFamily.Matilda)]
        [HostNode("Editable", "CP_TXTPLCODE")]
        public static bool TPLCode_CP_TXTPLCODE_Editable(INode self)
        {
            bool rxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            if (rxOnly)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The TX TPL code is locked when the TX squelch type is CSQ or DPL. The TX validator
        /// relies on this result, so blank codes are not checked for those squelch types.
        /// </summary>
        [HostNode("Editable", "CP_TXTPLCODE")]
        public static bool TPLCode_CP_TXTPLCODE_Edit(INode self)
        {
            var sqChNode = self.GetSibling("CP_TXSQCHTY") as IListField;
            if (sqChNode.Value == __Constants.CP_XSQCHTY_Lov.CSQ.Key || sqChNode.Value == __Constants.CP_XSQCHTY_Lov.DPL.Key)
            {
                return false;
            }
            return true;
        }
        #endregion TXTPLCODE
        #region AllowTalkaround

        /// <summary>
        /// Phoenix only. A true talkaround flag is rejected when AllowTalkaround_Pho_edit reports
        /// the field locked, meaning the TX and RX fields match. A false value always passes.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.Phoenix)]
        [HostNode("Valid", "CP_TALKAROUNDEN")]
        public static bool AllowTalkaround_Pho_Valid(INode self)
        {
            var baseField = self as IBoolField;
            if (!AllowTalkaround_Pho_edit(self))
            {
                if (baseField.Value == true)
                {
                    self.SendInvalidError(CPSErrorCodes.AllowTalkaroundTxRxMatchedSettingError);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Talkaround can't be edited once IsTxRxFieldsMatched_Pho reports that the TX and RX
        /// settings match.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.Phoenix)]
        [HostNode("Editable", "CP_TALKAROUNDEN")]
        public static bool AllowTalkaround_Pho_edit(INode self)
        {
            if (FieldValueRelatedUtil.IsTxRxFieldsMatched_Pho(self))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The matched-TX/RX lock is checked only when ChannelField_Applicable holds for ANLGCONV,
        /// SELECT5 or DGTLCONV6PT25. Otherwise talkaround stays editable whatever the frequencies
        /// are.
        /// </summary>
        [HostNode("Editable", "CP_TALKAROUNDEN")]
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Espresso | ProductFamily.Matilda)]
        public static bool AllowTalkaround_MatPar_edit(INode self)
        {
            if (FieldValueRelatedUtil.ChannelField_Applicable(self, __Constants.CP_PERSTYPE_Lov.ANLGCONV, __Constants.CP_PERSTYPE_Lov.SELECT5, __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25))
            {
                if (FieldValueRelatedUtil.IsTxRxFieldsMatched_ParMat(self))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Talkaround is locked on RX-only personalities. AllowTalkaround_Valid uses this result to
        /// reject a true value there.
        /// </summary>
        [HostNode("Editable", "CP_TALKAROUNDEN")]
        public static bool AllowTalkaround_edit(INode self)
        {
            bool rxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            if (rxOnly)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A false value always passes. A true value fails only when AllowTalkaround_edit reports
        /// the personality RX-only, and it raises the RX-only error code.
        /// </summary>
        [HostNode("Valid", "CP_TALKAROUNDEN")]
        public static bool AllowTalkaround_Valid(INode self)
        {
            var baseField = self as IBoolField;
            if (!AllowTalkaround_edit(self))
            {
                if (baseField.Value == true)
                {
                    self.SendInvalidError(CPSErrorCodes.AllowTalkaroundRxonlySettingError);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Pairs with AllowTalkaround_MatPar_edit. A true flag on a locked field raises the
        /// matched-TX/RX error for these families, not the RX-only error.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Espresso | ProductFamily.Matilda)]
        [HostNode("Valid", "CP_TALKAROUNDEN")]
        public static bool AllowTalkaround_MatPar_Valid(INode self)
        {
            var baseField = self as IBoolField;
            if (!AllowTalkaround_MatPar_edit(self))
            {
                if (baseField.Value == true)
                {
                    self.SendInvalidError(CPSErrorCodes.AllowTalkaroundTxRxMatchedMatParSettingError);
                    return false;
                }
            }
            return true;
        }
        #endregion AllowTalkaround

        #region VOX
        /// <summary>
        /// VOX can't be edited on RX-only personalities.
        /// </summary>
        [HostNode("Editable", "CP_VOXSTATE")]
        public static bool VOX_Editable(INode self)
        {
            bool rxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            if (rxOnly)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region TOT
        /// <summary>
        /// Matilda only. The timeout minimum rises to 15 on DGTLCONV6PT25, CAPPLUSSYSCONV and
        /// LINKEDCAPPLUSSYSCONV channels. For example, a CAPPLUSSYSCONV channel gives 15, while an
        /// ANLGCONV channel gives the field's MinOriginal.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.Matilda)]
        [HostNode("Min", "CP_TOT")]
        public static int TOT_sec_Mat_min(INode self)
        {
            string channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (channelType == __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || channelType == __Constants.CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key || channelType == __Constants.CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
            {
                return 15;
            }
            return (self as IIntegerField).MinOriginal;
        }

        /// <summary>
        /// MPT1327/Espresso. The minimum is also 15 when CP_625EDMEN is set or the channel is
        /// DMR3TRUNKING. The CP_625EDMEN sibling is read for every channel type, so it must exist
        /// as a bool field.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Espresso)]
        [HostNode("Min", "CP_TOT")]
        public static int TOT_sec_Par_min(INode self)
        {
            string channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            IBoolField edMeEnableNode = self.GetSibling("CP_625EDMEN") as IBoolField;
            if (channelType == __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || channelType == __Constants.CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key || channelType == __Constants.CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key || edMeEnableNode.Value || channelType == __Constants.CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                return 15;
            }
            return (self as IIntegerField).MinOriginal;
        }

        /// <summary>
        /// With CP_625EDMEN set, the maximum drops to 60. Together with the minimum rule above,
        /// that limits the timeout to 15..60 seconds. Otherwise the field's MaxOriginal applies.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Espresso)]
        [HostNode("Max", "CP_TOT")]
        public static int TOT_sec_Par_max(INode self)
        {
            IBoolField edMeEnableNode = self.GetSibling("CP_625EDMEN") as IBoolField;
            if (edMeEnableNode.Value)
            {
                return 60;
            }
            return (self as IIntegerField).MaxOriginal;
        }

        /// <summary>
        /// One rule serves both the timeout and the TX power: both are locked on RX-only
        /// personalities.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Phoenix | ProductFamily.Espresso | ProductFamily.Matilda)]
        [HostNode("Editable", "CP_TOT")]
        [HostNode("Editable", "CP_TXPWR")]
        public static bool TOT_sec_Editable(INode self)
        {
            return (!FieldValueRelatedUtil.IsRxOnly(self.Parent));
        }
        /// <summary>
        /// The timeout warning follows the same RX-only lock. This rule has no product attribute.
        /// </summary>
        [HostNode("Editable", "CP_TOTWRN")]
        public static bool CP_TOTWRN_Editable(INode self)
        {
            return (!FieldValueRelatedUtil.IsRxOnly(self.Parent));
        }

        #endregion TOT
        #region TPLReverseBurst

        /// <summary>
        /// Resets reverse burst when the TPLReverseBurst_Utility_edit check fails. When it passes,
        /// the current value is left as it is.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_REVBURST")]
        public static void TPLReverseBurst_ValueSetter(INode self)
        {
            var revBurstenNode = self as IListField;
            if (!TPLReverseBurst_Utility_edit(self))
            {
                revBurstenNode.Reset();
                return;
            }
        }

        /// <summary>
        /// On an RX-only personality only the field's DefaultOriginal is accepted. Any other value
        /// raises InvalidReverseBurstValueSet. Non-RX-only personalities accept every value.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Phoenix | ProductFamily.Espresso | ProductFamily.Matilda)]
        [HostNode("Valid_ItemValue", "CP_REVBURST")]
        public static bool TPLReverseBurst_valid(INode self, string inputValue)
        {
            var revBurstenNode = self as IListField;
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent) && inputValue != revBurstenNode.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidReverseBurstValueSet);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Locks reverse burst on RX-only personalities, the same case in which the validator above
        /// accepts only the default.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.MPT1327 | ProductFamily.Phoenix | ProductFamily.Espresso | ProductFamily.Matilda)]
        [HostNode("Editable", "CP_REVBURST")]
        public static bool TPLReverseBurst_Editable(INode self)
        {
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                return false;
            }
            return true;
        }

        #endregion TPLReverseBurst

        #region AutoScan

        /// <summary>
        /// Phoenix only. Auto-scan is editable only when the CP_SCNROAMLISTIT reference points to a
        /// named set other than "RoamList". An empty or null set name also locks it.
        /// </summary>
        [HostNode("Editable", "CP_UTOSCANEN")]
        [ProductCPVersionAttribute(Product = ProductFamily.Phoenix)]
        public static bool AutoScan_Pho_Editable(INode self)
        {
            string refSetType = FieldValueRelatedUtil.GetRefSetNameOfRefField(self.GetSibling("CP_SCNROAMLISTIT") as IRefField);
            if (string.IsNullOrEmpty(refSetType) || refSetType == "RoamList")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when channelType equals the key of SELECT5, ANLGCONV or DGTLCONV6PT25, and
        /// true for any other channel type. The five fields listed share this rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_UTOSCANEN")]
        [HostNode("WeakTypeTieredOut", "CP_TALKAROUNDEN")]
        [HostNode("WeakTypeTieredOut", "CP_SCNROAMLISTIT")]
        [HostNode("WeakTypeTieredOut", "CP_TXDEV")]
        [HostNode("WeakTypeTieredOut", "CP_USELD")]
        public static bool AutoScan_ChannelType_Visible(INode self, string channelType)
        {
            return (!((new[]{
                    __Constants.CP_PERSTYPE_Lov.SELECT5,
                    __Constants.CP_PERSTYPE_Lov.ANLGCONV,
                    __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25,
                }).Any(x => x.Key == channelType)));
        }

        /// <summary>
        /// The scan/roam reference set types come unchanged from the DualCapacityDirectMode helper.
        /// </summary>
        [HostNode("RefeSetTypeList", "CP_SCNROAMLISTIT")]
        public static IList<string> ReferSetTypeList_Scan_RoamList(INode self)
        {
            return Internal.DualCapacityDirectMode.ReferSetTypeList_Scan_RoamList(self);
        }

        /// <summary>
        /// Espresso variant of the list above. On a DGTLCONV6PT25 channel with CP_625EDMEN set,
        /// "RoamList" is dropped from the list the helper returned. This matches the TX reference
        /// rules, which treat that flag combination specially.
        /// </summary>
        [HostNode("RefeSetTypeList", "CP_SCNROAMLISTIT")]
        [ProductCPVersionAttribute(Product = ProductFamily.Espresso)]
        public static IList<string> ReferSetTypeList_Scan_RoamList_DualCapacityDirectMode(INode self)
        {
            IList<string> retLovList = ReferSetTypeList_Scan_RoamList(self);
            var chType = self.GetSibling("CP_PERSTYPE") as IListField;
            var edMeEnableNode = self.GetSibling("CP_625EDMEN") as IBoolField;
            if (chType.Value == __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && edMeEnableNode.Value && retLovList.Contains("RoamList"))
            {
                // Remove changes the returned list object itself; no new list is built.
                retLovList.Remove("RoamList");
            }
            return retLovList;
        }

        #endregion

        #region DPL

        /// <summary>
        /// Returns false for the ANLGCONV, SELECT5 and DMM keys, so these six fields share one
        /// channel-type rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TOCEN")]
        [HostNode("WeakTypeTieredOut", "CP_RXTPLCODE")]
        [HostNode("WeakTypeTieredOut", "CP_TXTPLCODE")]
        [HostNode("WeakTypeTieredOut", "CP_EMPHASEL")]
        [HostNode("WeakTypeTieredOut", "CP_REVBURST")]
        [HostNode("WeakTypeTieredOut", "CP_CHNLBWDTH")]
        public static bool DPLTurn_OffCode_ChannelType_Visible(INode self, string channelType)
        {
            return (!((new[]{
                    __Constants.CP_PERSTYPE_Lov.ANLGCONV,
                    __Constants.CP_PERSTYPE_Lov.SELECT5,
                    __Constants.CP_PERSTYPE_Lov.DMM
                }).Any(x => x.Key == channelType)));
        }
        #endregion

        #region OptionBoard

        /// <summary>
        /// Returns false for the six listed channel-type keys and true for every other type.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_OPBEN")]
        public static bool OptionBoard_ChannelType_Visible(INode self, string channelType)
        {
            return (!((new[]{
                    __Constants.CP_PERSTYPE_Lov.ANLGCONV,
                    __Constants.CP_PERSTYPE_Lov.SELECT5,
                    __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    __Constants.CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                    __Constants.CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                    __Constants.CP_PERSTYPE_Lov.DMR3TRUNKING
                }).Any(x => x.Key == channelType)));
        }

        #endregion

        #region xPT1_3

        /// <summary>
        /// The RX-only flag and VOX share this rule, which returns false for the five listed
        /// channel types.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RXONLYEN")]
        [HostNode("WeakTypeTieredOut", "CP_VOXSTATE")]
        public static bool RxOnly_ChannelType_Visible(INode self, string channelType)
        {
            return (!((new[]{
                    __Constants.CP_PERSTYPE_Lov.ANLGCONV,
                    __Constants.CP_PERSTYPE_Lov.SELECT5,
                    __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    __Constants.CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                    __Constants.CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV
                }).Any(x => x.Key == channelType)));
        }

        #endregion xPT1_3

        #region RefFrequencyMHz

        /// <summary>
        /// The four frequency fields share this rule, which returns false for the nine listed
        /// channel types.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RXREFFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_TXREFFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_TXFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_RXFREQ")]
        public static bool RefFrequency_MHz_ChannelType_Visible(INode self, string channelType)
        {
            return (!((new[]{
                    __Constants.CP_PERSTYPE_Lov.ANLGCONV,
                    __Constants.CP_PERSTYPE_Lov.SELECT5,
                    __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    __Constants.CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                    __Constants.CP_PERSTYPE_Lov.CAPPLUSDATACONV,
                    __Constants.CP_PERSTYPE_Lov.DMM,
                    __Constants.CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                    __Constants.CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV,
                    __Constants.CP_PERSTYPE_Lov.DMR3TRUNKING
                }).Any(x => x.Key == channelType)));
        }

        /// <summary>
        /// Espresso only. The four frequency fields are shown and applicable unless
        /// ChannelField_Applicable holds for DMR3TRUNKING.
        /// </summary>
        [ProductCPVersionAttribute(Product = ProductFamily.Espresso)]
        [HostNode("Visible", "CP_RXREFFREQ")]
        [HostNode("Applicable", "CP_RXREFFREQ")]
        [HostNode("Visible", "CP_TXREFFREQ")]
        [HostNode("Applicable", "CP_TXREFFREQ")]
        [HostNode("Visible", "CP_TXFREQ")]
        [HostNode("Applicable", "CP_TXFREQ")]
        [HostNode("Visible", "CP_RXFREQ")]
        [HostNode("Applicable", "CP_RXFREQ")]
        public static bool RefFrequency_MHz_ChannelType_Par_Visible(INode self)
        {
            return (!FieldValueRelatedUtil.ChannelField_Applicable(self, __Constants.CP_PERSTYPE_Lov.DMR3TRUNKING));
        }
        /// <summary>
        /// Phoenix always hides both reference frequency fields, whatever the channel type.
        /// </summary>
        [HostNode("Visible", "CP_RXREFFREQ")]
        [HostNode("Visible", "CP_TXREFFREQ")]
        [ProductCPVersionAttribute(Product = ProductFamily.Phoenix)]
        public static bool RefFrequency_MHz_Pho_Visible(INode self)
        {
            return false;
        }
        #endregion
        #region RepeaterTimeSlot

        /// <summary>
        /// Returns false for DGTLCONV6PT25 and CAPPLUSDATACONV and true for the rest.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SLTASSGMNT")]
        public static bool Repeater_TimeSlot_ChannelType_Visible(INode self, string channelType)
        {
            return (!((new[]{
                    __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25,  
                    __Constants.CP_PERSTYPE_Lov.CAPPLUSDATACONV
                }).Any(x => x.Key == channelType)));
        }

        #endregion RepeaterTimeSlot


        /// <summary>
        /// Returns false only for DGTLCONV6PT25.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_ALLSYSCALLEN")]
        public static bool CP_ALLSYSCALLEN_ChannelType_Visible(INode self, string channelType)
        {
            return (!((new[]{
                    __Constants.CP_PERSTYPE_Lov.DGTLCONV6PT25,
                }).Any(x => x.Key == channelType)));
        }
    }
}
