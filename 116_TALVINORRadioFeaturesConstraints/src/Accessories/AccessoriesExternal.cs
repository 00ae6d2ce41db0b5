/*
 * Supplies per-field rules for accessory settings: each public static method carries attributes
 * naming a rule kind ("Editable", "Visible", "Valid", "Default" and others) and the fields it
 * serves, and it answers for the node it is given. The class keeps no state; every answer is read
 * fresh from the node's siblings, referenced record sets and the virtual radio model. The four
 * analog-emphasis rules share one private test, so they always agree on when only NONE is allowed.
 * Revert-channel checking first collects analog channels from the zones in order, then hands the
 * item's position to a mode-specific limit check.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.Accessories
{
    [ConstraintSettingClass("Accessories", ConstraintLevel.Variant)]
    public static class AccessoriesExternal
    {
        /// <summary>
        /// Editable is the exact inverse of the shared NONE-only test, so the field locks whenever
        /// NONE is the only value the other emphasis rules will accept.
        /// </summary>
        [HostNode("Editable", BR_ACCAUDIOEMPS.NAME)]
        [ReferSet(VirtualRadioModel.NAME)]
        public static bool AnalogAccessoryEmphasis_Editable(INode self)
        {
            return !AnalogAccessoryEmphasis_OnlyNoneValid(self);
        }

        [HostNode("Valid_ItemValue", BR_ACCAUDIOEMPS.NAME)]
        [ReferSet(VirtualRadioModel.NAME)]
        public static bool AnalogAccessoryEmphasis_ItemValid(INode self, string value)
        {
            bool result = true;
            // Only a restricted configuration can reject a value; otherwise every value passes and
            // no error is sent.
            if (AnalogAccessoryEmphasis_OnlyNoneValid(self))
            {
                // Any key other than NONE raises the error and fails, including values that would
                // be fine on another model.
                if (value != BR_ACCAUDIOEMPS_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OnlyNoneAllowedInThisAccessoryAudioSelect);
                    result = false;
                }
            }
            return result;
        }

      
        [HostNode("PassiveValueSetter", BR_ACCAUDIOEMPS.NAME, Enforced = false)]
        [ReferSet(VirtualRadioModel.NAME)]
        [ConsException(Source = ConsExceptionType.UseMVODefault)]
        public static void AnalogAccessoryEmphasis_ValueSetter(INode self)
        {
            // Nothing changes when the restriction does not apply, so the user's choice stands.
            if (AnalogAccessoryEmphasis_OnlyNoneValid(self))
            {
                var colorFieldObj = self.Cast<IListField>();
                // UseMVODefault is cleared before NONE is stored, so the field holds NONE as a set
                // value and not through the default flag.
                colorFieldObj.UseMVODefault = false;
                colorFieldObj.Value = BR_ACCAUDIOEMPS_Lov.NONE.Key;
            }
        }

       
        [HostNode("Default", BR_ACCAUDIOEMPS.NAME)]
        [ReferSet(VirtualRadioModel.NAME)]
        public static string AnalogAccessoryEmphasis_Default(INode self)
        {
            // The default follows the same test: NONE under the restriction, otherwise the field's
            // DefaultOriginal.
            if (AnalogAccessoryEmphasis_OnlyNoneValid(self))
            {
                return BR_ACCAUDIOEMPS_Lov.NONE.Key;
            }
            return self.Cast<IListField>().DefaultOriginal;
        }

        /// <summary>
        /// Returns true only for two model/audio-type pairs: the first model group with repeater
        /// audio type FLATUA, or the second group with RXTXFLAT; every other combination returns
        /// false.
        /// </summary>
        private static bool AnalogAccessoryEmphasis_OnlyNoneValid(INode self)
        {
            bool flag = false;
            IListField listField = self.GetSibling<IListField>(BR_RPTRAUDIOTYPE.NAME);
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // If the repeater audio type sibling is absent, the flag stays false and the emphasis
            // field is unrestricted.
            if (listField != null)
            {
                // Example: a model in the first group with audio type RXTXFLAT fails both
                // branches, because RXTXFLAT only counts for the second group.
                if ((DeviceRelatedUtil.IsCypher(virtualRadioModel) || DeviceRelatedUtil.IsAbaco(virtualRadioModel) || DeviceRelatedUtil.IsInagua(virtualRadioModel)) && listField.Value == BR_RPTRAUDIOTYPE_Lov.FLATUA.Key)
                {
                    flag = true;
                }
                else if ((DeviceRelatedUtil.IsBandit(virtualRadioModel) || DeviceRelatedUtil.IsAndros(virtualRadioModel)) && listField.Value == BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key)
                {
                    flag = true;
                }       
            }
            return flag;
        }

        [HostNode("Editable", RC_BTDIGMICGAIN.NAME)]
        [HostNode("Visible", RC_BTDIGMICGAIN.NAME)]
        [HostNode("Applicable", RC_BTDIGMICGAIN.NAME)]
        [HostNode("Editable", RC_BTANAMICGAIN.NAME)]
        [HostNode("Visible", RC_BTANAMICGAIN.NAME)]
        [HostNode("Applicable", RC_BTANAMICGAIN.NAME)]
        [ProductCPVersionAttribute(Product = (ProductFamily.COMMON | ProductFamily.PARADISE))]
        [ReferSet(VirtualRadioModel.NAME)]
        [ReferSet(Radios.NAME)]
        public static bool AnalogMicGain_dB_Par_Applicable(INode self)
        {
            // Starts as applicable and is turned off by a single combined condition.
            bool result = true;
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // All three terms must hold to hide the gain fields: neither of the two named models
            // and the BT feature bit unchecked; either model alone keeps them on regardless of the
            // bit.
            if (!DeviceRelatedUtil.IsParadiseLight(virtualRadioModel) && !DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel) && !self.CreateRadioIdentityFields(false).BTFeatureBitChecked)
            {
                result = false;
            }
            return result;
        }

        [HostNode("Editable", RC_BTDIGMICGAIN.NAME)]
        [HostNode("Visible", RC_BTDIGMICGAIN.NAME)]
        [HostNode("Applicable", RC_BTDIGMICGAIN.NAME)]
        [HostNode("Editable", RC_BTANAMICGAIN.NAME)]
        [HostNode("Visible", RC_BTANAMICGAIN.NAME)]
        [HostNode("Applicable", RC_BTANAMICGAIN.NAME)]
        [ProductCPVersionAttribute(Product = (ProductFamily.COMMON | ProductFamily.PARADISE))]
        [ReferSet(Network.NAME)]
        public static bool AnalogMicGain_dB_Par_Editable(INode self)
        {
            bool result = true;
            // The same six Editable/Visible/Applicable rules also get this network-based answer: a
            // permanently discoverable network turns them off.
            if (self.CreateNetworkFields().PermanentDiscoverable)
            {
                result = false;
            }
            return result;
        }

        #region
        /// <summary>
        /// [R07.30.00]
        /// "BK_Cable Type"（Accessories.ACCY_3RDPPCBLMD）: hidden on Rajang models.
        /// </summary>
        [HostNode("Visible", ACCY_3RDPPCBLMD.NAME)]
        [ReferSet(Accessories.NAME)]
        [ReferSet(VirtualRadioModel.NAME)]
        [ProductCPVersionAttribute(Product = ProductFamily.CYPHER, Version = "-23.22.00")]
        public static bool CableType_Visible(INode self)
        {
            // The answer depends only on the model set; every model outside the named one shows
            // the field.
            IRecord virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            return !DeviceRelatedUtil.IsRajang(virtualRadioModelSet);
        }
        #endregion

        #region
        /// <summary>
        /// [24.245.00]
        /// </summary>
        [HostNode("Valid_Record", ACCY_DATARVTCHNL.NAME)]
        [ReferSet(ZoneItems.NAME)]
        [ReferSet(Personalities.ConventionalPersonality)]
        public static bool DataRevertChannel_valid(INode self, IRecord refRec)
        {
            // GetChildNotNull is used, so the zone item's personality reference field is expected
            // to exist on every record offered.
            IRefField refField = refRec.GetChildNotNull<IRefField>(ZP_PERSIT.NAME);
            // The reference must point into the conventional personality set; any other set fails
            // before the selected record is inspected.
            if (refField.CurReferSetType != Personalities.ConventionalPersonality)
            {
                self.SendInvalidError(CPSErrorCodes.DataRevertChannelIncompatible);
                return false;
            }
            // With no selected record, the remaining checks are skipped and the record is
            // accepted.
            if (refField.SelRecord != null)
            {
                IRecord selRecord = refField.SelRecord;
                // Checks run in order and stop at the first failure, so a non-analog receive-only
                // channel reports only the analog error.
                if (!selRecord.IsChannelATypeOf(ChannelTypes.AnalogConv))
                {
                    self.SendInvalidError(CPSErrorCodes.DataRevertNeedAnalog);
                    return false;
                }
                if (selRecord.GetChildNotNull<IBoolField>(CP_RXONLYEN.NAME).Value)
                {
                    self.SendInvalidError(CPSErrorCodes.DataRevertCannotRxOnly);
                    return false;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// "ACC-GPS Report En" is visible and applicable only when the radio is GPS capable.
        /// </summary>
        [HostNode("Visible", AC_GPIO1_ENABLEGPSREPORT.NAME)]
        [HostNode("Visible", AC_GPIO2_ENABLEGPSREPORT.NAME)]
        [HostNode("Visible", AC_GPIO3_ENABLEGPSREPORT.NAME)]
        [HostNode("Visible", AC_GPIO4_ENABLEGPSREPORT.NAME)]
        [HostNode("Visible", AC_GPIO6_ENABLEGPSREPORT.NAME)]
        [HostNode("Visible", AC_GPIO7_ENABLEGPSREPORT.NAME)]
        [HostNode("Visible", AC_GPIO8_ENABLEGPSREPORT.NAME)]
        [HostNode("Visible", AC_GPIO10_ENABLEGPSREPORT.NAME)]

        [HostNode("Applicable", AC_GPIO1_ENABLEGPSREPORT.NAME)]
        [HostNode("Applicable", AC_GPIO2_ENABLEGPSREPORT.NAME)]
        [HostNode("Applicable", AC_GPIO3_ENABLEGPSREPORT.NAME)]
        [HostNode("Applicable", AC_GPIO4_ENABLEGPSREPORT.NAME)]
        [HostNode("Applicable", AC_GPIO6_ENABLEGPSREPORT.NAME)]
        [HostNode("Applicable", AC_GPIO7_ENABLEGPSREPORT.NAME)]
        [HostNode("Applicable", AC_GPIO8_ENABLEGPSREPORT.NAME)]
        [HostNode("Applicable", AC_GPIO10_ENABLEGPSREPORT.NAME)]
         [ProductCPVersionAttribute(Product = (ProductFamily.COMMON | ProductFamily.PARADISE))]
        [ReferSet(Radios.NAME)]
        public static bool AC_GPIO_ENABLEGPSREPORT_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, false, false);
        }

        #region [R24.1.3.035]MBP-T and CP_CHANSELECTION1
        [HostNode("Valid_Record", MBPTTCHANSELECTION_ITEM1.NAME)]
        [HostNode("Valid_Record", MBPTTCHANSELECTION_ITEM2.NAME)]
        [HostNode("Valid_Record", MBPTTCHANSELECTION_ITEM3.NAME)]
        [HostNode("Valid_Record", MBPTTCHANSELECTION_ITEM4.NAME)]
        [HostNode("Valid_Record", MBPTTCHANSELECTION_ITEM5.NAME)]
        [HostNode("Valid_Record", MBPTTCHANSELECTION_ITEM6.NAME)]
        [HostNode("Valid_Record", MBPTTCHANSELECTION_ITEM7.NAME)]
        [ProductCPVersionAttribute(Product = (ProductFamily.COMMON | ProductFamily.PARADISE))]
        [ReferSet(ZoneItems.NAME, Optional = true)]
        [ReferSet(Personalities.ConventionalPersonality)]
        public static bool MBPTTCHANSELECTION_ValidRecord(INode self, IRecord refRec)
        {
            // The zone item is resolved to its personality; any non-digital personality falls
            // straight through to the error below.
            IRecord referPersonality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(refRec);
            if (referPersonality.IsDigitalChannel())
            {
                IBoolField rxOnlyField = referPersonality.GetChildNotNull<IBoolField>(CP_RXONLYEN.NAME);
                IBoolField edm625Field = referPersonality.GetChildNotNull<IBoolField>(CP_625EDMEN.NAME);
                IBoolField multiSiteField = referPersonality.GetChildNotNull<IBoolField>(CP_MLTSTPSNLTIND.NAME);
                IRefField scanRoamListField = referPersonality.GetChildNotNull<IRefField>(CP_SCNROAMLISTIT.NAME);
                // A digital personality is accepted only if receive-only, 6.25 EDM and multi-site
                // are all off and no scan/roam list is chosen; any one of them set gives the same
                // single error.
                if (!rxOnlyField.Value && !edm625Field.Value && !multiSiteField.Value
                    && scanRoamListField.Value == CP_SCNROAMLISTIT_Lov.NONE.Key)
                {
                    return true;
                }
            }
            self.SendInvalidError(CPSErrorCodes.L2SimulcastInvalid);
            return false;
        }
        #endregion


        #region [R24.1.3.037]/[R24.1.3.038] Remote Control/ACC Data
        [HostNode("Editable", RC_EXTDIGFX.NAME)]
        [ReferSet(ReferSetName.GeneralSettings)]
        [ProductCPVersionAttribute(Product = ProductFamily.MOTOTRBO)]
        public static bool DigitalAccessoryMicGain_dB_Mat_Editable(INode self)
        {
            // With digital mic AGC on, the gain is locked; the matching Valid rule also rejects
            // values moved away from the default.
            bool isDigitalMicAGC = self.CreateGeneralSettingsFields().DigitalMicAGC;
            return !isDigitalMicAGC;
        }

        [HostNode("Valid", RC_EXTDIGFX.NAME)]
        [ReferSet(VirtualRadioModel.NAME)]
        [ReferSet(ReferSetName.GeneralSettings)]
        [ProductCPVersionAttribute(Product = ProductFamily.MOTOTRBO)]
        public static bool DigitalAccessoryMicGain_dB_Mat_Valid(INode self)
        {
            bool canSaveOrNot = true;

            var idefSelf = self.Cast<IIntegerField>();
            bool isDigitalMicAGC = self.CreateGeneralSettingsFields().DigitalMicAGC;
            // The gain must equal DefaultOriginal while AGC is on; e.g., default 0 and value 3
            // fails, while AGC off allows any value.
            if (isDigitalMicAGC
                    && idefSelf.Value != idefSelf.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.DigitalOrAnalogAccessoryMicGainIncompatible);
                canSaveOrNot = false;
            }
            return canSaveOrNot;
        }

        #region[24.1.3.038]ACC Data
        [HostNode("Editable", RC_EXTANLGFX.NAME)]
        [ReferSet(ReferSetName.GeneralSettings)]
        [ProductCPVersionAttribute(Product = ProductFamily.VOLUME)]
        public static bool AnalogAccessoryMicGain_dB_Mat_Editable(INode self)
        {
            // Mirrors the digital pair, using the analog AGC setting and the analog error code.
            bool isAnalogMicAGC = self.CreateGeneralSettingsFields().AnalogMicAGC;
            return !isAnalogMicAGC;
        }

        [HostNode("Valid", RC_EXTANLGFX.NAME)]
        [ReferSet(ReferSetName.GeneralSettings)]
        [ReferSet(VirtualRadioModel.NAME)]
        [ProductCPVersionAttribute(Product = ProductFamily.VOLUME)]
        public static bool AnalogAccessoryMicGain_dB_Mat_Valid(INode self)
        {
            bool canSaveOrNot = true;

            var idefSelf = self.Cast<IIntegerField>();
            bool isAnalogMicAGC = self.CreateGeneralSettingsFields().AnalogMicAGC;
            // A stored value that differs from DefaultOriginal is rejected only while analog AGC
            // is on, so switching AGC on makes an earlier custom gain invalid.
            if (isAnalogMicAGC
                    && idefSelf.Value != idefSelf.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.AnalogAccessoryMicGainIncompatible);
                canSaveOrNot = false;
            }
            return canSaveOrNot;
        }
        #endregion
        #endregion

        #region [R23.22.00] Wireless Remote Control

        #region Revert Channel Test
        [HostNode("Valid_Record", BR_WLRVRTCI.NAME)]
        [ReferSet(ReferSetName.Zone)]
        [ReferSet(ZoneItems.NAME)]
        [ReferSet(Personalities.ConventionalPersonality)]
        public static bool RevertChannelList_ItemValid(INode self, IRecord record)
        {
            // The list holds analog zone-item UUIDs in zone order; the index of the checked record
            // in it is the position tested against the mode limits.
            List<string> m_analogERCList = new List<string>(20);
            IListField m_remoteControlMode = self.GetSiblingNotNull<IListField>(BR_WLREMCONMODE.NAME);

            // Zones are walked in the order the top-level zone set yields them, and so are their
            // items, which fixes each channel's position.
            foreach (IRecord item in self.GetRecSetOfTopLevel(ReferSetName.Zone))
            {
                var refRecords = item.GetChildNotNull<IRecSet>(ZoneItems.NAME);
                foreach (IRecord refRecord in refRecords)
                {
                    if (refRecord.GetChildNotNull<IRefField>(ZP_PERSIT.NAME).SelRecord.IsAnalogChannel())
                    {
                        m_analogERCList.Add(refRecord.UUID);
                        // The inner loop stops at the 21st analog entry, which then also stops the
                        // outer loop.
                        if (m_analogERCList.Count > 20)
                        {
                            break;
                        }
                    }
                }
                // The outer loop stops after any zone that brings the total to 15 or more; e.g.,
                // zones with 10 and 8 analog channels give 18 entries and the third zone is not
                // read.
                if (m_analogERCList.Count >= 15)
                {
                    break;
                }
            }
            // A record that is not analog, or that lies beyond the zones collected, is not in the
            // list and yields -1.
            int pos = m_analogERCList.IndexOf(record.UUID);
            if (pos < 0)
            {
                self.SendInvalidError(CPSErrorCodes.BR_WLRVRTCILACK);
                // Either the channel being edited is missing, or its channel type does not match with 'Remote Control Mode'.
                return false;
            }
            // Positions are zero-based, so position 4 is the fifth analog channel.
            return RevertChannelList_ItemValid_RemoteControlMode(self, m_remoteControlMode, pos);
        }

        /// <summary>
        /// The mode decides the highest allowed zero-based position; NONE rejects every record,
        /// whatever its position.
        /// </summary>
        private static bool RevertChannelList_ItemValid_RemoteControlMode(INode self, IListField RemoteControlMode, int position)
        {
            if (RemoteControlMode.Value == BR_WLREMCONMODE_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.BR_WLRVRTCILACK);
                // Remote Control Mode None (Please modify)
                return false;
            }
            else if (RemoteControlMode.Value == BR_WLREMCONMODE_Lov.DC.Key)
            {
                // DC allows positions 0 to 4; position 5, the sixth analog channel, fails.
                if (position >= 5)
                {
                    self.SendInvalidError(CPSErrorCodes.BR_WLRVRTCIDCMPCP);
                    // DC mode only supports 5 channels marked with a green point, please modify.
                    return false;
                }
            }
            else if (RemoteControlMode.Value == BR_WLREMCONMODE_Lov.TRC_7FREQUENCE.Key)
            {
                // This multi-frequency mode allows positions 0 to 6.
                if (position >= 7)
                {
                    self.SendInvalidError(CPSErrorCodes.BR_WLRVRTCITRCMPCP);
                    // Multi-Frequency 1-7 mode only supports 7 channels marked with green points, please modify.
                    return false;
                }
            }
            else
            {
                // Any other mode passes below position 15; from position 15 on, only the two
                // listed multi-frequency modes fail and the rest still pass.
                if (position >= 15)
                {
                    if (RemoteControlMode.Value == BR_WLREMCONMODE_Lov.TRC_15FREQUENCE.Key || RemoteControlMode.Value == BR_WLREMCONMODE_Lov.TRC_FREQUENCE.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.BR_WLRVRTCITRC15MPCP);//MPT1327 Framework supports up to 15 revert channels
                        // Multi-Frequency 1-15 and Multi-Frequency mode only supports 15 channels marked with green points, please modify.
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        #endregion

    }
}
