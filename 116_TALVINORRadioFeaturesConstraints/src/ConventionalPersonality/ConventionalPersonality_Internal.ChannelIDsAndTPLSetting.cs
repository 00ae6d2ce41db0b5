/*
 * Constraint handlers for a conventional channel personality. Each one is bound by HostNode
 * attributes to one property (visibility by channel type, applicability, reference set list, min,
 * max, default, editability, passive value setting or item validation) of one or more named field
 * nodes. The handlers keep no state of their own. They read the personality type, squelch types or
 * rx-only flag from sibling or parent fields and derive the answer from those values. Most
 * visibility handlers compare the channel type against a small local list of personality entries.
 * ProductCPVersion attributes limit some handlers to one product family or version range, which
 * lets two handlers bind the same node and property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_Internal
    {
        #region Refer Set Type List
        #region Emergency System
        /// <summary>
        /// Builds a new list from the field's original available set types, so the removals and
        /// Clear calls below change only the returned list and leave AvaiRefSetTypeLstOriginal as
        /// it was.
        /// </summary>
        [HostNode(PropName.RefeSetTypeList, NodeName.CP_EMSYSIT)]
        public static IList<string> ReferSetTypeList_EmergencySystem(INode self)
        {
            var ret = new List<string>();
            ret.AddRange((self as IRefField).AvaiRefSetTypeLstOriginal);
            ret.Remove("DMR3EmergencySystems"); // DMR Emergency system only applies to DMR Trunking radio

            // below kind of radio shall only use CapacityPlusEmergencySystems(Conventional)
            // the radio XML lacks "Emergency Alarm Message Type", so the CPS always displays its default value, which causes an emergency system mismatch
            // if a different Emergency System is selected. so other emergency options are closed and only Capacity plus emergency systems are offered.
            var perstype = self.GetSibling(NodeName.CP_PERSTYPE) as IListField;
            // Each matched personality type replaces the whole list with one entry, whether or not
            // that entry was in the original list. For example, with CAPPLUSSYSCONV the result is
            // exactly ["CapacityPlusEmergencySystems"].
            if ((perstype.Value == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key) ||
                (perstype.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key))
            {
                ret.Clear();
                ret.Add("CapacityPlusEmergencySystems");
            }
            else if (perstype.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                ret.Clear();
                ret.Add("DigitalEmergencySystems");
            }
            else if(perstype.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                // This branch puts back the entry removed above, so DMR3 trunking is the only type
                // that can get "DMR3EmergencySystems".
                ret.Clear();
                ret.Add("DMR3EmergencySystems");
            }

            // For any personality type not matched above, the result is the original list minus
            // "DMR3EmergencySystems".
            return ret;
        }
        #endregion
        #region Rx Group List
        /// <summary>
        /// Returns false when the channel type is digital 6.25, Capacity Plus system or DMR3
        /// trunking, and true for any other type, including the linked Capacity Plus system type.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_TGLISTIT)]
        public static bool GroupList_Visible(INode self, string channelType)
        {
            // Only the Key of each entry is compared; the nullable int half of each pair is not
            // used.
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            };
            return !criticalList.Any(x => x.Key == channelType);
        }
         
        /// <summary>
        /// Narrows the Rx group list choices by personality type, starting from the field's
        /// original list as the emergency list does.
        /// </summary>
        [HostNode(PropName.RefeSetTypeList, NodeName.CP_TGLISTIT)]
        public static IList<string> ReferSetTypeList_GroupList(INode self)
        {
            var ret = new List<string>();
            ret.AddRange((self as IRefField).AvaiRefSetTypeLstOriginal);

            // keep digigtal or CapacityPlusRX Group for each radio
            var perstype = self.GetSibling(NodeName.CP_PERSTYPE) as IListField;
            // Digital 6.25 and DMR3 trunking keep only the digital group list type. List.Remove is
            // a no-op when the entry is absent, so an original list without it is returned
            // unchanged.
            if ((perstype.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key) || (perstype.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key))
            {
                ret.Remove("CapacityPlusRXGroupList");
            }
            else if(perstype.Value == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key)
            {
                // The Capacity Plus system type keeps only the Capacity Plus group list type.
                // LINKEDCAPPLUSSYSCONV matches neither branch and keeps both entries.
                ret.Remove("DigitalRXGroupList");
            }

            return ret;
        }
        #endregion
        #region Voice List
        /// <summary>
        /// One handler serves both the trunk channel list and the data revert channel list nodes.
        /// It returns false only for the Capacity Plus system type.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_TRUNKCHANLISTIT)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_DATAREVCHANLISTIT)]
        public static bool VoiceList_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV
            };
            return !criticalList.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Rejects the NONE voice list item when ChannelField_Applicable returns true for the
        /// Capacity Plus system type. Any other item, or any other channel type, passes.
        /// </summary>
        [HostNode(PropName.Valid_PrependValue, NodeName.CP_TRUNKCHANLISTIT)]
        public static bool VoiceList_validPrepend(INode self, string item)
        {
            if (FieldValueRelatedUtil.ChannelField_Applicable(self, new KeyValuePair<string, int?>[] { CP_PERSTYPE_Lov.CAPPLUSSYSCONV }) && item == CP_TRUNKCHANLISTIT_Lov.NONE.Key)
            {
                // The error is sent before returning false, so the caller gets both the error code
                // and the rejection.
                self.SendInvalidError(CPSErrorCodes.VALIDATION_TAGS_SELVOICELIST_MUC);
                return false;
            }
            return true;
        }

        #endregion
        #endregion

        #region Beacon Interval(ms)
        /// <summary>
        /// Shared by the Capacity Plus beacon interval and lost audio tone interval nodes. It
        /// returns false for the Capacity Plus system and linked system types.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_CAPPLUSBEACONINTERVAL)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_LOSTAUDTONEINTERVAL)]
        public static bool BeaconInterval_ms_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
            };
            return !criticalList.Any(x => x.Key == channelType);
        }
        #endregion

        #region Slot 2 Channel ID
        /// <summary>
        /// Bound to both slot 1 and slot 2 channel number nodes. Both are hidden together for the
        /// Capacity Plus voice, linked voice and linked data types.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_CAPPLUSCHANNUMSLOT2)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_CAPPLUSCHANNUMSLOT1)]
        public static bool Slot2ChannelID_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV,
            };
            return !criticalList.Any(x => x.Key == channelType);
        }

        [HostNode(PropName.Max, NodeName.CP_CAPPLUSCHANNUMSLOT1)]
        public static int Slot1ChannelID_Max(INode self)
        {
            // The channel type is read from the parent node through FieldValueRelatedUtil rather
            // than from a sibling field.
            var channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            // Voice and linked voice types cap slot 1 at 15. Every other type uses the field's
            // original maximum.
            if ((channelType == CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key) ||
                (channelType == CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key))
            {
                return 15;
            }

            return (self as IIntegerField).MaxOriginal;
        }

        [HostNode(PropName.Min, NodeName.CP_CAPPLUSCHANNUMSLOT1)]
        public static int Slot1ChannelID_Min(INode self)
        {
            var channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            // Only the linked data type raises the slot 1 minimum to 33. Other types keep the
            // original minimum.
            if ((channelType == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key))
            {
                return 33;
            }

            return (self as IIntegerField).MinOriginal;
        }

        [HostNode(PropName.Default, NodeName.CP_CAPPLUSCHANNUMSLOT1)]
        public static int Slot1ChannelID_default(INode self)
        {
            var channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            // Uses the same 33 as Slot1ChannelID_Min, so for the linked data type the default sits
            // at that lower bound.
            if ((channelType == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key))
            {
                return 33;
            }

            return (self as IIntegerField).DefaultOriginal;
        }


        /// <summary>
        /// Two passive setters bind the slot 2 node and are told apart only by product family. This
        /// one, for STARTRAC_7000, derives slot 2 from slot 1.
        /// </summary>
        [HostNode(PropName.PassiveValueSetter, NodeName.CP_CAPPLUSCHANNUMSLOT2)]
        [ProductCPVersion(Product = ProductFamily.STARTRAC_7000)]
        public static void Slot2ChannelID_Rep_ValueSetter(INode self)
        {
            var slot2 = self as IIntegerField;
            var slot1 = self.GetSibling(NodeName.CP_CAPPLUSCHANNUMSLOT1) as IIntegerField;
            // Slot 2 follows slot 1 by one. For example, slot 1 = 5 gives slot 2 = 6. No range
            // check is applied here.
            slot2.Value = slot1.Value + 1;
        }

        /// <summary>
        /// For SL7500, slot 2 is reset instead of being derived from slot 1.
        /// </summary>
        [HostNode(PropName.PassiveValueSetter, NodeName.CP_CAPPLUSCHANNUMSLOT2)]
        [ProductCPVersion(Product = ProductFamily.SL7500)]
        public static void Slot2ChannelID_MatPar_ValueSetter(INode self)
        {
            var slot2 = self as IIntegerField;
            slot2.Reset();
        }
        #endregion

        #region Audio Enhancement
        /// <summary>
        /// Returns false for analog conventional, DMM and SELECT5, and true for every other channel
        /// type.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_HCS)]
        public static bool AudioEnhancement_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.DMM,
                CP_PERSTYPE_Lov.SELECT5
            };
            return !criticalList.Any(x => x.Key == channelType);
        }
        #endregion

        #region Preference Level
        /// <summary>
        /// Returns false for the Capacity Plus voice and linked voice types.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_CAPPLUSPREFLEV)]
        public static bool PreferenceLevel_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV
            };
            return !criticalList.Any(x => x.Key == channelType);
        }
        #endregion

        #region TPL
        /// <summary>
        /// Works together with TPLSetting_Editable. The Rx TPL index is editable only while Rx
        /// squelch is TPL, and it is reset once squelch becomes CSQ or DPL. Any other squelch value
        /// leaves it untouched.
        /// </summary>
        [HostNode(PropName.PassiveValueSetter, NodeName.CP_RXTPLFREQINDEX)]
        public static void TPLSetting_ValueSetter(INode self)
        {
            var listField_rxSql = self.GetSibling(NodeName.CP_XSQCHTY) as IListField;
            if (listField_rxSql.Value == CP_XSQCHTY_Lov.CSQ.Key || listField_rxSql.Value == CP_XSQCHTY_Lov.DPL.Key)
            {
                (self as IListField).Reset();
            }
        }

        [HostNode(PropName.Editable, NodeName.CP_RXTPLFREQINDEX)]
        public static bool TPLSetting_Editable(INode self)
        {
            bool result = false;
            var listField_rxSql = self.GetSibling(NodeName.CP_XSQCHTY) as IListField;
            // Only TPL squelch makes the Rx TPL index editable; every other squelch value gives
            // false.
            if (listField_rxSql.Value == CP_XSQCHTY_Lov.TPL.Key)
            {
                result = true;
            }
            return result;
        }

        [HostNode(PropName.Editable, NodeName.CP_TXTPLFREQINDEX)]
        public static bool TPLSetting_CP_TXTPLFREQINDEX_Editable(INode self)
        {
            bool result = false;
            var listField_TxSql = self.GetSibling(NodeName.CP_TXSQCHTY) as IListField;
            var boolField_rxOnly = self.GetSibling(NodeName.CP_RXONLYEN) as IBoolField;
            // Tx needs two conditions: Tx squelch must be TPL and the channel must not be rx-only.
            // For example, TPL with rx-only set still gives false.
            if (listField_TxSql.Value == CP_TXSQCHTY_Lov.TPL.Key && !boolField_rxOnly.Value)
            {
                result = true;
            }
            return result;
        }

        [HostNode(PropName.PassiveValueSetter, NodeName.CP_TXTPLFREQINDEX)]
        public static void TPLSetting_CP_TXTPLFREQINDEX_ValueSetter(INode self)
        {
            var listField_TxSql = self.GetSibling(NodeName.CP_TXSQCHTY) as IListField;
            // Unlike the editable check, this reset depends only on Tx squelch being CSQ or DPL;
            // the rx-only flag is not consulted.
            if (listField_TxSql.Value == CP_TXSQCHTY_Lov.CSQ.Key || listField_TxSql.Value == CP_TXSQCHTY_Lov.DPL.Key)
            {
                (self as IListField).Reset();
            }
        }
        #endregion
        #region IF Filter Type
        /// <summary>
        /// Returns false for the digital 6.25, Capacity Plus data and voice, linked data and voice,
        /// and DMR3 trunking types.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_IFFILTER)]
        public static bool IF_Filter_Type_CP_IFFilter_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                    CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    CP_PERSTYPE_Lov.CAPPLUSDATACONV,
                    CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                    CP_PERSTYPE_Lov.DMR3TRUNKING
                };
            return !criticalList.Any(x => x.Key == channelType);
        }
        #endregion

        #region Text Message Type 
        /// <summary>
        /// Text message type is hidden only for the digital 6.25 type.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_TEXTMESSAGETYPE)]
        public static bool CP_TEXTMESSAGETYPE_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.DGTLCONV6PT25
            };
            return !criticalList.Any(x => x.Key == channelType);
        }
        #endregion

        #region NAI Phone
        /// <summary>
        /// Returns false for the digital 6.25, Capacity Plus voice, linked Capacity Plus voice and
        /// DMR3 trunking types.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_NAIPHONEEN)]
        public static bool NetworkApplicationInterfacePhone_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                    CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                    CP_PERSTYPE_Lov.DMR3TRUNKING
                };
            return !criticalList.Any(x => x.Key == channelType);
        }
        #endregion

        #region DMR3.0
        /// <summary>
        /// For STARTRAC_4000, the DMR3 sites and channels nodes are reported neither applicable nor
        /// visible, whatever their state; self is not read.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.STARTRAC_4000)]
        [HostNode(PropName.Applicable, NodeName.CP_DMR3Sites)]
        [HostNode(PropName.Visible, NodeName.CP_DMR3Sites)]
        [HostNode(PropName.Applicable, NodeName.CP_DMR3Channels)]
        [HostNode(PropName.Visible, NodeName.CP_DMR3Channels)]
        public static bool DMR3Site_Par_Visible(INode self)
        {
            return false;
        }
        #endregion

        #region MPT1327 
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_MPT1327ENABLE)]
        public static bool MPT1327_Visible(INode self,string channelType)
        {
            // MPT1327 enable is hidden for analog conventional only.
            return channelType != CP_PERSTYPE_Lov.ANLGCONV.Key;
        }
        #endregion

        #region DMR3.0 Trunking
        /// <summary>
        /// These Visible and Applicable properties receive only the node, so the personality type
        /// is read from the sibling field rather than passed in. On STARTRAC_7000, all listed
        /// frequency, color code and slot nodes are hidden and not applicable when the personality
        /// is DMR3 trunking.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.STARTRAC_7000)]
        [HostNode(PropName.Applicable, NodeName.CP_TXFREQ)]
        [HostNode(PropName.Visible, NodeName.CP_TXFREQ)]
        [HostNode(PropName.Applicable, NodeName.CP_RXFREQ)]
        [HostNode(PropName.Visible, NodeName.CP_RXFREQ)]
        [HostNode(PropName.Applicable, NodeName.CP_COLORCODE)]
        [HostNode(PropName.Visible, NodeName.CP_COLORCODE)]
        [HostNode(PropName.Applicable, NodeName.CP_RXREFFREQ)]
        [HostNode(PropName.Visible, NodeName.CP_RXREFFREQ)]
        [HostNode(PropName.Applicable, NodeName.CP_TXREFFREQ)]
        [HostNode(PropName.Visible, NodeName.CP_TXREFFREQ)]

        [HostNode(PropName.Visible, NodeName.CP_S1SCHGPSSLTEN)]
        [HostNode(PropName.Applicable, NodeName.CP_S1SCHGPSSLTEN)]
        [HostNode(PropName.Visible, NodeName.CP_S2SCHGPSSLTEN)]
        [HostNode(PropName.Applicable, NodeName.CP_S2SCHGPSSLTEN)]

        [HostNode(PropName.Visible, NodeName.CP_S1SCHGPSWDSZ)]
        [HostNode(PropName.Applicable, NodeName.CP_S1SCHGPSWDSZ)]
        [HostNode(PropName.Visible, NodeName.CP_S2SCHGPSWDSZ)]
        [HostNode(PropName.Applicable, NodeName.CP_S2SCHGPSWDSZ)]

        [HostNode(PropName.Visible, NodeName.CP_S1SCHGPSPRWDRSV)]
        [HostNode(PropName.Applicable, NodeName.CP_S1SCHGPSPRWDRSV)]
        [HostNode(PropName.Visible, NodeName.CP_S2SCHGPSPRWDRSV)]
        [HostNode(PropName.Applicable, NodeName.CP_S2SCHGPSPRWDRSV)]

        [HostNode(PropName.Visible, NodeName.CP_S1SCF)]
        [HostNode(PropName.Applicable, NodeName.CP_S1SCF)]
        [HostNode(PropName.Visible, NodeName.CP_S2SCF)]
        [HostNode(PropName.Applicable, NodeName.CP_S2SCF)]

        public static bool DMR3Trunking_Visible(INode self)
        {
            var listField_perStype = self.GetSibling(NodeName.CP_PERSTYPE) as IListField;
            if (listField_perStype.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region First Microphone
        /// <summary>
        /// The test is inverted compared with the other handlers: the field is visible only for the
        /// Capacity Plus voice and data types, and hidden for every other type.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_FISTMICROPHONEDISABLE)]
        public static bool CP_FISTMICROPHONEDISABLE_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.CAPPLUSDATACONV
            };
            return criticalList.Any(x => x.Key == channelType);
        }
        #endregion

        #region OTAR
        /// <summary>
        /// The OTA battery management status uses the same four-type list as the location data
        /// delivery mode below. Both return false for digital 6.25, Capacity Plus system, linked
        /// system and DMR3 trunking.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_OTABMSTATUS)]
        public static bool CP_OTABMSTATUS_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                    CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.DMR3TRUNKING
                };
            return !criticalList.Any(x => x.Key == channelType);
        }

        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_LOCATIONDATADELIVERYMODE)]
        public static bool CP_LOCATIONDATADELIVERYMODE_Visible(INode self, string channelType)
        {
            var criticalList = new KeyValuePair<string, int?>[]{
                    CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.DMR3TRUNKING
                };
            return !criticalList.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The personality field is looked up by its literal name on the parent and compared as a
        /// string. The periodic-location-not-allowed item is rejected on every type except DMR3
        /// trunking.
        /// </summary>
        [HostNode(PropName.Valid_ItemValue, NodeName.CP_LOCATIONDATADELIVERYMODE)]
        public static bool CP_LOCATIONDATADELIVERYMODE_ValidItemValue(INode self, string value)
        {
            //OTAR DMR parallel project
            var channelType3 = "CP_PERSTYPE";
            if (((IListField)self.Parent.GetField(channelType3)).Value.ToString() != CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                if (value == CP_LOCATIONDATADELIVERYMODE_Lov.PERIODIC_LOCATION_DATA_NOT_ALLOWED.Key)
                {
                    // The error code is sent before the rejection, as in the voice list check.
                    self.SendInvalidError(CPSErrorCodes.VALIDATION_TAGS_LOCATIONDATADELIVERYMODE);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// On MOTOTRBO, the delivery mode is locked whenever the channel is rx-only.
        /// </summary>
        [HostNode(PropName.Editable, NodeName.CP_LOCATIONDATADELIVERYMODE)]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO)]
        public static bool CP_LOCATIONDATADELIVERYMODE_Editable(INode self)
        {
            if ((self.GetSibling(NodeName.CP_RXONLYEN) as IBoolField).Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The OTAR-related fields share this handler in the 08.04-11.00 version range, where only
        /// digital 6.25 hides them.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_PERCHANNELOTARENABLE)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_OTARMODE)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_OTARCKR_GUI)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_AHOYDISABLE)]
        [ProductCPVersion(Product = ProductFamily.STARTRAC_4000, Version = "08.04-11.00")]
        public static bool CP_PERCHANNELOTARENABLE_Visible(INode self, string channelType)
        {
            return (channelType != CP_PERSTYPE_Lov.DGTLCONV6PT25.Key);
        }
        /// <summary>
        /// In the 11.00 range the same four nodes are also hidden for DMR3 trunking.
        /// </summary>
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_PERCHANNELOTARENABLE)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_OTARMODE)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_OTARCKR_GUI)]
        [HostNode(PropName.WeakTypeTieredOut, NodeName.CP_AHOYDISABLE)]
        [ProductCPVersion(Product = ProductFamily.STARTRAC_4000, Version = "11.00")]
        public static bool CP_PERCHANNELOTARENABLE_R270_Visible(INode self, string channelType)
        {
            return ((channelType != CP_PERSTYPE_Lov.DGTLCONV6PT25.Key) && (channelType != CP_PERSTYPE_Lov.DMR3TRUNKING.Key));
        }

        /// <summary>
        /// For the 11.00 range, the AHOY_DISABLED OTAR mode is rejected with an error on a DMR3
        /// trunking channel. Any other value, or any other channel type, is accepted.
        /// </summary>
        [HostNode(PropName.Valid_ItemValue, NodeName.CP_OTARMODE)]
        [ProductCPVersion(Product = ProductFamily.STARTRAC_4000, Version = "11.00")]
        public static bool OTARMode_Par_validChoice(INode self, string value)
        {
            var currentChannelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            var canChnelType = self.GetSibling(NodeName.CP_OTARMODE);  //R2.7  if value = canChnelType{1}(ahoy and disable) and GetChannelType equal to DMRTrunking, then send error msg"
            if (currentChannelType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key && value == CP_OTARMODE_Lov.AHOY_DISABLED.Key)
            {
                self.SendInvalidError(CPSErrorCodes.VALIDATE_TAGS_OTARMODE);
                return false;
            }

            return true;
        }
        #endregion
    }
}
