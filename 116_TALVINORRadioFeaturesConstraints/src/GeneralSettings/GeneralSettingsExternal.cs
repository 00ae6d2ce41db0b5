/*
 * Computes constraint values for general radio settings. Each public static method is bound by
 * HostNode attributes to one or more host fields and a property such as Min, Max, Visible,
 * Applicable, Editable, Valid, Valid_Record, Valid_ItemValue, Default or RangeSection. ReferSet
 * and ProductCPVersion attributes declare the record sets each handler reads and the product
 * families or versions it serves. A handler receives the INode of the field being evaluated and
 * reads that field, its siblings, the virtual radio model record or the radio identity fields from
 * CreateRadioIdentityFields, then returns the value. Validators call SendInvalidError with an
 * error code before returning false. The password handlers share private helpers that run
 * Assert4Digits first and then add model-specific range checks.
 */
using BL.Core.Interface;
using System;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints.GeneralSettings.External;
using TALVINOR.RadioFeatures.Constraints.Radios.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings
{
    #region General Setttings Begin

    /// <summary>
    /// Registers the class as the GeneralSettings constraint set at product level. The class has no
    /// fields, so each handler works only from the node it is given and from records reachable
    /// through that node.
    /// </summary>
    [ConstraintSettingClass("GeneralSettings", ConstraintLevel.Product)]
    public static class GeneralSettingsExternal
    {
        #region FPD specific constraints
        /// <summary>
        /// The DC power handlers come in min/max pairs that differ only in the power index they
        /// pass to the RS helpers. This pair uses index 2 for BR_DCTXPWER2, the next pair uses 1
        /// for BR_DCTXPWER1 and BR_DCTXPOWER3, and the last uses 3 for BR_DCTXPWER12V.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "BR_DCTXPWER2")]
        #region Begin 900MHzTXLowPower_DC constraint handler methods
        public static decimal S_900MHzTXLowPower_DC_Min(INode self)
        {
            // The cast requires the host node to be a decimal field; both branches below read from
            // it.
            IDecimalField thisField = self.Cast<IDecimalField>();
            // When MVOApplicable is true, the bound comes from the radio identity fields.
            // Otherwise the field keeps the minimum it was defined with.
            if (thisField.MVOApplicable)
            {
                return GetMinPowerFromRS(self, 2);
            }

            // MinOriginal is the field's own unadjusted lower bound, so a field with MVOApplicable
            // false is never narrowed by the radio.
            return thisField.MinOriginal;
        }

        [ReferSet("Radios")]
        [HostNode("Max", "BR_DCTXPWER2")]
        public static decimal S_900MHzTXLowPower_DC_Max(INode self)
        {
            // Same branch as the Min handler, so both ends of the range always come from the same
            // source for a given MVOApplicable value.
            IDecimalField thisField = self.Cast<IDecimalField>();
            if (thisField.MVOApplicable)
            {
                return GetMaxPowerFromRS(self, 2);
            }

            return thisField.MaxOriginal;
        }
        #endregion end 900MHzTXLowPower_DC constraint handler methods

        /// <summary>
        /// Two host nodes share this handler, so BR_DCTXPWER1 and BR_DCTXPOWER3 always get
        /// identical limits from power index 1.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "BR_DCTXPWER1")]
        [HostNode("Min", "BR_DCTXPOWER3")]
        #region Begin 800MHzTXLowPower_DC constraint handler methods
        public static decimal S_800MHzTXLowPower_DC_Min(INode self)
        {
            IDecimalField thisField = self.Cast<IDecimalField>();
            if (thisField.MVOApplicable)
            {
                return GetMinPowerFromRS(self, 1);
            }

            return thisField.MinOriginal;
        }

        [ReferSet("Radios")]
        [HostNode("Max", "BR_DCTXPWER1")]
        [HostNode("Max", "BR_DCTXPOWER3")]
        public static decimal S_800MHzTXLowPower_DC_Max(INode self)
        {
            IDecimalField thisField = self.Cast<IDecimalField>();
            if (thisField.MVOApplicable)
            {
                return GetMaxPowerFromRS(self, 1);
            }

            return thisField.MaxOriginal;
        }
        #endregion end 800MHzTXLowPower_DC constrant handler methods

        /// <summary>
        /// The 12V field reads power index 3, the only caller of that index in this class.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "BR_DCTXPWER12V")]
        #region Begin DCTXPower12V_W constraint handler methods
        public static decimal DCTXPower12V_W_Min(INode self)
        {
            IDecimalField thisField = self.Cast<IDecimalField>();
            if (thisField.MVOApplicable)
            {
                return GetMinPowerFromRS(self, 3);
            }

            return thisField.MinOriginal;
        }
        
        [ReferSet("Radios")]
        [HostNode("Max", "BR_DCTXPWER12V")]
        public static decimal DCTXPower12V_W_Max(INode self)
        {
            IDecimalField thisField = self.Cast<IDecimalField>();
            if (thisField.MVOApplicable)
            {
                return GetMaxPowerFromRS(self, 3);
            }

            return thisField.MaxOriginal;
        }
        #endregion end DCTXPower12V_W constraint handler methods

        #endregion end FPD specific constraints

        #region Tinmoth Constraints

        /// <summary>
        /// One handler serves both the high and the low power field on index 2. VirtualRadioModel
        /// is listed because DependsOnRSPower looks up the model record.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Min", "RC_TXHGHPWR2")]
        [HostNode("Min", "RC_TXLOWPWR2")]
        #region Begin 900MHzTXLowPower_W constraint handler methods
        public static decimal S_900MHzTXLowPower_W_Min(INode self)
        {
            if (DependsOnRSPower(self))
            {   // TinmothNeo and Paradise languages have per radio Tx power values. On these radios,
                // CPS and CPSE should still get a 100 - 500 range from the RS not the 0-5.0 field limits
                return GetMinPowerFromRS(self, 2);
            }

            // Reached for Tonga, Tonga plus and Malta refresh models, and for any model whose
            // field has MVOApplicable false.
            return self.Cast<IDecimalField>().MinOriginal;
        }

        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Max", "RC_TXHGHPWR2")]
        [HostNode("Max", "RC_TXLOWPWR2")]
        public static decimal S_900MHzTXLowPower_W_Max(INode self)
        {
            // Uses the same decision as the Min handler, so the RS range and the field range are
            // never mixed within one field.
            if (DependsOnRSPower(self))
            {
                return GetMaxPowerFromRS(self, 2);
            }

            return self.Cast<IDecimalField>().MaxOriginal;
        }
        #endregion end 900MHzTXLowPower_W constraint handler methods

        /// <summary>
        /// Index 1 counterpart of the handlers above, covering RC_TXHGHPWR1 and RC_TXLOWPWR1.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Min", "RC_TXHGHPWR1")]
        [HostNode("Min", "RC_TXLOWPWR1")]
        #region Begin 800MHzTXLowPower_W constraint handler methods
        public static decimal S_800MHzTXLowPower_W_Min(INode self)
        {
            if (DependsOnRSPower(self))
            {  // TinmothNeo and Paradise languages have per radio Tx power values. On these radios,
                // CPS and CPSE should still get a 100 - 500 range from the RS not the 0-5.0 field limits
                return GetMinPowerFromRS(self, 1);
            }

            return self.Cast<IDecimalField>().MinOriginal;
        }

        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Max", "RC_TXHGHPWR1")]
        [HostNode("Max", "RC_TXLOWPWR1")]
        public static decimal S_800MHzTXLowPower_W_Max(INode self)
        {
            if (DependsOnRSPower(self))
            {
                return GetMaxPowerFromRS(self, 1);
            }

            return self.Cast<IDecimalField>().MaxOriginal;
        }
        #endregion end 800MHzTXLowPower_W constraint handler methods

        /// <summary>
        /// Chooses between the radio's power range and the field's own limits. Any Tonga, Tonga
        /// plus or Malta refresh model always yields false regardless of MVOApplicable. Every other
        /// model yields the field's MVOApplicable flag. For example, a non-Tonga model with
        /// MVOApplicable true returns true, and the caller takes the limit from GetMinPowerFromRS
        /// or GetMaxPowerFromRS.
        /// </summary>
        private static bool DependsOnRSPower(INode self)
        {
            bool result = false;
            // This lookup needs the VirtualRadioModel set, which is why every caller declares
            // ReferSet("VirtualRadioModel").
            IRecord virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            bool tonga = DeviceRelatedUtil.IsAnyTonga(virtualRadioModelSet) || DeviceRelatedUtil.IsMaltaRefresh(virtualRadioModelSet) || DeviceRelatedUtil.IsTongaPlus(virtualRadioModelSet);
            if (tonga)
            {
                result = false;
            }
            else
            {
                // The cast uses the base IField here, so the same check serves any field type that
                // exposes MVOApplicable.
                bool mvoAppPin = self.Cast<IField>().MVOApplicable;
                result = mvoAppPin;
            }
            return result;
        }

        /// <summary>
        /// Builds the radio identity fields on every call, with nothing cached, and returns the
        /// minimum power stored for the given index. Callers in this class pass only 1, 2 or 3.
        /// </summary>
        private static decimal GetMinPowerFromRS(INode self, int id)
        {
            IRadioFields RFields = self.CreateRadioIdentityFields(false);
            return RFields.GetMinPower(id);
        }

        /// <summary>
        /// Maximum counterpart of GetMinPowerFromRS, using the same index numbering, so a Min/Max
        /// pair sharing an index reads one range.
        /// </summary>
        private static decimal GetMaxPowerFromRS(INode self, int id)
        {
            IRadioFields RFields = self.CreateRadioIdentityFields(false);
            return RFields.GetMaxPower(id);
        }

        #region LMS Begin RC_LIMTXPOW_W constraint handler methods

        /// <summary>
        /// Serves RC_DMTPL and RC_LIMTXPOW, and depends on the voting mode set in the same record.
        /// With the Max handler below, the range is the radio's index 1 power range in every mode
        /// except digital satellite receiver, where it is the fixed range 0 to 100.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "RC_DMTPL")]
        [HostNode("Min", "RC_LIMTXPOW")]
        #region Begin RC_LIMTXPOW_W constraint handler methods
        public static decimal RC_LIMTXPOW_W_Min(INode self)
        {
            // The voting mode is read from the sibling BR_VOTINGMODE list field in the same record
            // as this node.
            var votingMode = self.GetSiblingNotNull<IListField>("BR_VOTINGMODE").Value;
            // String comparison against the list key; any value other than the digital satellite
            // receiver key takes the radio's power limit.
            if (votingMode != BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                IRadioFields RFields = self.CreateRadioIdentityFields(false);
                return RFields.GetMinPower(1);
            }
            // Digital satellite receiver mode has a fixed lower bound of 0.
            return 0;
        }

        [ReferSet("Radios")]
        [HostNode("Max", "RC_DMTPL")]
        [HostNode("Max", "RC_LIMTXPOW")]
        public static decimal RC_LIMTXPOW_Power_W_Max(INode self)
        {
            var votingMode = self.GetSiblingNotNull<IListField>("BR_VOTINGMODE").Value;
            // Must match the Min handler's test, or the two bounds would come from different
            // sources for the same mode.
            if (votingMode != BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                IRadioFields RFields = self.CreateRadioIdentityFields(false);
                return RFields.GetMaxPower(1);
            }
            // Fixed upper bound in digital satellite receiver mode, giving the range 0 to 100.
            return 100;
        }
        #endregion end RC_LIMTXPOW_W constraint handler methods
        #endregion LMS End RC_LIMTXPOW_W constraint handler methods

        #region Tinmoth Discrete Constraints

        /// <summary>
        /// The backup repeater setting is shown and applicable only when Is32MRepeater holds.
        /// DeviceInfo and VirtualRadioModel are listed as sets that check can read.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Applicable", "BR_BACKUPREPEN")]
        [HostNode("Visible", "BR_BACKUPREPEN")]
        public static bool BackupRepeaterConnected_FlashSize_Visible (INode self)
        {
            return self.Is32MRepeater();
        }

        /// <summary>
        /// The voting mode, BR_VSF and BR_VRPID use the same Is32MRepeater test, so all three
        /// appear and disappear together.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "BR_VOTINGMODE")]
        [HostNode("Visible", "BR_VSF")]
        [HostNode("Visible", "BR_VRPID")]
        [HostNode("Applicable", "BR_VOTINGMODE")]
        [HostNode("Applicable", "BR_VSF")]
        [HostNode("Applicable", "BR_VRPID")]
        public static bool Mode_FlashSize_Visible (INode self)
        {
            return self.Is32MRepeater();
        }

        #region Begin DesiredChannel constraint handler methods
        /// <summary>
        /// Here refRecord is a channel item, so the code first walks up to its enclosing Zone
        /// record. A channel that sits in a channel-pool zone is rejected with error 11017.
        /// </summary>
        [HostNode("Valid_Record", "RC_DSGPWRUPCHANITEM")]
        [ReferSet("Zone")]
        public static bool DesiredChannel_ValidRecord (INode self, IRecord refRecord)
        {
            // GetIntraTopSetRecord("Zone") finds the zone that owns the referenced item; the
            // channel-pool test is made on that zone, not on the item.
            bool isVirutalZone = refRecord.GetIntraTopSetRecord("Zone").IsZoneAChannelPool();

            if (isVirutalZone)
            {
                self.SendInvalidError(CPSErrorCodes.VALIDATION_ERROR_11017);
            }

            // The error is sent before returning, so a rejection always carries 11017 and an
            // accepted record sends nothing.
            return !isVirutalZone;
        }
        #endregion end DesiredChannel constraint handler methods

        #region Begin DesiredChannel_Zone constraint handler methods
        /// <summary>
        /// Unlike DesiredChannel_ValidRecord, refRecord is the zone itself, so it is tested
        /// directly and a failure reports 11016.
        /// </summary>
        [HostNode("Valid_Record", "RC_DSGPWRUPCHANITEM_Zone")]
        [ReferSet("Zone")]
        public static bool RC_DSGPWRUPCHANITEM_Zone_ValidRecord (INode self, IRecord refRecord)
        {
            bool isVirutalZone = refRecord.IsZoneAChannelPool();

            if (isVirutalZone)
            {
                self.SendInvalidError(CPSErrorCodes.VALIDATION_ERROR_11016);
            }

            return !isVirutalZone;
        }
        #endregion end DesiredChannel_Zone constraint handler methods

        #region Tinmoth Discrete Constraints: DTMF Tone Enable & DTMF ACTIVATION DURATION
        /// <summary>
        /// A single handler drives Editable, Applicable and Visible for both the DTMF tone enable
        /// and the activation duration fields. Both fields follow the radio's DTMF capability flag
        /// together.
        /// </summary>
        [HostNode("Editable", "RC_DTMFTONEEN"), HostNode("Editable", "RC_DTMFACTDUR"),
         HostNode("Applicable", "RC_DTMFTONEEN"), HostNode("Visible", "RC_DTMFTONEEN"),
         HostNode("Applicable", "RC_DTMFACTDUR"), HostNode("Visible", "RC_DTMFACTDUR"),
         ReferSet("Radios")]
        public static bool RC_DTMFTONEEN_Editable(INode self)
        {
            // Radio identity fields are built with false, as everywhere in this class, and
            // FD_DTMFCAPBL is returned unchanged.
            IRadioFields RFields = self.CreateRadioIdentityFields(false);
            bool dtmf = RFields.FD_DTMFCAPBL;
            return dtmf;

        }
        #endregion

        #endregion
        #endregion end Tinmoth Constraints

        #region Begin Paradise Constraints
        #region text msg alert timer
        /// <summary>
        /// The Product flags are combined with |, so this handler covers Paradise and Timor-P. It
        /// drives all three properties of both text message fields.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE | ProductFamily.TIMOR_P)]
        [HostNode("Visible", "SURC_TXTMSGALTTNDUR"), HostNode("Applicable", "SURC_TXTMSGALTTNDUR"), HostNode("Editable", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Visible", "SURC_DELETEALLTEXTMESSAGES"), HostNode("Applicable", "SURC_DELETEALLTEXTMESSAGES"), HostNode("Editable", "SURC_DELETEALLTEXTMESSAGES")]
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        public static bool TextMessageAlertToneDuration_min_Par_Visible(INode self)
        {
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            bool paradiseTierA = DeviceRelatedUtil.IsParadiseTierA(virtualRadioModel);
            // Hides only when the model is Tahiti plus or Paradise tier A and the radio is not
            // text-message capable. For example, a tier A model without text messaging returns
            // false, while a model that is neither type always returns true.
            bool hide = (DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel) || paradiseTierA) && !DeviceRelatedUtil.GetTextMsgCapable(self);
            return !hide;
        }

        /// <summary>
        /// The Paradise Light variant has no model test and follows text message capability alone.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE_LIGHT)]
        [HostNode("Visible", "SURC_TXTMSGALTTNDUR"), HostNode("Applicable", "SURC_TXTMSGALTTNDUR"), HostNode("Editable", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Visible", "SURC_DELETEALLTEXTMESSAGES"), HostNode("Applicable", "SURC_DELETEALLTEXTMESSAGES"), HostNode("Editable", "SURC_DELETEALLTEXTMESSAGES")]
        [ReferSet("Radios")]
        public static bool TextMessageAlertToneDuration_min_ParLight_Visible(INode self)
        {
            return DeviceRelatedUtil.GetTextMsgCapable(self);
        }
        #endregion
        /// <summary>
        /// GPS enable is visible and applicable on Paradise and Paradise Light according to
        /// GetGPSCapable.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE)]
        [ProductCPVersion(Product = ProductFamily.PARADISE_LIGHT)]
        [HostNode("Visible", "GPS_GPSEN"), HostNode("Applicable", "GPS_GPSEN")]
        #region Begin GPSEna_Par,GPSEna_ParLgt constraint handler methods
        [ReferSet("Radios")]
        public static bool Save_Par_Visible (INode self)
        {
            // This call passes false for both flags. The Neo handler Save_Mat_Visible passes true
            // for the first flag, and GNSSCFGCMPBLK_USERSELECTION_Visible repeats this exact call.
            bool result = DeviceRelatedUtil.GetGPSCapable(self, false, false);

            return result;
        }
        #endregion end GPSEna_Par,GPSEna_ParLgt constraint handler methods
        #endregion

        #region Begin Paradise LLama Constraints

        /// <summary>
        /// On Neo, the LRR request fields and GPS enable share one visibility and applicability
        /// result.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.NEO)]
        [HostNode("Visible", "RC_SAVEPLRRPREQ"), HostNode("Applicable", "RC_SAVEPLRRPREQ"),
         HostNode("Visible", "RC_DELPERSISLRRPREQ"), HostNode("Applicable", "RC_DELPERSISLRRPREQ"),
         HostNode("Visible", "GPS_GPSEN"),HostNode("Applicable", "GPS_GPSEN")]
        #region Begin SavePointLRRConfig_Mat, DeletePersistedLRRRequests_Mat and GPSEna_Mat constraint handler methods
        [ReferSet("Radios")]
        public static bool Save_Mat_Visible (INode self)
        {
            bool result = DeviceRelatedUtil.GetGPSCapable(self, true, false);

            return result;
        }
        #endregion end SavePointLRRConfig_Mat, DeletePersistedLRRRequests_Mat and GPSEna_Mat constraint handler methods

        #region Tinmoth End Time Constraints
        /// <summary>
        /// BR_VCTIMER and BR_FVRID follow the same Is32MRepeater test as the voting mode fields
        /// above.
        /// </summary>
        [HostNode("Visible", "BR_VCTIMER"), HostNode("Applicable", "BR_VCTIMER"),
         HostNode("Visible", "BR_FVRID"), HostNode("Applicable", "BR_FVRID"),
         ReferSet("Radios"), ReferSet("DeviceInfo"), ReferSet("VirtualRadioModel")]
        public static bool BR_VCTIMER_FlashSize_Visible(INode self)
        {
            return self.Is32MRepeater();
        }
        #endregion

        /// <summary>
        /// Sets the default minimum speaker volume to the radio's MinVolumeLevel, the same lower
        /// value RangeSection uses when not muted.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE | ProductFamily.PARADISE_LIGHT | ProductFamily.TIMOR_P)]
        [HostNode("Default", "RC_MINVOL")]
        [ReferSet("Radios")]
        #region Begin MinSpeakerVolumeLevel_dB_Par constraint handler methods
        public static Int32 MinSpeakerVolumeLevel_dB_Par_default (INode self)
        {
            return self.CreateRadioIdentityFields(false).MinVolumeLevel;
        }

        /// <summary>
        /// Returns the allowed range as a single section, an array holding one {min, max} pair.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE | ProductFamily.PARADISE_LIGHT | ProductFamily.TIMOR_P)]
        [HostNode("RangeSection", "RC_MINVOL")]
        [ReferSet("Radios")]
        public static Int32[][] MinSpeakerVolumeLevel_dB_Par_RangeSection(INode self)
        {
            int min = 0, max = 0;
            IBoolField RC_MINVOL_MUTED = self.GetSiblingNotNull<IBoolField>("RC_MINVOL_MUTED");
            // When the sibling RC_MINVOL_MUTED is set, the field's own original range applies.
            // Otherwise the radio's minimum and maximum volume levels bound it.
            if (RC_MINVOL_MUTED.Value)
            {
                IIntegerField thisField = self.Cast<IIntegerField>();
                min = thisField.MinOriginal;
                max = thisField.MaxOriginal;
            }
            else
            {
                IRadioFields RFields = self.CreateRadioIdentityFields(false);
                min = RFields.MinVolumeLevel;
                max = RFields.MaxVolumeLevel;
            }

            // Section value
            int[][] result = new int[1][];
            // For example, a radio reporting volume levels 2 and 10 while not muted produces {{2,
            // 10}}.
            result[0] = new int[] { min, max };
            return result;
        }
        #endregion end MinSpeakerVolumeLevel_dB_Par constraint handler methods

        #region Mat GNSS 2110 GE Constraints

        /// <summary>
        /// This Paradise entry carries the version "-21.10.00" and also covers Paradise Light with
        /// no version. The eight-slot handler below carries "21.10.00" for Paradise, and its logic
        /// differs only in the number of slots.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE, Version = "-21.10.00")]
        [ProductCPVersion(Product = ProductFamily.PARADISE_LIGHT)]
        [ReferSet("Radios")]
        [HostNode("Valid_ItemValue", "GNSSCFGCMPBLK_USERSELECTION")]
        #region Begin GNSSCFGCMPBLK_USERSELECTION constraint handler methods
        public static bool GNSSCFGCMPBLK_USERSELECTION_Valid(INode self, string value)
        {
            var GNSSUserCombination = self.Cast<IListField>();
            // Converts the displayed choice string into its stored CP value so it can be compared
            // with the integer combination slots.
            var GNSSCombin = GNSSUserCombination.ValueChoiceMap.FindCPValueByStringValue(value);
            // The combination slots are read from the first Radios record, not from the node's own
            // record.
            var Firstrecord = GNSSUserCombination.GetFirstRecordOfTopLevel("Radios");
            var GNSSCombinationIntList = new[]
            {
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION1"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION2"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION3"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION4")
            };
            // A choice of 0 is valid only while every slot is 0. For example, slots {0,0,0,0}
            // accept it, but slots {5,0,0,0} send the error and return false.
            if (GNSSCombin == 0)
            {
                if (GNSSCombinationIntList.All(f => f.Value == 0))
                {
                    return true;
                }
                self.SendInvalidError(CPSErrorCodes.GNSSCFGCMPBLK_USERSELECTION_INVALIDITEM_ERROR);
                return false;
            }
            // A non-zero choice must equal one of the slots. For example, 5 with slots {3,5,0,0}
            // passes, while 7 sends the error.
            if (GNSSCombinationIntList.Any(f => f.Value == GNSSCombin))
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.GNSSCFGCMPBLK_USERSELECTION_INVALIDITEM_ERROR);
            return false;
        }
        #endregion end GNSSCFGCMPBLK_USERSELECTION constraint handler methods

        [ProductCPVersion(Product = ProductFamily.PARADISE, Version = "21.10.00")]
        [HostNode("Valid_ItemValue", "GNSSCFGCMPBLK_USERSELECTION")]
        [ReferSet("Radios")]
        #region Begin GNSSCFGCMPBLK_USERSELECTION_ver_2110GE constraint handler methods
        public static bool GNSSCFGCMPBLK_USERSELECTION_Valid_ver_2110GE(INode self, string value)
        {
            var GNSSUserCombination = self.Cast<IListField>();
            var GNSSCombin = GNSSUserCombination.ValueChoiceMap.FindCPValueByStringValue(value);
            var Firstrecord = GNSSUserCombination.GetFirstRecordOfTopLevel("Radios");
            // Eight slots are checked here instead of four, with the same 0 and match rules as the
            // handler above.
            var GNSSCombinationIntList = new[]
            {
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION1"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION2"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION3"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION4"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION5"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION6"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION7"),
                Firstrecord.GetFieldNotNull<IIntegerField>("GNSSCFGCMPBLK_GNSSCOMBINATION8")
            };
            if (GNSSCombin == 0)
            {
                if (GNSSCombinationIntList.All(f => f.Value == 0))
                {
                    return true;
                }
                self.SendInvalidError(CPSErrorCodes.GNSSCFGCMPBLK_USERSELECTION_INVALIDITEM_ERROR);
                return false;
            }
            if (GNSSCombinationIntList.Any(f => f.Value == GNSSCombin))
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.GNSSCFGCMPBLK_USERSELECTION_INVALIDITEM_ERROR);
            return false;
        }
        #endregion end GNSSCFGCMPBLK_USERSELECTION_ver_2110GE constraint handler methods


        /// <summary>
        /// The GNSS selection list uses the same GPS capability test as Save_Par_Visible.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE | ProductFamily.PARADISE_LIGHT)]
        [HostNode("Visible", "GNSSCFGCMPBLK_USERSELECTION"),
        HostNode("Applicable", "GNSSCFGCMPBLK_USERSELECTION")]
        [ReferSet("Radios")]
        #region Begin GNSSCFGCMPBLK_USERSELECTION_Visible constraint handler methods
        public static bool GNSSCFGCMPBLK_USERSELECTION_Visible(INode self)
        {
            bool result = DeviceRelatedUtil.GetGPSCapable(self, false, false);

            return result;
        }
        #endregion end GNSSCFGCMPBLK_USERSELECTION_Visible constraint handler methods
        #endregion

        #region Paradise 7.18 Constraints
        #region Begin VolumeOffset_dB constraint handler methods
        /// <summary>
        /// The alert tone volume offset can be edited only while the radio's RC_VOLADJTONEEN value
        /// is true.
        /// </summary>
        [HostNode("Editable", "RC_ALRTONEVOLOFF"), ReferSet("Radios")]
        public static bool VolumeOffset_dB_Edit(INode self)
        {


            IRadioFields RFields = self.CreateRadioIdentityFields(false);
            bool volumeTones = RFields.RC_VOLADJTONEEN;
            return volumeTones;
        }
        #endregion end VolumeOffset_dB constraint handler methods

        #region Begin RC_WELCOMETEXT constraint handler methods
        /// <summary>
        /// The welcome text can be edited only while RD_WELCOMESCRNEN is true in the radio identity
        /// fields.
        /// </summary>
        [HostNode("Editable", "RC_WELCOMETEXT"), ReferSet("Radios")]
        public static bool RC_WELCOMETEXT_Editable(INode self)
        {
            IRadioFields RFields = self.CreateRadioIdentityFields(false);
            return RFields.RD_WELCOMESCRNEN;
        }
        #endregion end RC_WELCOMETEXT constraint handler methods
        #endregion

        #region Paradise 7.19 Constraints
        #region Miami-LED constraint
        /// <summary>
        /// Auto-lighting can be edited only while CR_LIGHTSEN is true.
        /// </summary>
        [HostNode("Editable", "RDIS_AUTOLITEEN"), ReferSet("Radios")]
        public static bool RDIS_AUTOLITEEN_Editable(INode self)
        {
            IRadioFields RFields = self.CreateRadioIdentityFields(false);
            return RFields.CR_LIGHTSEN;
        }
        #endregion
        #endregion

        #region Paradise 7.20 Constraints
        #region Mat Pho/Mat Lite (FDM) constraint
        /// <summary>
        /// While analog mic AGC is on, the analog mic gain must stay at its original default. Any
        /// other value reports error 11009.
        /// </summary>
        [HostNode("Valid", "RC_INTANLGFX"), ReferSet("VirtualRadioModel"), ProductCPVersion(Product = ProductFamily.NEO)]
        #region Begin AnalogMicGain_dB_MatPho constraint
        public static bool AnalogMicGain_dB_MatPho_Valid (INode self)
        {
            IIntegerField thisField = self.Cast<IIntegerField>();

            if (self.GetSiblingNotNull<IBoolField>("RC_INTMICAGCEN").Value)
            {
                // Compares against DefaultOriginal, not the current default. For example, with AGC
                // on and a default of 0, a value of 3 is rejected.
                if (thisField.Value != thisField.DefaultOriginal)
                {
                    self.SendInvalidError(CPSErrorCodes.VALIDATION_ERROR_11009);
                    return false;
                }
            }

            // With AGC off, any value is accepted by this handler.
            return true;
        }
        #endregion end AnalogMicGain_dB_MatPho constraint

        /// <summary>
        /// Digital mic counterpart of the analog rule: with RC_DGTLMICAGCEN on, the value must
        /// equal DefaultOriginal, or error 11013 is reported.
        /// </summary>
        [HostNode("Valid", "RC_IXTDIGFX"), ReferSet("VirtualRadioModel"), ProductCPVersion(Product = ProductFamily.NEO)]
        #region Begin DigitalMicGain_dB_Mat constraint
        public static bool DigitalMicGain_dB_Mat_Valid (INode self)
        {
            IIntegerField thisField = self.Cast<IIntegerField>();

            if (self.GetSiblingNotNull<IBoolField>("RC_DGTLMICAGCEN").Value)
            {
                if (thisField.Value != thisField.DefaultOriginal)
                {
                    self.SendInvalidError(CPSErrorCodes.VALIDATION_ERROR_11013);
                    return false;
                }
            }

            return true;
        }
        #endregion end DigitalMicGain_dB_Mat constraint
        #endregion
        #endregion

        #region Tonga Frisbee Dealer Password Constraint
        /// <summary>
        /// The FPP password is checked only when RC_FPPMDSET is in dealer mode. In every other mode
        /// any stored value passes.
        /// </summary>
        [HostNode("Valid", "RC_FPPPWD"), ReferSet("VirtualRadioModel", Optional = true)]
        public static bool Password_RC_FPPPWD_Validation(INode self)
        {
            string password = self.Cast<IStrField>().Value;
            string dealerModeSetting = self.GetSiblingNotNull<IListField>("RC_FPPMDSET").Value;
            if (RC_FPPMDSET_Lov.DEALERMODE.Key != dealerModeSetting)
            {
                return true;
            }

            return Password_Par_Valid_ValidatePasswordFPP(self, password);
        }

        /// <summary>
        /// Editable exactly when dealer mode is selected, so the only editable state is also the
        /// only state the validator checks.
        /// </summary>
        [HostNode("Editable", "RC_FPPPWD"), ReferSet("VirtualRadioModel", Optional = true)]
        public static bool Password_RC_FPPPWD_Editable(INode self)
        {
            string dealerModeSetting = self.GetSiblingNotNull<IListField>("RC_FPPMDSET").Value;
            if (RC_FPPMDSET_Lov.DEALERMODE.Key == dealerModeSetting)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whatever error code FPPValidator.Assert8Digits returns through its out
        /// parameter.
        /// </summary>
        private static bool Password_Par_Valid_ValidatePasswordFPP(INode self, string password)
        {
            CPSErrorCodes errorCode;
            if (!FPPValidator.Assert8Digits(password, out errorCode))
            {
                self.SendInvalidError(errorCode);
                return false;
            }

            return true;
        }
        #endregion

        #region Paradise Password Constraint
        /// <summary>
        /// For Paradise with version "-21.10", every password goes through the full check without
        /// preconditions.
        /// </summary>
        [HostNode("Valid", "PSWD_PSWDDATA"), ReferSet("VirtualRadioModel", Optional = true), ProductCPVersion(Product = ProductFamily.PARADISE, Version = "-21.10")]
        #region Begin Password_Par constraint handler methods
        public static bool Password_Par_Valid(INode self)
        {
            string password = self.Cast<IStrField>().Value;
            return Password_Par_Valid_ValidatePassword(self, password);
        }
        #endregion end Password_Par constraint handler methods

        /// <summary>
        /// The "21.10" variant skips validation in two cases and otherwise uses the same helper.
        /// </summary>
        [HostNode("Valid", "PSWD_PSWDDATA"), ReferSet("VirtualRadioModel", Optional = true), ProductCPVersion(Product = ProductFamily.PARADISE, Version = "21.10")]
        #region Begin Password_Par constraint handler methods
        public static bool Password_Par_Valid_2110 (INode self)
        {
            string password = self.Cast<IStrField>().Value;
            // The password passes untouched when AssertHiddenSymbol accepts it, or when the
            // sibling PSWD_RADIOLCEN is false.
            if (PasswordAndLockValidator.AssertHiddenSymbol(password)
                || !self.GetSiblingNotNull<IBoolField>("PSWD_RADIOLCEN").Value)
            {
                return true;
            }

            return Password_Par_Valid_ValidatePassword(self, password);
        }
        #endregion end Password_Par constraint handler methods

        /// <summary>
        /// Runs Assert4Digits first and stops at its error. It then applies model-specific rules,
        /// each of which sends its own error and returns false on the first failure.
        /// </summary>
        private static bool Password_Par_Valid_ValidatePassword(INode self, string password)
        {
            CPSErrorCodes errorCode;
            if (!PasswordAndLockValidator.Assert4Digits(password, out errorCode))
            {
                self.SendInvalidError(errorCode);
                return false;
            }

            // additional constraints for specific radios
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self);
            // GetVirtualRadioModelSetIfExists can return null, matching the Optional ReferSet. In
            // that case only the base check applies.
            if (virtualRadioModel != null)
            {
                // These six models go through the plain-range helper, which picks narrower
                // sub-rules for some of them.
                if (DeviceRelatedUtil.IsBelizeP(virtualRadioModel) ||
                    DeviceRelatedUtil.IsRajangP(virtualRadioModel) ||
                    DeviceRelatedUtil.IsZambeziP(virtualRadioModel) ||
                    DeviceRelatedUtil.IsDanubeP(virtualRadioModel) ||
                    DeviceRelatedUtil.IsAndorraP(virtualRadioModel) ||
                    DeviceRelatedUtil.IsNile(virtualRadioModel))
                {
                    // The helper has already sent its error, so this path only returns false.
                    if (!Password_Par_Valid_Paradise_Plain(self, password, virtualRadioModel, out errorCode))
                    {
                        return false;
                    }
                }

                // This check is separate from the one above, so a model matching both conditions
                // must satisfy both rules.
                if (DeviceRelatedUtil.IsSubModelThreeFourButtonMOR(virtualRadioModel))
                {
                    // 001000 <= x <= 007999
                    if (!PasswordAndLockValidator.Assert1To3In4Digits(password, out errorCode))
                    {
                        self.SendInvalidError(errorCode);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies up to two checks depending on the model, and a model in both groups must pass
        /// both. A model in neither group, for example a Belize P that is neither PSTD nor Reunion,
        /// passes with no check.
        /// </summary>
        private static bool Password_Par_Valid_Paradise_Plain(INode self, string password, IRecord virtualRadioModel, out CPSErrorCodes cpsErrorCode)
        {
            if (DeviceRelatedUtil.IsBelizePSTD(virtualRadioModel) ||
                DeviceRelatedUtil.IsRajangP(virtualRadioModel) ||
                DeviceRelatedUtil.IsZambeziP(virtualRadioModel) ||
                DeviceRelatedUtil.IsSubModelAtex(virtualRadioModel))
            {
                // 001 <= last XXX <= 007
                if (!PasswordAndLockValidator.Assert1To3InLast3Digits(password, out cpsErrorCode))
                {
                    self.SendInvalidError(cpsErrorCode);
                    return false;
                }
            }

            if (DeviceRelatedUtil.IsBelizeReunion(virtualRadioModel) ||
                DeviceRelatedUtil.IsAndorraP(virtualRadioModel) ||
                DeviceRelatedUtil.IsNile(virtualRadioModel) ||
                DeviceRelatedUtil.IsDanubeP(virtualRadioModel))
            {
                // 000001 <= last XXX <= 000007
                if (!PasswordAndLockValidator.Assert1To2InLast3Digits(password, out cpsErrorCode))
                {
                    self.SendInvalidError(cpsErrorCode);
                    return false;
                }
            }

            // The out parameter must be assigned on every path. When neither group matches it was
            // never set, so it is reset to the default here.
            cpsErrorCode = default(CPSErrorCodes);
            return true;
        }
        #endregion

        #region Paradise Lite Password Constraint
        #region Begin Password_Mat constraint handler methods
        /// <summary>
        /// The Neo password check runs Assert4Digits and then adds the last-three-digits rule only
        /// for Neo P models.
        /// </summary>
        [HostNode("Valid", "PSWD_PSWDDATA"), ReferSet("VirtualRadioModel", Optional = true), ProductCPVersion(Product = ProductFamily.NEO)]
        public static bool Password_Mat_Valid(INode self)
        {
            string password = self.Cast<IStrField>().Value;
            CPSErrorCodes errorCode;
            if (!PasswordAndLockValidator.Assert4Digits(password, out errorCode))
            {
                self.SendInvalidError(errorCode);
                return false;
            }

            // additional constraints for specific radios
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self);
            // With no model record only the base check applies, as in the Paradise helper.
            if (virtualRadioModel != null)
            {
                if (DeviceRelatedUtil.IsNeoP(virtualRadioModel))
                {
                    // 001 <= last XXX <= 007
                    if (!PasswordAndLockValidator.Assert1To3InLast3Digits(password, out errorCode))
                    {
                        self.SendInvalidError(errorCode);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion end Password_Mat constraint handler methods
        #endregion

        #region Timor ParLgt Password Constraint
        #region Begin Password_ParLgt constraint handler methods
        /// <summary>
        /// On Paradise Light the model rules form an else-if chain, so at most one extra rule runs,
        /// the first in this order whose test matches.
        /// </summary>
        [HostNode("Valid", "PSWD_PSWDDATA"), ReferSet("VirtualRadioModel", Optional = true), ProductCPVersion(Product = ProductFamily.PARADISE_LIGHT)]
        public static bool Password_ParLgt_Valid(INode self)
        {
            string password = self.Cast<IStrField>().Value;
            CPSErrorCodes errorCode;
            if (!PasswordAndLockValidator.Assert4Digits(password, out errorCode))
            {
                self.SendInvalidError(errorCode);
                return false;
            }

            // additional constraints for specific radios
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self);
            if (virtualRadioModel != null)
            {
                // Timor P, its refresh and Danube P share the narrower last-three-digits rule.
                if (DeviceRelatedUtil.IsTimorP(virtualRadioModel) ||
                    DeviceRelatedUtil.IsTimorPRefresh(virtualRadioModel) ||
                    DeviceRelatedUtil.IsDanubeP(virtualRadioModel))
                {
                    // 000001 <= last XXX <= 000007
                    if (!PasswordAndLockValidator.Assert1To2InLast3Digits(password, out errorCode))
                    {
                        self.SendInvalidError(errorCode);
                        return false;
                    }
                }
                else if (DeviceRelatedUtil.IsTimorPCreteStandard(virtualRadioModel))
                {
                    // 001 <= last XXX <= 007
                    if (!PasswordAndLockValidator.Assert1To3InLast3Digits(password, out errorCode))
                    {
                        self.SendInvalidError(errorCode);
                        return false;
                    }
                }
                else if (DeviceRelatedUtil.IsTimorFourButtonMOR(virtualRadioModel))
                {
                    // 001000 <= x <= 007999
                    if (!PasswordAndLockValidator.Assert1To3In4Digits(password, out errorCode))
                    {
                        self.SendInvalidError(errorCode);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion end Password_ParLgt constraint handler methods
        #endregion
        #endregion end Paradise Constraints

        #region Paradise2 Constraints
        /// <summary>
        /// Checks a candidate voting mode against the rest of the configuration before it is
        /// accepted.
        /// </summary>
        [HostNode("Valid_ItemValue", "BR_VOTINGMODE")]
        [ReferSet("Zone"), ReferSet("ZoneItems"), ReferSet("ConventionalPersonality"), ReferSet("VirtualRadioOptions")]
        #region Begin Mode constraint handler methods
        public static bool Mode_ValidItem (INode self, string value)
        {
            // Any mode other than digital satellite receiver must pass ValidateSatelliteReceiver,
            // or the satellite receiver error is sent.
            if (BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key.NotEqualsOrdinal(value))
            {
                if (!self.ValidateSatelliteReceiver(null))
                {
                    self.SendInvalidError(CPSErrorCodes.SATELLITERECEIVER_INVALIDITEM_ERROR);
                    return false;
                }
            }

            // Any mode other than normal repeater is rejected if a zone contains a DMM channel.
            // The first such zone stops the loop with error 9986.
            if (BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key.NotEqualsOrdinal(value))
            {
                foreach (IRecord zoneConstraint in self.GetRecSetOfTopLevel("Zone"))
                {
                    if (zoneConstraint.ZoneContainsDMMChannel())
                    {
                        self.SendInvalidError(CPSErrorCodes.VALIDATION_ERROR_9986);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion end Mode constraint handler methods
        #endregion end Paradise2 Constraints

        #region Barbados Constraints

        /// <summary>
        /// A home channel zone must not be a channel pool; the same pattern as the desired channel
        /// zone check, but reporting 11019.
        /// </summary>
        [HostNode("Valid_Record", "RC_HOMECHANNELIT_Zone")]
        [ReferSet("Zone")]
        #region Begin RC_HOMECHANNELIT_Zone constraint handler methods
        public static bool RC_HOMECHANNELIT_Zone_ValidRecord (INode self, IRecord refRecord)
        {
            bool isVirutalZone = refRecord.IsZoneAChannelPool();

            if (isVirutalZone)
            {
                self.SendInvalidError(CPSErrorCodes.VALIDATION_ERROR_11019);
            }

            return !isVirutalZone;
        }
        #endregion end RC_HOMECHANNELIT_Zone constraint handler methods
        #endregion
        #region Paradise Neo Constraints
        /// <summary>
        /// RC_TXLOWPWR1 is locked on any Tonga or Malta refresh model.
        /// </summary>
        [HostNode("Editable", "RC_TXLOWPWR1"), ReferSet("VirtualRadioModel")]
        #region Begin TXLowPower1 constraint handler methods
        public static bool TXLowPower1_Editable (INode self)
        {
            IRecord virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);

            if (virtualRadioModel.IsAnyTonga() || virtualRadioModel.IsMaltaRefresh())
            {
                return false;
            }

            return true;
        }
        #endregion end TXLowPower1 constraint handler methods

        /// <summary>
        /// RC_TXLOWPWR2 is locked only on Tonga models; unlike TXLowPower1_Editable, it has no
        /// Malta refresh test.
        /// </summary>
        [HostNode("Editable", "RC_TXLOWPWR2"), ReferSet("VirtualRadioModel")]
        #region Begin TXLowPower2 constraint handler methods
        public static bool TXLowPower2_Editable (INode self)
        {
            return !self.IsAnyTonga();
        }
        #endregion end TXLowPower2 constraint handler methods

        /// <summary>
        /// On Tonga plus, both high power fields reject exactly 1.5 and 2.5. No error code is sent
        /// here, unlike most validators in this class.
        /// </summary>
        [HostNode("Valid", "RC_TXHGHPWR1"), HostNode("Valid", "RC_TXHGHPWR2"), ReferSet("VirtualRadioModel")]
        #region Begin TXHighPower_W constraint handler methods
        public static bool TXHighPower_W_Valid (INode self)
        {
            if (self.GetVirtualRadioModelSet().IsTongaPlus())
            {
                decimal value = self.Cast<IDecimalField>().Value;
                // Decimal equality ignores trailing zeros, so 1.50m is also rejected.
                if (value == 1.5m || value == 2.5m)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion end TXHighPower_W constraint handler methods
        #endregion

        #region Paradise Timor-P Constraints
        /// <summary>
        /// Keeps the sign-in capability flag in step with the menu: the flag must be true exactly
        /// when the menu order list holds a user login item.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.TIMOR_P)]
        [ReferSet("Menu"),ReferSet("MenuOrderListItems")]
        [HostNode("Valid", "SURC_LOGINCAPABILITY")]
        #region Begin SignInSignOut_MFL constraint handler methods
        public static bool SignInSignOut_MFL_Valid (INode self)
        {
            IBoolField thisField = self.Cast<IBoolField>();

            IRecord menu = self.GetFirstRecordOfTopLevel("Menu");

            // Scans the first Menu record's order list for any item whose type key equals
            // USER_LOGIN.
            bool anyMOLDLL = menu.GetChildNotNull<IRecSet>("MenuOrderListItems")
                .Any(item =>
                    item.GetChildNotNull<IListField>("MOLDLL_MENUTYPEENUM").Value
                        .Equals(MenuOrderList_MenuTypeEnum_Lov.USER_LOGIN.Key));

            // For example, the flag true with no login item, or false with one present, reports
            // 16000001.
            if (thisField.Value != anyMOLDLL)
            {
                self.SendInvalidError(CPSErrorCodes.VALIDATION_ERROR_16000001);
                return false;
            }

            return true;
        }
        #endregion end SignInSignOut_MFL constraint handler methods
        #endregion Paradise Timor-P Constraints

        #region Manganese Material Light Constraint
        /// <summary>
        /// The en-US language pack is always accepted. Any other choice must have a matching
        /// LanguageID in the first PCRLanguage record's list.
        /// </summary>
        [ReferSet("PCRLanguage"), ReferSet("PCRLanguageList"), HostNode("Valid_ItemValue", "RC_LANGSELECTLIST")]
        public static bool RC_LANGSELECTLIST_ValidItem(INode self, string value)
        {
            if (RC_LANGSELECTLIST_Lov.LANGPACK_EN_US.Key.EqualsOrdinal(value))
            {
                return true;
            }

            // The choice string is converted with GetCpValue before it is compared with the stored
            // LanguageID values.
            bool isLpExist = self.GetFirstRecordOfTopLevel("PCRLanguage")
                .GetChildNotNull<IRecSet>("PCRLanguageList")
                .Any(item => item.GetChildNotNull<IStrField>("LanguageID").Value
                    .Equals(LanguagePacRelatedUtil.GetCpValue(value)));

            if (!isLpExist)
            {
                self.SendInvalidError(CPSErrorCodes.RC_LANGSELECTLIST_INVALID);
            }
            return isLpExist;
        }
        #endregion
        #region Gallium MCE Material AGC+AM Constraint
        #region Begin AnalogDigitalMicAgc_Editable constraint handler methods
        /// <summary>
        /// On Rajang models with the common mic AGC switch on, the separate analog and digital AGC
        /// fields are locked. All other combinations leave them editable.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE, Version = "25.21.00")]
        [HostNode("Editable", "RC_INTMICAGCEN"), HostNode("Editable", "RC_DGTLMICAGCEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool AnalogDigitalMicAgc_Editable (INode self)
        {
            // Each call reads the first VirtualRadioModel record; the check does not depend on the
            // node's own record.
            bool isRajang = (self.GetFirstRecordOfTopLevel("VirtualRadioModel")).IsRajang();
            bool RC_USECOMMONMICAGC = self.GetSiblingNotNull<IBoolField>("RC_USECOMMONMICAGC").Value;

            return !(isRajang && RC_USECOMMONMICAGC);
        }
        #endregion end AnalogDigitalMicAgc_Editable constraint handler methods

        #region Begin AnalogDigitalRxAudioLeveling_Editable constraint handler methods
        /// <summary>
        /// Same rule as the AGC handler, applied to receive audio leveling and its common switch.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE, Version = "25.21.00")]
        [HostNode("Editable", "RC_ANALOGRXLEVELINGENABLED"), HostNode("Editable", "RC_DIGITALRXLEVELINGENABLED")]
        [ReferSet("VirtualRadioModel")]
        public static bool AnalogDigitalRxAudioLeveling_Editable (INode self)
        {
            bool isRajang = (self.GetFirstRecordOfTopLevel("VirtualRadioModel")).IsRajang();
            bool RC_USECOMMONRXAUDIOLEVELING = self.GetSiblingNotNull<IBoolField>("RC_USECOMMONRXAUDIOLEVELING").Value;

            return !(isRajang && RC_USECOMMONRXAUDIOLEVELING);
        }
        #endregion end AnalogDigitalRxAudioLeveling_Editable constraint handler methods

        #region Begin CommonMicAgc_Editable constraint handler methods
        /// <summary>
        /// The inverse of AnalogDigitalMicAgc_Editable for Rajang: the common mic AGC is editable
        /// only when the common switch is on. Nile models can always edit it.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE, Version = "25.21.00")]
        [HostNode("Editable", "RC_TXMICAGCENABLE")]
        [ReferSet("VirtualRadioModel")]
        public static bool CommonMicAgc_Editable (INode self)
        {
            bool isRajang = (self.GetFirstRecordOfTopLevel("VirtualRadioModel")).IsRajang();
            bool isNile = (self.GetFirstRecordOfTopLevel("VirtualRadioModel")).IsNile();
            bool RC_USECOMMONMICAGC = self.GetSiblingNotNull<IBoolField>("RC_USECOMMONMICAGC").Value;

            // The non-short-circuit | only joins two booleans that are already computed. For
            // example, a Nile model returns true whatever the switch value.
            return (isRajang && RC_USECOMMONMICAGC) | isNile;
        }
        #endregion end CommonMicAgc_Editable constraint handler methods

        #region Begin CommonRxAudioLeveling_Editable constraint handler methods
        /// <summary>
        /// Receive audio leveling counterpart: editable for Rajang with the common switch on, and
        /// for every Nile model.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PARADISE, Version = "25.21.00")]
        [HostNode("Editable", "RC_RXAUDIOLEVELINGENABLE")]
        [ReferSet("VirtualRadioModel")]
        public static bool CommonRxAudioLeveling_Editable (INode self)
        {
            bool isRajang = (self.GetFirstRecordOfTopLevel("VirtualRadioModel")).IsRajang();
            bool isNile = (self.GetFirstRecordOfTopLevel("VirtualRadioModel")).IsNile();
            bool RC_USECOMMONRXAUDIOLEVELING = self.GetSiblingNotNull<IBoolField>("RC_USECOMMONRXAUDIOLEVELING").Value;

            return (isRajang && RC_USECOMMONRXAUDIOLEVELING) | isNile;
        }
        #endregion end CommonRxAudioLeveling_Editable constraint handler methods
        #endregion
    }
    #endregion
    
}
