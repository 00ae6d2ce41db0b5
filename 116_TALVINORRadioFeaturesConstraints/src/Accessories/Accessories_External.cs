/*
 * Constraint rules for accessory settings. HostNode attributes tie each rule to a node path and a
 * role such as Editable, Valid, Valid_Record, Default or PassiveValueSetter, and ReferSet declares
 * the top-level record sets the rule reads. The four emphasis rules share one private predicate,
 * so locking, item validity, the default and the passive setter all agree on when only NONE is
 * allowed. Validators report each rejection through SendInvalidError with a specific error code
 * before returning false. The mic gain rules read GeneralSettings flags through small private
 * readers, and each flag both locks its gain field and limits it to its default.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using EntityModel_ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;
using System.Linq;


namespace TALVINOR.RadioFeatures.Constraints.Accessories
{
    [ConstraintSettingClass("Accessories", ConstraintLevel.External)]
    public static class Accessories_External
    {
        #region AnalogAccessoryEmphasis_Editable
        /// <summary>
        /// The field is editable only while more than NONE can be chosen. When the shared predicate
        /// holds, the default and the passive setter below force the value to NONE, so editing is
        /// switched off.
        /// </summary>
        [HostNode("Editable", BR_ACCAUDIOEMPS_Path.BR_ACCAUDIOEMPS)]
        [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
        public static bool AnalogAccessoryEmphasis_Editable(INode self)
        {
            return !AnalogAccessoryEmphasis_OnlyNoneValid(self);
        }

        #endregion

        #region AnalogAccessoryEmphasis_ItemValid
        [HostNode("Valid_ItemValue", BR_ACCAUDIOEMPS_Path.BR_ACCAUDIOEMPS)]
        [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
        public static bool AnalogAccessoryEmphasis_ItemValid(INode self, string value)
        {
            // The rule runs once per candidate list value. Under the restriction, any key other
            // than NONE, including a value saved earlier, is rejected with the error. Without the
            // restriction every value passes.
            bool ret = true;
            if (AnalogAccessoryEmphasis_OnlyNoneValid(self) && value != BR_ACCAUDIOEMPS_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.BRACCAUDIOEMPS_Permanently_Nea_Valid);
                ret = false;
            }
            return ret;
        }

        #endregion

        #region AnalogAccessoryEmphasis_ValueSetter
        [HostNode("PassiveValueSetter", BR_ACCAUDIOEMPS_Path.BR_ACCAUDIOEMPS, Enforced = false)]
        [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
        [ConsException(Source = ConsExceptionType.General)]
        public static void AnalogAccessoryEmphasis_ValueSetter(INode self)
        {
            // The value is written only when the predicate holds. Otherwise the current value is
            // left as it is.
            if (AnalogAccessoryEmphasis_OnlyNoneValid(self))
            {
                // If self is not a list field, the cast yields null and nothing is written.
                var listField = self as IListField;
                if (listField != null)
                {
                    // UseMVODefault is switched off before the NONE key is assigned, in that
                    // order.
                    listField.UseMVODefault = false;
                    listField.Value = BR_ACCAUDIOEMPS_Lov.NONE.Key;
                }
            }
        }

        #endregion

        #region AnalogAccessoryEmphasis_Default
        [HostNode("Default", BR_ACCAUDIOEMPS_Path.BR_ACCAUDIOEMPS)]
        [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
        public static string AnalogAccessoryEmphasis_Default(INode self)
        {
            // When the restriction holds, the default is NONE. Otherwise it is the list field's
            // DefaultOriginal, or null if self is not a list field.
            if (AnalogAccessoryEmphasis_OnlyNoneValid(self))
            {
                return BR_ACCAUDIOEMPS_Lov.NONE.Key;
            }
            return (self as IListField)?.DefaultOriginal;
        }
        #endregion

        /// <summary>
        /// Returns true when the device of the first VirtualRadioModel record and the sibling
        /// BR_RPTRAUDIOTYPE value form a restricted pair. The pairs are any device in the first
        /// group of three checks with FLATUA, or any device in the second group of two checks with
        /// RXTXFLAT. For example, a second-group device set to FLATUA gives false and the field
        /// stays free.
        /// </summary>
        private static bool AnalogAccessoryEmphasis_OnlyNoneValid(INode self)
        {
            bool ret = false;

            // If the sibling is absent or not a list field, the result stays false and no
            // restriction applies.
            var audioTypeField = self.GetSibling(BR_RPTRAUDIOTYPE_Path.BR_RPTRAUDIOTYPE) as IListField;
            // The first model record is the one that identifies the device for every check below.
            IRecord record = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            //Cypher /Inagua /Abaco device only support RXTXFLAT, other platforms are not restricted
            if (audioTypeField != null)
            {
                if ((DeviceRelatedUtil.IsCypher(record) || DeviceRelatedUtil.IsAbaco(record) || DeviceRelatedUtil.IsInagua(record))
                    && audioTypeField.Value == BR_RPTRAUDIOTYPE_Lov.FLATUA.Key)
                {
                    ret = true;
                }
                else if ((DeviceRelatedUtil.IsBandit(record) || DeviceRelatedUtil.IsAndros(record)) && audioTypeField.Value == BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key)
                {
                    ret = true;
                }
            }
            return ret;
        }

        #region AnalogMicGain_dB_Par_Applicable
	    /// <summary>
	    /// One method covers the Editable, Visible and Applicable roles of both mic gain fields, so
	    /// a false result switches off all six together.
	    /// </summary>
	    [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
	    [ReferSet(Radios_Path.Radios)]
	    [HostNode("Editable", Accessories_Path.RC_BTDIGMICGAIN)]
        [HostNode("Visible", Accessories_Path.RC_BTDIGMICGAIN)]
        [HostNode("Applicable", Accessories_Path.RC_BTDIGMICGAIN)]
        [HostNode("Editable", Accessories_Path.RC_BTANAMICGAIN)]
        [HostNode("Visible", Accessories_Path.RC_BTANAMICGAIN)]
        [HostNode("Applicable", Accessories_Path.RC_BTANAMICGAIN)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.Astro25_7_16_and_STP)]
        public static bool AnalogMicGain_dB_Par_Applicable(INode self)
        {
	        // The rule starts as true. Devices excluded by the two device checks keep true
	        // whatever the radio flag says.
	        var ret = true;
            var rec = self.GetRecSetOfTopLevel(VirtualRadioModel_Path.VirtualRadioModel)[0];
            // Paradise Light and Tahiti Plus do not apply the dependency
            //let them to be applicable as cfg file export controlled by SWCPS DeviceOption.
            if (!DeviceRelatedUtil.IsParadiseLight(rec) && !DeviceRelatedUtil.IsTahitiPlus(rec))
            {
                // RC_BTFTCK is read from the first Radios record. The as-cast assumes the field is
                // a bool field.
                var blutfunEnabled = self.GetRecSetOfTopLevel(Radios_Path.Radios)[0]
                    .GetField(Radios_Path.RC_BTFTCK) as IBoolField;
                if (!blutfunEnabled.Value)
                {
                    //Product must be selected and BT FuntionS must be enabled in the Radio cpcode
                    ret = false;
                }
            }
            return ret;
        }
        #endregion

        #region AnalogMicGain_dB_Par_Editable
	    /// <summary>
	    /// This rule is bound to the same six node/role pairs as the rule above, but it reads only
	    /// the first Network record and ignores the device type.
	    /// </summary>
	    [ReferSet(Network_Path.Network)]
	    [HostNode("Editable", Accessories_Path.RC_BTDIGMICGAIN)]
        [HostNode("Visible", Accessories_Path.RC_BTDIGMICGAIN)]
        [HostNode("Applicable", Accessories_Path.RC_BTDIGMICGAIN)]
        [HostNode("Editable", Accessories_Path.RC_BTANAMICGAIN)]
        [HostNode("Visible", Accessories_Path.RC_BTANAMICGAIN)]
        [HostNode("Applicable", Accessories_Path.RC_BTANAMICGAIN)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.Astro25_7_16_and_STP)]
        public static bool AnalogMicGain_dB_Par_Editable(INode self)
        {
	        var ret = true;
            var record = self.GetRecSetOfTopLevel(Network_Path.Network)[0];
            // A direct cast is used here, so a field of another type throws InvalidCastException
            // instead of giving null.
            IBoolField field = (IBoolField)record.GetField(SURC_BTPERMANENTDISCOVERABLEENABLE_Path.SURC_BTPERMANENTDISCOVERABLEENABLE);
            // While SURC_BTPERMANENTDISCOVERABLEENABLE is set, the rule returns false for both
            // gain fields in all three roles.
            if (field.Value)
            {
                ret = false;
            }
            return ret;
        }
        #endregion

        # region DataRevertChannel_Valid_Record
        [HostNode("Valid_Record", ACCY_DATARVTCHNL_Path.ACCY_DATARVTCHNL)]
        [ReferSet(ZoneItems_Path.ZoneItems)]
        [ReferSet(ConventionalPersonality_Path.ConventionalPersonality)]
        public static bool DataRevertChannel_valid(INode self, IRecord refRec)
        {
            var personalityRef = refRec.GetChild(ZP_PERSIT_Path.ZP_PERSIT) as IRefField;
            // The first check runs before any selected record is looked at: the reference must
            // currently point into the ConventionalPersonality set.
            if (personalityRef.CurReferSetType != ConventionalPersonality_Path.ConventionalPersonality)
            {
                self.SendInvalidError(CPSErrorCodes.DataRevertChannel_Permanently_Nea_Valid);
                return false;
            }

            // An item whose reference has no selected personality passes once the set type
            // matches.
            if (personalityRef.SelRecord != null)
            {
                var selOne = personalityRef.SelRecord;
                var conPers = selOne.GetChild(CP_PERSTYPE_Path.CP_PERSTYPE) as IListField;
                // Only the ANLGCONV and SELECT5 personality types are accepted. Any other type,
                // such as a digital one, gives the Conpers error.
                if (conPers.Value != CP_PERSTYPE_Lov.ANLGCONV.Key && conPers.Value != CP_PERSTYPE_Lov.SELECT5.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.DataRevertChannel_Conpers_Valid);
                    return false;
                }

                var defRxChann = selOne.GetChild(CP_RXONLYEN_Path.CP_RXONLYEN) as IBoolField;
                // A personality with CP_RXONLYEN set is refused even when its type is accepted.
                if (defRxChann.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.DataRevertChannel_DefRxChann_Valid);
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region AC_GPIO_ENABLEGPSREPORT_Visible
        /// <summary>
        /// Visible and Applicable for every listed GPIO GPS-report field. The decision is passed to
        /// GetGPSCapable with both flags false, so all these fields appear and disappear together.
        /// </summary>
        [ReferSet(Radios_Path.Radios)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.Astro25_7_16_and_STP)]
        [HostNode("Visible", Accessories_Path.AC_GPIO1_ENABLEGPSREPORT)]
        [HostNode("Visible", Accessories_Path.AC_GPIO2_ENABLEGPSREPORT)]
        [HostNode("Visible", Accessories_Path.AC_GPIO3_ENABLEGPSREPORT)]
        [HostNode("Visible", Accessories_Path.AC_GPIO4_ENABLEGPSREPORT)]
        [HostNode("Visible", Accessories_Path.AC_GPIO6_ENABLEGPSREPORT)]
        [HostNode("Visible", Accessories_Path.AC_GPIO7_ENABLEGPSREPORT)]
        [HostNode("Visible", Accessories_Path.AC_GPIO8_ENABLEGPSREPORT)]
        [HostNode("Visible", Accessories_Path.AC_GPIO10_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO1_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO2_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO3_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO4_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO6_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO7_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO8_ENABLEGPSREPORT)]
        [HostNode("Applicable", Accessories_Path.AC_GPIO10_ENABLEGPSREPORT)]
        public static bool AC_GPIO_ENABLEGPSREPORT_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, false, false);
        }
        #endregion

        #region MBPTTCHANSELECTION_ValidRecord
        /// <summary>
        /// ZoneItems is optional here. A zone item is accepted only when its personality is
        /// DGTLCONV6PT25, CP_RXONLYEN, CP_625EDMEN and CP_MLTSTPSNLTIND are all false, and the scan
        /// roam list reference equals NONE. For example, a DGTLCONV6PT25 personality with 625EDMEN
        /// on falls through to the error.
        /// </summary>
        [ReferSet(ZoneItems_Path.ZoneItems, Optional=true)]
        [ReferSet(ConventionalPersonality_Path.ConventionalPersonality)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.Astro25_7_16_and_STP)]
        [HostNode("Valid_Record", Accessories_Path.MBPTTCHANSELECTION_ITEM1)]
        [HostNode("Valid_Record", Accessories_Path.MBPTTCHANSELECTION_ITEM2)]
        [HostNode("Valid_Record", Accessories_Path.MBPTTCHANSELECTION_ITEM3)]
        [HostNode("Valid_Record", Accessories_Path.MBPTTCHANSELECTION_ITEM4)]
        [HostNode("Valid_Record", Accessories_Path.MBPTTCHANSELECTION_ITEM5)]
        [HostNode("Valid_Record", Accessories_Path.MBPTTCHANSELECTION_ITEM6)]
        [HostNode("Valid_Record", Accessories_Path.MBPTTCHANSELECTION_ITEM7)]
        public static bool MBPTTCHANSELECTION_ValidRecord(INode self, IRecord refRec)
        {
            // The helper resolves the personality record that the zone item refers to. The later
            // GetChild calls assume the result is not null.
            var conPers = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(refRec);
            var cp_pers = conPers.GetChild(CP_PERSTYPE_Path.CP_PERSTYPE) as IListField;
            if (cp_pers.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var rxOnlyEn = conPers.GetChild(CP_RXONLYEN_Path.CP_RXONLYEN) as IBoolField;
                var edmEn = conPers.GetChild(CP_625EDMEN_Path.CP_625EDMEN) as IBoolField;
                var mltstpSnlt = conPers.GetChild(CP_MLTSTPSNLTIND_Path.CP_MLTSTPSNLTIND) as IBoolField;
                var roamList = conPers.GetChild(CP_SCNROAMLISTIT_Path.CP_SCNROAMLISTIT) as IRefField;
                if (!rxOnlyEn.Value &&
                    !edmEn.Value &&
                    !mltstpSnlt.Value &&
                    roamList.Value == CP_SCNROAMLISTIT_Lov.NONE.Key)
                {
                    return true;
                }
            }
            // Every failing case, including a wrong personality type, reports this single error
            // code.
            self.SendInvalidError(CPSErrorCodes.PTT_selection_in_Necenull);
            return false;
        }
        #endregion

        #region DigitalAccessoryMicGain_dB_Mat_Editable

        /// <summary>
        /// Reads RC_DGTLMICAGCEN from the first GeneralSettings record, using a literal set name
        /// and field name rather than path constants.
        /// </summary>
        private static bool IsDigitalMicAGCEnabled(INode self)
        {
            return (self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_DGTLMICAGCEN") as IBoolField).Value;
        }

        /// <summary>
        /// For the product family named in ProductCPVersion, the RC_EXTDIGFX gain is read-only
        /// while digital mic AGC is on.
        /// </summary>
        [ReferSet(GeneralSettings_Path.GeneralSettings)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.EDACS)]
        [HostNode("Editable", Accessories_Path.RC_EXTDIGFX)]
        public static bool DigitalAccessoryMicGain_dB_Mat_Editable(INode self)
        {
            if (IsDigitalMicAGCEnabled(self))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region DigitalAccessoryMicGain_dB_Mat_Valid
        [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
        [ReferSet(GeneralSettings_Path.GeneralSettings)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.EDACS)]
        [HostNode("Valid", Accessories_Path.RC_EXTDIGFX)]
        public static bool DigitalAccessoryMicGain_dB_Mat_Valid(INode self)
        {
            // While AGC is on, only DefaultOriginal is valid. With a default of 0, a stored value
            // of 3 reports the error, while a stored 0 passes. While AGC is off, any value passes
            // this rule.
            var dMicGain = self as IIntegerField;
            if (IsDigitalMicAGCEnabled(self) && dMicGain.Value != dMicGain.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.DigitalAccessoryMicGain_dB_Cpt_Valid);
                return false;
            }

            return true;
        }
        #endregion

        #region AnalogAccessoryMicGain_dB_Pho_Editable

        /// <summary>
        /// Both readers take the first GeneralSettings record but different flags. RC_INTMICAGCEN
        /// gates the rules for one product family, and RP_EXTMICANAGC gates the rules for another.
        /// </summary>
        private static bool IsAnalogMicAGCEnabled(INode self)
        {
            return (self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_INTMICAGCEN") as IBoolField).Value;
        }

        private static bool IsAnalogAccessoryMicAGCEnabled(INode self)
        {
            return (self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RP_EXTMICANAGC") as IBoolField).Value;
        }


        /// <summary>
        /// RC_EXTANLGFX is locked while RP_EXTMICANAGC is on, for the product family in
        /// ProductCPVersion.
        /// </summary>
        [ReferSet(GeneralSettings_Path.GeneralSettings)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.Capricorn)]
        [HostNode("Editable", Accessories_Path.RC_EXTANLGFX)]
        public static bool AnalogAccessoryMicGain_dB_Pho_Editable(INode self)
        {
            if (IsAnalogAccessoryMicAGCEnabled(self))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region AnalogAccessoryMicGain_dB_Pho_Valid
        [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
        [ReferSet(GeneralSettings_Path.GeneralSettings)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.Capricorn)]
        [HostNode("Valid", Accessories_Path.RC_EXTANLGFX)]
        public static bool AnalogAccessoryMicGain_dB_Pho_Valid(INode self)
        {
            var aMicGain = self as IIntegerField;
            // A value that differs from DefaultOriginal while the accessory AGC flag is on is
            // rejected, which matches the editability rule above.
            if (IsAnalogAccessoryMicAGCEnabled(self) && aMicGain.Value != aMicGain.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.AnalogAccessoryMicGain_dB_Pho_Valid);
                return false;
            }

            return true;
        }
        #endregion

        #region AnalogAccessoryMicGain_dB_Mat_Editable
	    [ReferSet(GeneralSettings_Path.GeneralSettings)]
	    [ProductCPVersion(Product = EntityModel_ProductFamily.AstroControlStation)]
	    [HostNode("Editable", Accessories_Path.RC_EXTANLGFX)]
        public static bool AnalogAccessoryMicGain_dB_Mat_Editable(INode self)
        {
            // For this product family, the same RC_EXTANLGFX field is gated by RC_INTMICAGCEN
            // instead of RP_EXTMICANAGC.
            if (IsAnalogMicAGCEnabled(self))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region AnalogAccessoryMicGain_dB_Mat_Valid
        [ReferSet(GeneralSettings_Path.GeneralSettings)]
        [ReferSet(VirtualRadioModel_Path.VirtualRadioModel)]
        [ProductCPVersion(Product = EntityModel_ProductFamily.AstroControlStation)]
        [HostNode("Valid", Accessories_Path.RC_EXTANLGFX)]
        public static bool AnalogAccessoryMicGain_dB_Mat_Valid(INode self)
        {
            var aMicGain = self as IIntegerField;
            // This rule reports the same error code as the analog rule for the other family, so
            // both show the same message.
            if (IsAnalogMicAGCEnabled(self) && aMicGain.Value != aMicGain.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.AnalogAccessoryMicGain_dB_Pho_Valid);
                return false;
            }
            return true;
        }
        #endregion

        #region RevertChannelList_ItemValid

        [HostNode("Valid_Record", BR_WLRVRTCI_Path.BR_WLRVRTCI)]
        [ReferSet(Zone_Path.Zone)]
        [ReferSet(ZoneItems_Path.ZoneItems)]
        [ReferSet(ConventionalPersonality_Path.ConventionalPersonality)]
        public static bool RevertChannelList_ItemValid(INode self, IRecord record)
        {
            // Collects the UUIDs of analog conventional zone items, zone by zone in set order. A
            // record's index in this list is the position that the remote mode limits below are
            // checked against.
            var allChannels = new List<string>();
            var remoteMode = self.GetSibling(BR_WLREMCONMODE_Path.BR_WLREMCONMODE) as IListField;

           var zones = self.GetRecSetOfTopLevel(Zone_Path.Zone);
           // With the limit at 15, each zone contributes at most 20 items, and collection stops
           // after the first zone that brings the total to 15 or more. For example, with 10 items
           // in zone one and 12 in zone two, the total reaches 22 and later zones are never read.
           var maxChannels = 15;

            foreach (IRecord zone in zones)
            {
                var zoneItemsReadord = zone.GetChild(ZoneItems_Path.ZoneItems);
                // Each zone item counts only when the personality selected by its ZP_PERSIT
                // reference has the ANLGCONV channel type.
                var analogOnlyZoneItemList = ((IRecSet)zoneItemsReadord).Where(c => FieldValueRelatedUtil.GetChannelType(((IRefField)c.GetChild(ZP_PERSIT_Path.ZP_PERSIT)).SelRecord) == CP_PERSTYPE_Lov.ANLGCONV.Key).Select(c => c.UUID);
                // ToArray runs the lazy query for the current zone before the running total is
                // checked.
                var analogOnlyZoneItemArray = analogOnlyZoneItemList.Take(maxChannels+5).ToArray();
                allChannels.AddRange(analogOnlyZoneItemArray);
                if (allChannels.Count >= maxChannels) break;
            }
            // A record that lies in a zone after the cut-off, or that is not analog, is not found
            // and is rejected with the general error.
            int pos = allChannels.IndexOf(record.UUID);
            if (pos < 0)
            {
                self.SendInvalidError(CPSErrorCodes.Channel_Not_Allow_In_RevertChan);
                return false;
            }
            // The position check comes before the mode check, so with mode NONE every record
            // fails, whether or not it was found, with the same code.
            if (remoteMode.Value == BR_WLREMCONMODE_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.Channel_Not_Allow_In_RevertChan);
                return false;
            }
            // The limits are zero-based positions: DC allows positions 0 to 4, the 7-frequency
            // mode allows 0 to 6, and the 15-frequency mode and TRC_FREQUENCE allow 0 to 14. For
            // example, a record at position 17 in the example above fails under TRC_FREQUENCE.
            if (remoteMode.Value == BR_WLREMCONMODE_Lov.DC.Key)
            {
                if (pos >= 5)
                {
                    self.SendInvalidError(CPSErrorCodes.Channel_5_Not_Allow_In_RevertChan);
                    return false;
                }
            }
            else if (remoteMode.Value == BR_WLREMCONMODE_Lov.TRC_7FREQUENCE.Key)
            {
                if (pos >= 7)
                {
                    self.SendInvalidError(CPSErrorCodes.Channel_7_Not_Allow_In_RevertChan);
                    return false;
                }
            }
            else if (remoteMode.Value == BR_WLREMCONMODE_Lov.TRC_15FREQUENCE.Key || remoteMode.Value == BR_WLREMCONMODE_Lov.TRC_FREQUENCE.Key)
            {
                if (pos >= 15)
                {
                    self.SendInvalidError(CPSErrorCodes.Channel_15_Not_Allow_In_RevertChan);
                    return false;
                }
            }
            // Remote modes other than the four checked above set no position limit, so any found
            // record passes.
            return true;
        }
        #endregion
    }
}
