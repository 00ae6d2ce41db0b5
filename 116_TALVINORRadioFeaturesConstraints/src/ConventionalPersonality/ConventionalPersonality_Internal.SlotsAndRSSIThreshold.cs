/*
 * Supplies per-field rules for a conventional personality's settings: each static method carries
 * HostNode attributes that name a rule kind and one or more field ids. "WeakTypeTieredOut" rules
 * take a channel type key and return false when it matches a listed CP_PERSTYPE_Lov entry.
 * "Editable" rules read sibling fields through self.GetSibling and the parent's channel type or
 * receive-only state. Item-value and field validators pass an error code to SendInvalidError
 * before returning false, and passive setters overwrite or reset the field's value. The methods
 * keep no state of their own, and LoneWorker_ValueSetter calls LoneWorker_Editable so both follow
 * one condition.
 */
using System;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_Internal
    {
        /// <summary>
        /// Only a DGTLCONV6PT25 channel can lock this field, and only when CP_SYSTEMCONTROLLERMODE
        /// is false and CP_MLTSTSLTEN is NONE; every other channel type or combination leaves it
        /// editable. The two sibling casts are used without null checks, so both fields must exist
        /// as bool and list fields on DGTLCONV6PT25 channels.
        /// </summary>
        [HostNode("Editable", "CP_MTSTFCCTP1RSSITHRSHD")]
        [ProductCPVersion(Product = ProductFamily.XTS, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO, Version = "-04.00")]
        public static bool RSSIThreshold_dBm_Editable(INode self)
        {
            if(FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var system = self.GetSibling("CP_SYSTEMCONTROLLERMODE") as IBoolField;
                var zone = self.GetSibling("CP_MLTSTSLTEN") as IListField;
                if (!system.Value && zone.Value == CP_MLTSTSLTEN_Lov.NONE.Key)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        
        /// <summary>
        /// Hides the field for the six listed channel types and shows it for any other key.
        /// Compared with the _SUBS rule below, CAPPLUSVOICECONV hides this field but shows the
        /// _SUBS one, ANLGCONV does the reverse, and DGTLCONV6PT25 and DMR3TRUNKING hide both.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MTSTFCCTP1RSSITHRSHD")]
        public static bool RSSIThreshold_dBm_Rep_Visible(INode self, string channelType)
        {
            return !new[]
                       {
                           CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                           CP_PERSTYPE_Lov.CAPPLUSDATACONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                           CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV, CP_PERSTYPE_Lov.DMR3TRUNKING
                       }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Hides the _SUBS field for ANLGCONV, SELECT5, DGTLCONV6PT25, both CAPPLUSSYSCONV types
        /// and DMR3TRUNKING; the CAPPLUSVOICECONV and CAPPLUSDATACONV types, hidden by the rule
        /// above, show this one.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MTSTFCCTP1RSSITHRSHD_SUBS")]
        public static bool RSSIThreshold_dBm_subs_Visible(INode self, string channelType)
        {
            return !new[]
                       {
                           CP_PERSTYPE_Lov.ANLGCONV, 
                           CP_PERSTYPE_Lov.SELECT5,
                           CP_PERSTYPE_Lov.DGTLCONV6PT25,
                           CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                           CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV, 
                           CP_PERSTYPE_Lov.DMR3TRUNKING
                       }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Uses the same six-type hide list as RSSIThreshold_dBm_subs_Visible, so CP_LONEWORKEN and
        /// CP_MTSTFCCTP1RSSITHRSHD_SUBS appear on the same channel types.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_LONEWORKEN")]
        public static bool LoneWorker_Visible(INode self, string channelType)
        {
            return !new[]
                       {
                           CP_PERSTYPE_Lov.ANLGCONV, 
                           CP_PERSTYPE_Lov.SELECT5,
                           CP_PERSTYPE_Lov.DGTLCONV6PT25,
                           CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                           CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                           CP_PERSTYPE_Lov.DMR3TRUNKING
                       }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The order of checks matters: a CP_CBCHANNEL value of CBCHANNEL makes the field editable
        /// before any other test, even on a receive-only channel. Otherwise a receive-only parent
        /// locks it, and so does any CP_TXINHXPLEN value other than ONCHNNLFREE or ONCORRCTPL.
        /// </summary>
        [HostNode("Editable", "CP_MTSTFCCTP1RSSITHRSHD_SUBS")]
        public static bool RSSIThreshold_dBm_subs_Editable(INode self)
        {
            bool result = true;
            // Only this lookup is null-checked; a missing CP_CBCHANNEL sibling just falls through
            // to the later rules.
            var re = self.GetSibling("CP_CBCHANNEL") as IListField;
            if (re != null && re.Value.Equals(CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                return true;
            }
            // Fetched here but dereferenced only when the parent is not receive-only, so the
            // sibling must exist on every transmitting channel.
            var ctrl_transmint_interrupt_char_length = self.GetSibling("CP_TXINHXPLEN") as IListField;
            
            if(FieldValueRelatedUtil.IsRxOnly (self.Parent))
            {
                result =  false;
            }
            else if (!((ctrl_transmint_interrupt_char_length.Value == CP_TXINHXPLEN_Lov.ONCHNNLFREE.Key)
                || (ctrl_transmint_interrupt_char_length.Value == CP_TXINHXPLEN_Lov.ONCORRCTPL.Key)))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Bound to two field ids, so CP_MLTSTSLTEN and CP_OBTRUNKMODE share one rule and are
        /// hidden only on DGTLCONV6PT25 channels.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MLTSTSLTEN")]
        [HostNode("WeakTypeTieredOut", "CP_OBTRUNKMODE")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Returns the inverse of CP_SYSTEMCONTROLLERMODE, which must exist as a bool sibling;
        /// RSSIThreshold_dBm_Editable reads the same pair of fields.
        /// </summary>
        [HostNode("Editable", "CP_MLTSTSLTEN")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Editable(INode self)
        {
             var systemController = self.GetSibling("CP_SYSTEMCONTROLLERMODE") as IBoolField;

             if (systemController.Value == true)
             {
                 return false;
             }
             else
             {
                 return true;
             }
        }

        /// <summary>
        /// Hides CP_OPONTICH on DGTLCONV6PT25 and both CAPPLUSSYSCONV types; editability is handled
        /// separately by TXInterruptibleFrequencies_Editable.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_OPONTICH")]
        public static bool TXInterruptibleFrequencies_Visible(INode self, string channelType)
        {
           return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV}.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// One rule for three field ids, hidden on DGTLCONV6PT25, both CAPPLUSSYSCONV types and
        /// DMR3TRUNKING.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_ENHCPRVCYIT")]
        [HostNode("WeakTypeTieredOut", "CP_TXCOMPUDPIPHEADEN")]
        [HostNode("WeakTypeTieredOut", "CP_DEVMEDFORINDDATACALL")]
        public static bool PrivacyAlias_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSSYSCONV, 
                 CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV, CP_PERSTYPE_Lov.DMR3TRUNKING }.Any(x => x.Key == channelType);
     
        }

        /// <summary>
        /// Rejects a single combination, the MSI_UDP_HEADER value on a DMR3TRUNKING channel,
        /// reporting ERR202017001 before returning false. It tests the value argument, not a stored
        /// field value, and every other value or channel type passes.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_TXCOMPUDPIPHEADEN")]
        public static bool CompressedUDPDataHeader_Par_validPrepend(INode self, string value)
        {
            var channel = FieldValueRelatedUtil.GetChannelType(self.Parent);
            self.GetSibling("CP_TXCOMPUDPIPHEADEN");

            if (channel == CP_PERSTYPE_Lov.DMR3TRUNKING.Key && value == CP_TXCOMPUDPIPHEADEN_Lov.MSI_UDP_HEADER.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ERR202017001);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A receive-only parent locks the field first. SELECT5 channels skip the signaling test
        /// and stay editable; every other type needs a signaling type that is neither empty nor
        /// "QuikCallIISystems".
        /// </summary>
        [HostNode("Editable", "CP_LONEWORKEN")]
        public static bool LoneWorker_Editable(INode self)
        {
            if(FieldValueRelatedUtil.IsRxOnly (self.Parent ))
            {
                return false;
            }
            
            // The Lone Worker field will be greyed out whenever QuikCall signaling on the current channel/system is set to “QuikCall II” in systems that do not support QuikCall II.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) != CP_PERSTYPE_Lov.SELECT5.Key)
            {
                string signalingtype = string.Empty;
                signalingtype = FieldValueRelatedUtil.GetSignalingType(self.Parent);
                // A null or empty signaling type locks the field the same way as
                // "QuikCallIISystems" does.
                if (string.IsNullOrEmpty(signalingtype) || signalingtype == "QuikCallIISystems")
                {
                    return false;
                }
                return true;
            }
           
            return true;
        }

        /// <summary>
        /// Reuses LoneWorker_Editable so the reset condition matches the editability rule exactly:
        /// whenever the field is locked, Reset is called on it. The cast assumes the node is an
        /// IBoolField.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_LONEWORKEN")]
        public static void LoneWorker_ValueSetter(INode self)
        {
            if (!LoneWorker_Editable(self))
            {
                (self as IBoolField).Reset();
            }
        }
       
        /// <summary>
        /// Editable exactly while the CP_OPBEN sibling is true.
        /// </summary>
        [HostNode("Editable", "CP_OBTRUNKMODE")]
        public static bool OptionBoardTrunking_Editable(INode self)
        {
            var optionBoardEncyption = self.GetSibling("CP_OPBEN") as IBoolField;
            if (optionBoardEncyption.Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pairs with OptionBoardTrunking_Editable: a true value while CP_OPBEN is false fails with
        /// ERR202003902, and a false value always passes.
        /// </summary>
        [HostNode("Valid", "CP_OBTRUNKMODE")]
        public static bool OptionBoardTrunking_Valid(INode self)
        {
            var optionBoardEncyption = self.GetSibling("CP_OPBEN") as IBoolField;
            if ((!(optionBoardEncyption.Value)) && ((self as IBoolField).Value))
            {
                self.SendInvalidError(CPSErrorCodes.ERR202003902);
                return false;
            }
            return true;
        }

        /// <summary>
        /// On DGTLCONV6PT25 and CAPPLUSDATACONV channels a true CP_SCHGPSEN locks the field before
        /// the receive-only test. Otherwise the result depends only on the receive-only state; for
        /// example a CAPPLUSDATACONV channel with CP_SCHGPSEN false that can transmit returns true.
        /// </summary>
        [HostNode("Editable", "CP_DEVMEDFORINDDATACALL")]
        public static bool DataCallConfirmed_Editable(INode self)
        {
            bool result = true;
            // Dereferenced only for the two channel types tested below, so other types need no
            // CP_SCHGPSEN sibling.
            var silent_call = self.GetSibling("CP_SCHGPSEN") as IBoolField;
            var type_str = FieldValueRelatedUtil.GetChannelType(self.Parent);

            if (
                (type_str == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key) ||
                (type_str == CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key) 
                )
            {
                if (silent_call.Value)
                {
                    result = false;
                    return result;
                }
            }
            if (FieldValueRelatedUtil.IsRxOnly (self.Parent))
            {
                result  =  false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Forces the value to false when CP_SCHGPSEN is true and ChannelField_Applicable returns
        /// true for the listed types; otherwise the value is left unchanged. This type list differs
        /// from the one in DataCallConfirmed_Editable.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_DEVMEDFORINDDATACALL")]
        public static void DataCallConfirmed_ValueSetter(INode self)
        {
            var me = self as IBoolField;
            bool isForNotSupportSilentCall = FieldValueRelatedUtil.ChannelField_Applicable(self, 
                                            new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, 
                                                    CP_PERSTYPE_Lov.CAPPLUSSYSCONV, 
                                                    CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV }); 

            var silentCall = self.GetSibling("CP_SCHGPSEN") as IBoolField;
            if (isForNotSupportSilentCall&& silentCall.Value)
            {
                me.Value = false;
            }
       }

        #region TX Interruptible Frequencies
        /// <summary>
        /// The only lock is a receive-only parent; visibility comes from
        /// TXInterruptibleFrequencies_Visible.
        /// </summary>
        [HostNode ("Editable", "CP_OPONTICH")]
        public static bool TXInterruptibleFrequencies_Editable(INode self)
        {
            if(FieldValueRelatedUtil.IsRxOnly (self.Parent))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Slot 1
        /// <summary>
        /// Attached to six ids covering both CP_S1 and CP_S2 fields, so the slot-2 fields share
        /// this rule; all are hidden on the four listed channel types.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_S1SCF")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCF")]
        [HostNode("WeakTypeTieredOut", "CP_S1SCHGPSSLTEN")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCHGPSSLTEN")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCHGPSPRWDRSV")]
        [HostNode("WeakTypeTieredOut", "CP_S1SCHGPSPRWDRSV")]
        public static bool Slot1_Visible(INode self, string channelType)
        {
            var result = !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSDATACONV, 
                CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV, CP_PERSTYPE_Lov.DMR3TRUNKING }.Any(x => x.Key == channelType);

            return result;
        }

        /// <summary>
        /// Needs CP_S1SCHGPSSLTEN true and CP_S1SCHGPSPRWDRSV other than NONE. Since
        /// Slot1_CP_S1SCHGPSPRWDRSV_Editable gates the second field on the first, the chain runs
        /// CP_S1SCHGPSSLTEN, then CP_S1SCHGPSPRWDRSV, then CP_S1SCF.
        /// </summary>
        [HostNode("Editable", "CP_S1SCF")]
        public static bool Slot1_Editable(INode self)
        {
            var result = false;
            var slot1WindowEnable = self.GetSibling("CP_S1SCHGPSSLTEN") as IBoolField;
            var slot1SuppressGrantEnable = self.GetSibling("CP_S1SCHGPSPRWDRSV") as IListField;
            if (slot1WindowEnable.Value && slot1SuppressGrantEnable.Value != CP_S1SCHGPSPRWDRSV_Lov.NONE.Key)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region Slot 2

        /// <summary>
        /// Mirrors Slot1_Editable for the CP_S2 fields, using the slot-2 NONE key.
        /// </summary>
        [HostNode("Editable", "CP_S2SCF")]
        public static bool Slot2_Editable(INode self)
        {
            var result = false;
            var slot2WindowEnable = self.GetSibling("CP_S2SCHGPSSLTEN") as IBoolField;
            var slot2SuppressGrantEnable = self.GetSibling("CP_S2SCHGPSPRWDRSV") as IListField;
            if (slot2WindowEnable.Value && slot2SuppressGrantEnable.Value != CP_S2SCHGPSPRWDRSV_Lov.NONE.Key)
            {
                result = true;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Reads the channel type from the CP_PERSTYPE sibling instead of
        /// FieldValueRelatedUtil.GetChannelType. The field is locked only on DGTLCONV6PT25 with
        /// CP_625EDMEN true.
        /// </summary>
        [HostNode("Editable", "CP_PHONESYSIT")]
        [ProductCPVersion(Product = ProductFamily.CPEX)]
        public static bool PhoneSystem_Editable(INode self)
        {
            var result = true;

            var chanType = self.GetSibling("CP_PERSTYPE") as IListField;
            var scrambleCapable = self.GetSibling("CP_625EDMEN") as IBoolField;
            if ((chanType.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key) &&
                (scrambleCapable.Value))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Hides CP_PHONESYSIT on DGTLCONV6PT25, CAPPLUSVOICECONV and DMR3TRUNKING.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_PHONESYSIT")]
        public static bool PhoneSystem_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSVOICECONV, CP_PERSTYPE_Lov.DMR3TRUNKING }
                .Any(x => x.Key == channelType);
        }
        #region  Slot1
        /// <summary>
        /// First link of the slot-1 chain: editable exactly while CP_S1SCHGPSSLTEN is true.
        /// </summary>
        [HostNode("Editable", "CP_S1SCHGPSPRWDRSV")]
        public static bool Slot1_CP_S1SCHGPSPRWDRSV_Editable(INode self)
        {
            var slot1Enable = false;
            var slot1WindowEnable = self.GetSibling("CP_S1SCHGPSSLTEN") as IBoolField;
            if (slot1WindowEnable.Value)
            {
                slot1Enable = true;
            }
            return slot1Enable;
        }
        #endregion

        #region Slot2

        /// <summary>
        /// Same gate for slot 2 on CP_S2SCHGPSSLTEN.
        /// </summary>
        [HostNode("Editable", "CP_S2SCHGPSPRWDRSV")]
        public static bool Slot2_CP_S2SCHGPSPRWDRSV_Editable(INode self)
        {
            var slot2Enable = false;
            var slot2WindowEnable = self.GetSibling("CP_S2SCHGPSSLTEN") as IBoolField;
            if (slot2WindowEnable.Value)
            {
                slot2Enable = true;
            }
            return slot2Enable;
        }
        #endregion
        /// <summary>
        /// Picks one branch by channel type, and each branch rejects only NONE under its own
        /// condition, so any other value passes. LINKEDCAPPLUSDATACONV rejects NONE when
        /// CP_LCPRPTDRWACEN is false (ERR202000801), and DGTLCONV6PT25 rejects it when
        /// CP_MLTSTSLTEN is NONE or MULTISITESLOT2 (ERR202000802). Every other type rejects it
        /// outright (ERR202000803).
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_S1SCHGPSPRWDRSV")]
        [ProductCPVersion(Product = ProductFamily.XTS | ProductFamily.MOTOTRBO)]
        public static bool Slot1_CP_S1SCHGPSPRWDRSV_ValidItemValue(INode self, string value)
        {
            var isValid = true;
            // Both siblings are fetched up front but dereferenced only inside their own branch, so
            // each must exist only on the channel type that reads it.
            var zoneCtrl = self.GetSibling("CP_MLTSTSLTEN") as IListField;
            var linkReportNone = self.GetSibling("CP_LCPRPTDRWACEN") as IBoolField;
            var chanType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (chanType == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key)
            {
                if (linkReportNone.Value == false &&
                    value == CP_S1SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR202000801);
                    isValid = false;
                }
                
            }
            else if (chanType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                // Example: with CP_MLTSTSLTEN set to MULTISITESLOT1, NONE passes here, yet the
                // slot-2 validator rejects NONE for that same setting.
                if ((value == CP_S1SCHGPSPRWDRSV_Lov.NONE.Key) &&
                    ((zoneCtrl.Value == CP_MLTSTSLTEN_Lov.NONE.Key) ||
                    (zoneCtrl.Value == CP_MLTSTSLTEN_Lov.MULTISITESLOT2.Key)))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR202000802);
                    isValid = false;
                }
            }
            else
            {
                if (value == CP_S1SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    // The error's extra argument is a text fetched from PCRResourceHelper by the
                    // channel type key.
                    self.SendInvalidError(CPSErrorCodes.ERR202000803, RFResourceRepository.PCRResourceHelper.Instance().GetRFResourceByID(chanType, null));
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Mirrors the slot-1 validator with its own error codes. In the DGTLCONV6PT25 branch,
        /// MULTISITESLOT1 replaces MULTISITESLOT2, so each slot may keep NONE only under the other
        /// slot's multisite setting.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_S2SCHGPSPRWDRSV")]
        [ProductCPVersion(Product = ProductFamily.XTS | ProductFamily.MOTOTRBO)]
        public static bool Slot2_CP_S2SCHGPSPRWDRSV_ValidItemValue(INode self, string value)
        {
            var isValid = true;
            var zoneCtrl = self.GetSibling("CP_MLTSTSLTEN") as IListField;
            var linkReportNone = self.GetSibling("CP_LCPRPTDRWACEN") as IBoolField;
            var chanType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (chanType == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key)
            {
                if (linkReportNone.Value == false &&
                    value == CP_S2SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR202000901);
                    isValid = false;
                }
               
            }
            else if (chanType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                if (((zoneCtrl.Value == CP_MLTSTSLTEN_Lov.NONE.Key) ||
                     (zoneCtrl.Value == CP_MLTSTSLTEN_Lov.MULTISITESLOT1.Key)) &&
                    value == CP_S2SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR202000902);
                    isValid = false;
                }
            }
            else
            {
                if (value == CP_S1SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR202000903, RFResourceRepository.PCRResourceHelper.Instance().GetRFResourceByID(chanType, null));
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Hides CP_SQUELCHPLUS on ANLGCONV, DMM and SELECT5.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SQUELCHPLUS")]
        public static bool Squelch_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.ANLGCONV, CP_PERSTYPE_Lov.DMM, CP_PERSTYPE_Lov.SELECT5 }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Editable only when CP_SQUELCHPLUS is SPECIFIC; any other choice locks the level setting.
        /// </summary>
        [HostNode("Editable", "CP_SQUELCHLEVELSETTING")]
        public static bool SquelchLevel_Editable(INode self)
        {
            var result = false;
            var squelchPlus = self.GetSibling("CP_SQUELCHPLUS") as IListField;
            if (squelchPlus.Value == CP_SQUELCHPLUS_Lov.SPECIFIC.Key)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Shared by two fields and hidden only on ANLGCONV and DMM. SELECT5 is not listed, so on
        /// SELECT5 the level setting stays visible while CP_SQUELCHPLUS, which unlocks it, is
        /// hidden.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SQUELCHLEVELSETTING")]
        [HostNode("WeakTypeTieredOut", "CP_WIRELINEMUTEGPIOINDEX")]
        public static bool SquelchLevel_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.ANLGCONV, CP_PERSTYPE_Lov.DMM }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The general window size is hidden only on DGTLCONV6PT25.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SCHGPSWDSZ")]
        public static bool WindowsSize_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25}.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The per-slot window sizes use the same four-type hide list as Slot1_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_S1SCHGPSWDSZ")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCHGPSWDSZ")]
        public static bool Slot1WindowsSize_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSDATACONV, 
                CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV, CP_PERSTYPE_Lov.DMR3TRUNKING }.Any(x => x.Key == channelType);
        }
    }
}
