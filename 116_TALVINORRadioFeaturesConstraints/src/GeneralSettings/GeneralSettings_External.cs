/*
 * Supplies the per-field rules for general radio settings: power ranges, visibility, editability,
 * defaults and validation. Each public static method carries HostNode attributes that pair a
 * property kind, such as Min, Visible or Valid, with one or more field names, and ReferSet
 * attributes that list the top-level record sets it reads. Most methods read the first record of
 * the "Radios" or "VirtualRadioModel" set, or a sibling field of the host node, and return a value
 * computed from them. Power Min/Max methods either keep the field's original range or take limits
 * from the first Radios record through GetMinPowerFromRS and GetMaxPowerFromRS. Most validators
 * call SendInvalidError on the node before returning false, and the class keeps no state between
 * calls.
 */
using BL.Core.Interface;
using CommonUtility;
using EntityModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;
using Pritatro.Common;
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings
{
    #region GeneralSettings_External

    /// <summary>
    /// External constraint for GeneralSettings
    /// </summary>
    [ConstraintSettingClass("GeneralSettings", ConstraintLevel.InterPackage)]
    public static class GeneralSettings_External
    {
        #region Summit platform - Power Lookup Table

        /// <summary>
        /// Minimum for BR_DCTXPWER2. When the field is MVOApplicable, the limit is the id 2 minimum
        /// read from the first Radios record. Otherwise the field keeps its own MinOriginal.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "BR_DCTXPWER2")]
        public static decimal S_900MHzTXLowPower_DC_Min(INode self)
        {
            if ((self as IField).MVOApplicable)
            {
                return GetMinPowerFromRS(self, 2);
            }
            else
            {
                return (self as IDecimalField).MinOriginal;
            }
        }

        /// <summary>
        /// Maximum counterpart of the method above. When the field is MVOApplicable, the limit is
        /// the id 2 maximum from Radios. Otherwise it is MaxOriginal.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Max", "BR_DCTXPWER2")]
        public static decimal S_900MHzTXLowPower_DC_Max(INode self)
        {
            if ((self as IField).MVOApplicable)
            {
                return GetMaxPowerFromRS(self, 2);
            }
            else
            {
                return (self as IDecimalField).MaxOriginal;
            }
        }

        /// <summary>
        /// Serves two host fields, BR_DCTXPWER1 and BR_DCTXPOWER3, so both share the id 1 minimum
        /// when MVOApplicable.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "BR_DCTXPWER1")]
        [HostNode("Min", "BR_DCTXPOWER3")]
        public static decimal S_800MHzTXLowPower_DC_Min(INode self)
        {
            if ((self as IField).MVOApplicable)
            {
                return GetMinPowerFromRS(self, 1);
            }
            else
            {
                return (self as IDecimalField).MinOriginal;
            }
        }

        /// <summary>
        /// Maximum for the same two fields. It uses the id 1 maximum from Radios when
        /// MVOApplicable, and MaxOriginal otherwise.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Max", "BR_DCTXPWER1")]
        [HostNode("Max", "BR_DCTXPOWER3")]
        public static decimal S_800MHzTXLowPower_DC_Max(INode self)
        {
            if ((self as IField).MVOApplicable)
            {
                return GetMaxPowerFromRS(self, 1);
            }
            else
            {
                return (self as IDecimalField).MaxOriginal;
            }
        }

        /// <summary>
        /// Same pattern for BR_DCTXPWER12V, using id 3, which GetMinPowerFromRS maps to
        /// RS_MINIMUMTXPOWER3.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "BR_DCTXPWER12V")]
        public static decimal DCTXPower12V_W_Min(INode self)
        {
            if ((self as IField).MVOApplicable)
            {
                return GetMinPowerFromRS(self, 3);
            }
            else
            {
                return (self as IDecimalField).MinOriginal;
            }
        }

        /// <summary>
        /// Maximum for BR_DCTXPWER12V, using id 3, which GetMaxPowerFromRS maps to
        /// RS_MAXIMUMTXPOWER3.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Max", "BR_DCTXPWER12V")]
        public static decimal DCTXPower12V_W_Max(INode self)
        {
            if ((self as IField).MVOApplicable)
            {
                return GetMaxPowerFromRS(self, 3);
            }
            else
            {
                return (self as IDecimalField).MaxOriginal;
            }
        }

        #endregion

        #region Tonga Crete platform - Conventional Band Related Program Power lookup table

        /// <summary>
        /// Unlike the DC methods above, this gate goes through DependsOnRSPower. A model matched by
        /// its four model checks therefore keeps MinOriginal even when the field is MVOApplicable.
        /// One method covers both the high and the low power field of band 2.
        /// </summary>
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        [HostNode("Min", "RC_TXHGHPWR2")]
        [HostNode("Min", "RC_TXLOWPWR2")]
        public static decimal S_900MHzTXLowPower_W_Min(INode self)
        {
            if (DependsOnRSPower(self))
            {
                return GetMinPowerFromRS(self, 2);
            }
            else
            {
                return (self as IDecimalField).MinOriginal;
            }
        }

        /// <summary>
        /// Maximum for the band 2 high and low power fields. The Radios id 2 maximum applies only
        /// when DependsOnRSPower is true.
        /// </summary>
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        [HostNode("Max", "RC_TXHGHPWR2")]
        [HostNode("Max", "RC_TXLOWPWR2")]
        public static decimal S_900MHzTXLowPower_W_Max(INode self)
        {
            if (DependsOnRSPower(self))
            {
                return GetMaxPowerFromRS(self, 2);
            }
            else
            {
                return (self as IDecimalField).MaxOriginal;
            }
        }

        /// <summary>
        /// Band 1 minimum for RC_TXHGHPWR1 and RC_TXLOWPWR1. It uses id 1 (RS_MINTXPWR) when
        /// DependsOnRSPower is true.
        /// </summary>
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        [HostNode("Min", "RC_TXHGHPWR1")]
        [HostNode("Min", "RC_TXLOWPWR1")]
        public static decimal S_800MHzTXLowPower_W_Min(INode self)
        {
            if (DependsOnRSPower(self))
            {
                return GetMinPowerFromRS(self, 1);
            }
            else
            {
                return (self as IDecimalField).MinOriginal;
            }
        }

        /// <summary>
        /// Band 1 maximum. It uses id 1 (RS_MAXTXPWR) when DependsOnRSPower is true, and
        /// MaxOriginal otherwise.
        /// </summary>
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        [HostNode("Max", "RC_TXHGHPWR1")]
        [HostNode("Max", "RC_TXLOWPWR1")]
        public static decimal S_800MHzTXLowPower_W_Max(INode self)
        {
            if (DependsOnRSPower(self))
            {
                return GetMaxPowerFromRS(self, 1);
            }
            else
            {
                return (self as IDecimalField).MaxOriginal;
            }
        }

        /// <summary>
        /// Decides whether a field's range should come from the Radios record. Example: if the
        /// first VirtualRadioModel record satisfies IsTongaPlus, the result is false even for an
        /// MVOApplicable field. For a model matching none of the four checks, the result is the
        /// field's MVOApplicable flag.
        /// </summary>
        static bool DependsOnRSPower(INode self)
        {
            // The initial value is always replaced by one of the two branches below.
            bool flag = false;

            //If model is Tonga/Malta, it should return false.
            IRecSet vm_rc = self.GetRecSetOfTopLevel("VirtualRadioModel");
            // The model checks read only the first VirtualRadioModel record. This list includes
            // IsTongaPlus, which the TXLowPower editability methods further down do not check.
            if (DeviceRelatedUtil.IsTonga(vm_rc[0]) || DeviceRelatedUtil.IsTongaP(vm_rc[0]) || DeviceRelatedUtil.IsMaltaRefresh(vm_rc[0]) || DeviceRelatedUtil.IsTongaPlus(vm_rc[0]))
            {
                flag = false;
            }
            else
            {
                flag = (self as IField).MVOApplicable;
            }

            return flag;
        }

        /// <summary>
        /// Maps id to a Radios field name and returns that field's decimal Value from the first
        /// Radios record. Ids 1, 2 and 3 map to RS_MINTXPWR, RS_MINTXPWR2 and RS_MINIMUMTXPOWER3.
        /// Every caller in this class passes one of those three literals.
        /// </summary>
        static decimal GetMinPowerFromRS(INode self, int id)
        {
            string minPower = string.Empty;
            switch (id)
            {
                case 1:
                    minPower = "RS_MINTXPWR";
                    break;
                case 2:
                    minPower = "RS_MINTXPWR2";
                    break;
                case 3:
                    minPower = "RS_MINIMUMTXPOWER3";
                    break;
                default:
                    // Any other id throws ArgumentOutOfRangeException. The message is formatted
                    // with the invariant culture, so it does not vary with the user's locale.
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "ID of RS_MINTXPWR shall be 1, 2 or 3, but it is {0}.", id));
            }
           
            // The lookup always uses record 0 of the Radios set.
            return (self.GetRecSetOfTopLevel("Radios")[0].GetField(minPower) as IDecimalField).Value;
        }

        /// <summary>
        /// Mirror of GetMinPowerFromRS for upper limits. Ids 1, 2 and 3 map to RS_MAXTXPWR,
        /// RS_MAXTXPWR2 and RS_MAXIMUMTXPOWER3, and any other id throws.
        /// </summary>
        static decimal GetMaxPowerFromRS(INode self, int id)
        {
            string maxPower = string.Empty;
            switch (id)
            {
                case 1:
                    maxPower = "RS_MAXTXPWR";
                    break;
                case 2:
                    maxPower = "RS_MAXTXPWR2";
                    break;
                case 3:
                    maxPower = "RS_MAXIMUMTXPOWER3";
                    break;
                default:
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "ID of RS_MAXTXPWR shall be 1, 2 or 3, but it is {0}.", id));
            }

            return (self.GetRecSetOfTopLevel("Radios")[0].GetField(maxPower) as IDecimalField).Value;
        }

        #endregion

        #region Votech - RC_LIMTXPOW

        /// <summary>
        /// Minimum for RC_DMTPL and RC_LIMTXPOW, driven by the sibling BR_VOTINGMODE. In any mode
        /// other than DIGITAL_SATELLITE_RECEIVER, it reads RS_MINTXPWR directly, without the
        /// MVOApplicable gate used above. In that mode the minimum is fixed at 0.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Min", "RC_DMTPL")]
        [HostNode("Min", "RC_LIMTXPOW")]
        public static decimal RC_LIMTXPOW_W_Min(INode self)
        {
            if ((self.GetSibling("BR_VOTINGMODE") as IListField).Value != BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                return (self.GetRecSetOfTopLevel("Radios")[0].GetField("RS_MINTXPWR") as IDecimalField).Value;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Maximum counterpart: RS_MAXTXPWR outside DIGITAL_SATELLITE_RECEIVER mode, and a fixed
        /// 100 inside it. In that mode the allowed range is therefore 0 to 100 whatever the Radios
        /// record holds.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Max", "RC_DMTPL")]
        [HostNode("Max", "RC_LIMTXPOW")]
        public static decimal RC_LIMTXPOW_Power_W_Max(INode self)
        {
            if ((self.GetSibling("BR_VOTINGMODE") as IListField).Value != BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                return (self.GetRecSetOfTopLevel("Radios")[0].GetField("RS_MAXTXPWR") as IDecimalField).Value;
            }
            else
            { 
                return 100;
            }
        }

        /// <summary>
        /// Both Applicable and Visible of BR_BACKUPREPEN follow Is32MRepeater, which is given the
        /// whole Radios and VirtualRadioModel sets rather than a single record.
        /// </summary>
        [ReferSet("Radios"), ReferSet("DeviceInfo"), ReferSet("VirtualRadioModel")]
        [HostNode("Applicable", "BR_BACKUPREPEN")]
        [HostNode("Visible", "BR_BACKUPREPEN")]
        public static bool BackupRepeaterConnected_FlashSize_Visible(INode self)
        {
            IRecSet deviceRadios = self.GetRecSetOfTopLevel("Radios");
            IRecSet virtrualRadios = self.GetRecSetOfTopLevel("VirtualRadioModel");
            bool result = DeviceRelatedUtil.Is32MRepeater(deviceRadios, virtrualRadios);

            return result;
        }

        #endregion

        #region Votech - VotingMode,FVRSquelch and ReferencePreferred

        /// <summary>
        /// One Is32MRepeater result drives Visible and Applicable for the voting mode, BR_VSF and
        /// BR_VRPID fields together, so these fields always appear or disappear as a group.
        /// </summary>
        [ReferSet("Radios"), ReferSet("DeviceInfo"), ReferSet("VirtualRadioModel")]
        [HostNode("Visible", "BR_VOTINGMODE")]
        [HostNode("Visible", "BR_VSF")]
        [HostNode("Visible", "BR_VRPID")]
        [HostNode("Applicable", "BR_VOTINGMODE")]
        [HostNode("Applicable", "BR_VSF")]
        [HostNode("Applicable", "BR_VRPID")]
        public static bool Mode_FlashSize_Visible(INode self)
        {
            IRecSet deviceRadios = self.GetRecSetOfTopLevel("Radios");
            IRecSet virtrualRadios = self.GetRecSetOfTopLevel("VirtualRadioModel");
            return DeviceRelatedUtil.Is32MRepeater(deviceRadios, virtrualRadios);
        }


        #endregion

        #region Vista2 - DfltChannel

        /// <summary>
        /// The referenced record is a channel item, and the check looks at its "Zone" record in the
        /// same top set. A zone that is a channel pool is rejected with ZoneIsChannelPool.
        /// </summary>
        [HostNode("Valid_Record", "RC_DSGPWRUPCHANITEM")]
        [ReferSet("Zone")]
        public static bool DesiredChannel_ValidRecord(INode self, IRecord refRecord)
        {
            // The result is the negation, so true means the zone is not a pool and the record is
            // accepted.
            bool result = !FieldValueRelatedUtil.IsZoneAChannelPool(refRecord.GetIntraTopSetRecord("Zone"));
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.ZoneIsChannelPool);
            }
            return result;
        }

        /// <summary>
        /// Here the referenced record is the zone itself, so it is checked directly. A rejection
        /// reports a different error code than the channel-item check above.
        /// </summary>
        [HostNode("Valid_Record", "RC_DSGPWRUPCHANITEM_Zone")]
        [ReferSet("Zone")]
        public static bool RC_DSGPWRUPCHANITEM_Zone_ValidRecord(INode self, IRecord refRecord)
        {
            bool result = !FieldValueRelatedUtil.IsZoneAChannelPool(refRecord);
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.ZoneIsChannelPoolNo203701601);
            }
            return result;
        }

        #endregion

        #region Vista2 - DTMF-Tone / Visibility / Editability
        /// <summary>
        /// One flag, FD_DTMFCAPBL on the first Radios record, decides Editable, Visible and
        /// Applicable for both DTMF fields. When it is false, both fields are hidden, not
        /// applicable and read-only.
        /// </summary>
        [HostNode("Editable", "RC_DTMFTONEEN")]
        [HostNode("Editable", "RC_DTMFACTDUR")]
        [HostNode("Visible", "RC_DTMFTONEEN")]
        [HostNode("Applicable", "RC_DTMFTONEEN")]
        [HostNode("Visible", "RC_DTMFACTDUR")]
        [HostNode("Applicable", "RC_DTMFACTDUR")]
        [ReferSet("Radios")]
        public static bool RC_DTMFTONEEN_Editable(INode self)
        {
            bool result = false;
            if ((self.GetRecSetOfTopLevel("Radios")[0].GetField("FD_DTMFCAPBL") as IBoolField).Value == true)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region Vista2 - PAP - [00001458][RADDC-8374] Text message alert tone duration

        /// <summary>
        /// PAR variant. For models where IsTahitiPlus or IsParadiseTierA holds, the two text
        /// message fields follow GetTextMsgCapable on the first Radios record, and every other
        /// model shows them unconditionally. It binds the same host nodes as the ParLgt method
        /// below, and the ProductCPVersion attribute on each method names the product it targets.
        /// </summary>
        [HostNode("Editable", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Visible", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Applicable", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Editable", "SURC_DELETEALLTEXTMESSAGES")]
        [HostNode("Visible", "SURC_DELETEALLTEXTMESSAGES")]
        [HostNode("Applicable", "SURC_DELETEALLTEXTMESSAGES")]
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PAR)]
        public static bool TextMessageAlertToneDuration_min_Par_Visible(INode self)
        {
            IRecord rc = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // The tier check runs before the conditional even when IsTahitiPlus alone would decide
            // it.
            bool isTierA = DeviceRelatedUtil.IsParadiseTierA(rc);
            return (DeviceRelatedUtil.IsTahitiPlus(rc) || isTierA) ? DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]) : true;
        }

        /// <summary>
        /// ParLgt variant. With no model check, visibility always follows GetTextMsgCapable.
        /// </summary>
        [HostNode("Editable", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Visible", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Applicable", "SURC_TXTMSGALTTNDUR")]
        [HostNode("Editable", "SURC_DELETEALLTEXTMESSAGES")]
        [HostNode("Visible", "SURC_DELETEALLTEXTMESSAGES")]
        [HostNode("Applicable", "SURC_DELETEALLTEXTMESSAGES")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.ParLgt)]
        public static bool TextMessageAlertToneDuration_min_ParLight_Visible(INode self)
        {
            return DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
        }

        /// <summary>
        /// GPS_GPSEN visibility on PAR and ParLgt comes from GetGPSCapable called with both flags
        /// false.
        /// </summary>
        [HostNode("Visible", "GPS_GPSEN")]
        [HostNode("Applicable", "GPS_GPSEN")]
        [ReferSet("Radios"), ProductCPVersion(Product = ProductFamily.PAR)]
        [ProductCPVersion(Product = ProductFamily.ParLgt)]
        public static bool Save_Par_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, false, false);
        }

        #endregion

        #region [S50] Save LRRP request
        /// <summary>
        /// MAT variant. It passes true as the second GetGPSCapable argument, and the same result
        /// also drives both LRRP request fields, so all three toggle together.
        /// </summary>
        [HostNode("Visible", "GPS_GPSEN")]
        [HostNode("Applicable", "GPS_GPSEN")]
        [HostNode("Visible", "RC_SAVEPLRRPREQ")]
        [HostNode("Applicable", "RC_SAVEPLRRPREQ")]
        [HostNode("Visible", "RC_DELPERSISLRRPREQ")]
        [HostNode("Applicable", "RC_DELPERSISLRRPREQ")]
        [ReferSet("Radios"), ProductCPVersion(Product = ProductFamily.MAT)]
        public static bool Save_Mat_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, true, false);
        }

        #endregion

        #region Win platform -  Adaptation for virtual radio model used in VC timer and FVR ID
        /// <summary>
        /// Same Is32MRepeater test as the voting fields, here applied to BR_VCTIMER and BR_FVRID.
        /// </summary>
        [HostNode("Applicable", "BR_VCTIMER")]
        [HostNode("Visible", "BR_VCTIMER")]
        [HostNode("Applicable", "BR_FVRID")]
        [HostNode("Visible", "BR_FVRID")]
        [ReferSet("Radios"), ReferSet("DeviceInfo"), ReferSet("VirtualRadioModel")]
        public static bool BR_VCTIMER_FlashSize_Visible(INode self)
        {
            IRecSet deviceRadios = self.GetRecSetOfTopLevel("Radios");
            IRecSet virtrualRadios = self.GetRecSetOfTopLevel("VirtualRadioModel");
            return DeviceRelatedUtil.Is32MRepeater(deviceRadios, virtrualRadios);
        }
        #endregion

        #region Windsor platform - MinSpeakerVolumeLevel should be based on MAXVOLLVL, MINVOLLVL and MINVOL
        /// <summary>
        /// The default for RC_MINVOL is the current RC_MINVOLLVL from the first Radios record,
        /// which is also the lower bound of the unmuted range below.
        /// </summary>
        [HostNode("Default", "RC_MINVOL"), ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.ParLgt)]
        [ReferSet("Radios")]
        public static int MinSpeakerVolumeLevel_dB_Par_default(INode self)
        {
            return (self.GetRecSetOfTopLevel("Radios")[0].GetField("RC_MINVOLLVL") as IIntegerField).Value;
        }

        /// <summary>
        /// Returns a single range section. When the sibling RC_MINVOL_MUTED is true, the field's
        /// original range applies. Otherwise the range is RC_MINVOLLVL to RC_MAXVOLLVL, so values
        /// of 3 and 10 give { { 3, 10 } }.
        /// </summary>
        [HostNode("RangeSection", "RC_MINVOL"), ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.ParLgt)]
        [ReferSet("Radios")]
        public static int[][] MinSpeakerVolumeLevel_dB_Par_RangeSection(INode self)
        {
            int minValue, maxValue;

            if ((self.GetSibling("RC_MINVOL_MUTED") as IBoolField).Value)
            {
                var node = self as IIntegerField;
                minValue = node.MinOriginal;
                maxValue = node.MaxOriginal;
            }
            else
            {
                var rss = self.GetRecSetOfTopLevel("Radios");
                maxValue = (rss[0].GetField("RC_MAXVOLLVL") as IIntegerField).Value;
                minValue = (rss[0].GetField("RC_MINVOLLVL") as IIntegerField).Value;
            }

            // The outer array holds exactly one [min, max] pair.
            return new int[1][] { new int[] { minValue, maxValue } };
        }
        #endregion

        #region Crete platform - GPS Configuration method
        /// <summary>
        /// Validates a candidate list item, not the stored value. The string is converted to its CP
        /// value and compared with the four GNSSCOMBINATION fields of the first Radios record.
        /// </summary>
        [HostNode("Valid_ItemValue", "GNSSCFGCMPBLK_USERSELECTION"), ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.ParLgt)]
        [ReferSet("Radios")]
        public static bool GNSSCFGCMPBLK_USERSELECTION_Valid(INode self, string value)
        {
            var node = self as IListField;
            // This converted integer, not the display string, is what gets compared with the
            // combination values.
            int currentValue = node.ValueChoiceMap.FindCPValueByStringValue(value);
            var rss = node.GetRecSetOfTopLevel("Radios");
            var combination1 = rss[0].GetField("GNSSCFGCMPBLK_GNSSCOMBINATION1") as IIntegerField;
            var combination2 = rss[0].GetField("GNSSCFGCMPBLK_GNSSCOMBINATION2") as IIntegerField;
            var combination3 = rss[0].GetField("GNSSCFGCMPBLK_GNSSCOMBINATION3") as IIntegerField;
            var combination4 = rss[0].GetField("GNSSCFGCMPBLK_GNSSCOMBINATION4") as IIntegerField;
            // Value 0 is accepted only when all four combinations are 0. Example: combinations 5,
            // 0, 0, 0 reject 0 and 7 but accept 5.
            if (currentValue == 0 )
            {
                if (combination1.Value == 0 && combination2.Value == 0 && combination3.Value == 0 && combination4.Value == 0)
                {
                    return true;
                }
                else
                {
                    self.SendInvalidError(CPSErrorCodes.ItemValueShoudBeAvailable);
                    return false;
                }
            }
            else
            {
                // Any one matching combination is enough, and duplicates among the four make no
                // difference.
                if (combination1.Value == currentValue) return true;
                if (combination2.Value == currentValue) return true;
                if (combination3.Value == currentValue) return true;
                if (combination4.Value == currentValue) return true;

                // Both rejection paths report the same ItemValueShoudBeAvailable code.
                self.SendInvalidError(CPSErrorCodes.ItemValueShoudBeAvailable);
                return false;
            }
                    
        }

        /// <summary>
        /// Uses the same GetGPSCapable arguments as Save_Par_Visible, so the user selection field
        /// appears exactly when GPS_GPSEN does on these products.
        /// </summary>
        [HostNode("Visible", "GNSSCFGCMPBLK_USERSELECTION")]
        [HostNode("Applicable", "GNSSCFGCMPBLK_USERSELECTION")]
        [ReferSet("Radios"), ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.ParLgt)]
        public static bool GNSSCFGCMPBLK_USERSELECTION_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, false, false);
        }
        #endregion
        #region Alert tone volume offset
        /// <summary>
        /// RC_ALRTONEVOLOFF is editable only while RC_VOLADJTONEEN on the first Radios record is
        /// true.
        /// </summary>
        [HostNode("Editable", "RC_ALRTONEVOLOFF")]
        [ReferSet("Radios")]
        public static bool VolumeOffset_dB_Edit(INode self)
        {
            return (self.GetRecSetOfTopLevel("Radios")[0].GetField("RC_VOLADJTONEEN") as IBoolField).Value;
        }
        #endregion
        #region [00001034][RADDC-18697]Welcome screen edit available issue
        /// <summary>
        /// RC_WELCOMETEXT is editable exactly when RD_WELCOMESCRNEN is true, and both branches just
        /// copy that flag.
        /// </summary>
        [HostNode("Editable", "RC_WELCOMETEXT")]
        [ReferSet("Radios")]
        public static bool RC_WELCOMETEXT_Editable(INode self)
        {
            bool result = false;
            if((self.GetRecSetOfTopLevel("Radios")[0].GetField("RD_WELCOMESCRNEN") as IBoolField).Value == true)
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
        #region DADC-57800 Auto illumination control shall be only editable when ambient light sensor installed
        /// <summary>
        /// RDIS_AUTOLITEEN is editable only when CR_LIGHTSEN on the first Radios record is true.
        /// </summary>
        [HostNode("Editable", "RDIS_AUTOLITEEN")]
        [ReferSet("Radios")]
        public static bool RDIS_AUTOLITEEN_Editable(INode self)
        {
            bool result = false;
            if ((self.GetRecSetOfTopLevel("Radios")[0].GetField("CR_LIGHTSEN") as IBoolField).Value == true)
            {
                result = true;
            }
            return result;
        }
        #endregion
        #region [Geneva platform - DADC-59102] 00001712 Analog Mic gain value show editable issue when Analog mic AGC disable
        /// <summary>
        /// Valid rule for RC_INTANLGFX on MAT and PHO. When the sibling RC_INTMICAGCEN is true, the
        /// value must equal DefaultOriginal. When it is false, any value passes here.
        /// </summary>
        [HostNode("Valid", "RC_INTANLGFX"), ProductCPVersion(Product = ProductFamily.MAT | ProductFamily.PHO)]
        [ReferSet("VirtualRadioModel")]
        public static bool AnalogMicGain_dB_MatPho_Valid(INode self)
        {
            //parameters
            var node = self as IIntegerField;//self node
            var analogMicAgcEn = self.GetSibling("RC_INTMICAGCEN") as IBoolField;//analog mic AGC
            // Example: with AGC on and DefaultOriginal 0, a value of 0 passes and a value of 6 is
            // rejected with ValueError203700901.
            if (analogMicAgcEn.Value == true && node.Value != node.DefaultOriginal)
            {
                //error message
                self.SendInvalidError(CPSErrorCodes.ValueError203700901);
                return false;
            }
            return true;
        }
        #endregion
        #region [Geneva platform - DADC-59096] 00001635 digital Mic gain value show editable issue when Digital mic AGC disable
        /// <summary>
        /// Same rule for RC_IXTDIGFX on MAT, keyed on the sibling RC_DGTLMICAGCEN, with its own
        /// error code.
        /// </summary>
        [HostNode("Valid", "RC_IXTDIGFX"), ProductCPVersion(Product = ProductFamily.MAT)]
        [ReferSet("VirtualRadioModel")]
        public static bool DigitalMicGain_dB_Mat_Valid(INode self)
        {
            //parameters
            var node = self as IIntegerField;//self node
            // Despite its name, analogMicAgcEn here holds the RC_DGTLMICAGCEN sibling.
            var analogMicAgcEn = self.GetSibling("RC_DGTLMICAGCEN") as IBoolField;//digital mic AGC
            if (analogMicAgcEn.Value == true && node.Value != node.DefaultOriginal)
            {
                //error message
                self.SendInvalidError(CPSErrorCodes.ValueError203701301);
                return false;
            }
            return true;
        }
        #endregion
        #region Password validation
        /// <summary>
        /// PAR password check. The whole value must first be exactly four digits. Model-specific
        /// rules then restrict the last three characters, or all four, to small digit sets. Checks
        /// run in order and the first failure returns false with its own error code.
        /// </summary>
        [HostNode("Valid", "PSWD_PSWDDATA"), ProductCPVersion(Product = ProductFamily.PAR)]
        [ReferSet("VirtualRadioModel", Optional = true)]
        public static bool Password_Par_Valid(INode self)
        {
            var node = self as IStrField;
            string originalPassword = node.Value;
            string passwordCheck4D = @"^\d{4,4}$";
            string passwordCheckNumber = string.Empty;

            if (!Regex.IsMatch(originalPassword, passwordCheck4D))
            {
                self.SendInvalidError(CPSErrorCodes.ERR203701501);
                return false;
            }

            IRecord rc = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Safe after the four-digit check, because this always yields the last three
            // characters, for example "4123" gives "123".
            string password3DigitTpFin = originalPassword.Substring(1);
            // The VirtualRadioModel set is marked Optional, and without a model record only the
            // four-digit rule applies.
            if (rc != null)
            {
                if (DeviceRelatedUtil.IsBelizeP(rc) || DeviceRelatedUtil.IsAndorraP(rc))
                {
                    // STD or ATEX sub-models limit the last three digits to 1 to 3. Example:
                    // "4123" passes, and "4124" fails with PswdSetInvalid203701502.
                    if(DeviceRelatedUtil.IsBelizePSTD(rc) || DeviceRelatedUtil.IsSubModelAtex(rc))
                    {
                        passwordCheckNumber = @"^[1-3]{3,3}$";
                        if (!Regex.IsMatch(password3DigitTpFin, passwordCheckNumber))
                        {                     
                            self.SendInvalidError(CPSErrorCodes.PswdSetInvalid203701502);
                            return false;
                        }
                    }
                    // This is a separate check, so an IsAndorraP model that also matched the rule
                    // above must satisfy the stricter 1 to 2 rule too. For example, "4123" then
                    // fails here with PswdSetInvalid203701503.
                    if (DeviceRelatedUtil.IsBelizeReunion(rc) || DeviceRelatedUtil.IsAndorraP(rc))
                    {
                        passwordCheckNumber = @"^[1-2]{3,3}$";
                        if (!Regex.IsMatch(password3DigitTpFin, passwordCheckNumber))
                        {
                            self.SendInvalidError(CPSErrorCodes.PswdSetInvalid203701503);
                            return false;
                        }
                    }
                }
                // This check applies independently of the two above and covers all four digits,
                // including the first. Example: "1233" passes and "4123" fails.
                if(DeviceRelatedUtil.IsSubModelThreeFourButtonMOR(rc))
                {
                    passwordCheckNumber = @"^[1-3]{4,4}$";
                    if (!Regex.IsMatch(originalPassword, passwordCheckNumber))
                    {
                        self.SendInvalidError(CPSErrorCodes.PswdSetInvalid203701504);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// MAT password check. After the four-digit rule, only IsNeoP models restrict the last
        /// three digits to 1 to 3.
        /// </summary>
        [HostNode("Valid", "PSWD_PSWDDATA"), ProductCPVersion(Product = ProductFamily.MAT)]
        [ReferSet("VirtualRadioModel", Optional = true)]
        public static bool Password_Mat_Valid(INode self)
        {
            var node = self as IStrField;
            string originalPassword = node.Value;
            string passwordCheck4D = @"^\d{4,4}$";
            string passwordCheckNumber = string.Empty;

            if (!Regex.IsMatch(originalPassword, passwordCheck4D))
            {
                self.SendInvalidError(CPSErrorCodes.ERR203701501);
                return false;
            }

            IRecord rc = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            string password3DigitTpFin = originalPassword.Substring(1);
            if (rc != null && DeviceRelatedUtil.IsNeoP(rc))
            {
                passwordCheckNumber = @"^[1-3]{3,3}$";
                if (!Regex.IsMatch(password3DigitTpFin, passwordCheckNumber))
                {
                   
                    self.SendInvalidError(CPSErrorCodes.PswdSetInvalid203701505);
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// ParLgt password check. It uses explicit Regex instances but applies the same four-digit
        /// rule and error code as the PAR check.
        /// </summary>
        [HostNode("Valid", "PSWD_PSWDDATA"), ProductCPVersion(Product = ProductFamily.ParLgt)]
        [ReferSet("VirtualRadioModel", Optional = true)]
        public static bool Password_ParLgt_Valid(INode self)
        {
            var node = self as IStrField;
            string originalPassword = node.Value;
            string passwordCheck4D = @"^\d{4,4}$";
            string passwordCheckNumber = string.Empty;

            Regex r = new Regex(passwordCheck4D);
            if (r.IsMatch(originalPassword) == false)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203701501);
                return false;
            }

            IRecord rc = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            string password3DigitTpFin = originalPassword.Substring(1);
            if (rc != null)
            {
                // The three Timor checks limit the last three digits to 1 to 2. They reuse the
                // same error code as the 1 to 2 rule in the PAR check.
                if (DeviceRelatedUtil.IsTimorP(rc) || DeviceRelatedUtil.IsTimorPRefresh(rc) || DeviceRelatedUtil.IsTimorPCrete(rc))
                {
                    passwordCheckNumber = @"^[1-2]{3,3}$";
                    r = new Regex(passwordCheckNumber);
                    if (r.IsMatch(password3DigitTpFin) == false)
                    {
                        self.SendInvalidError(CPSErrorCodes.PswdSetInvalid203701503);
                        return false;
                    }
                }
            }


            return true;
        }
        #endregion
        #region Voting mode item validation
        /// <summary>
        /// Validates a candidate BR_VOTINGMODE item. DIGITAL_SATELLITE_RECEIVER itself is always
        /// accepted. Every other value is accepted only if ValidateSatelliteReceiver passes for
        /// this node.
        /// </summary>
        [HostNode("Valid_ItemValue", "BR_VOTINGMODE")]
        [ReferSet("ConventionalPersonality"), ReferSet("VirtualRadioOptions")]
        public static bool Mode_ValidItem(INode self, string value)
        {
            bool result = true;
            if (value != BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                if (!FieldValueRelatedUtil.ValidateSatelliteReceiver(self))
                {
                    self.SendInvalidError(CPSErrorCodes.OptionNotSupportError203701802);
                    result = false ;
                }
            }
            return result;
        }
        #endregion

        #region [Geneva platform - DADC-51152] Home channel zone
        /// <summary>
        /// A home channel zone that is a channel pool is rejected with its own error code.
        /// </summary>
        [HostNode("Valid_Record", "RC_HOMECHANNELIT_Zone")]
        [ReferSet("Zone")]
        public static bool RC_HOMECHANNELIT_Zone_ValidRecord(INode self, IRecord refRecord)
        {
            bool result = !FieldValueRelatedUtil.IsZoneAChannelPool(refRecord);
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.HomeChannelZoneIsChannelPool203701901);
            }
            return result;
        }
        #endregion

        #region DADC-57777 - Transmit High/Low Power
        /// <summary>
        /// RC_TXLOWPWR1 is read-only for IsTonga, IsTongaP and IsMaltaRefresh models.
        /// </summary>
        [HostNode("Editable", "RC_TXLOWPWR1")]
        [ReferSet("VirtualRadioModel")]
        public static bool TXLowPower1_Editable(INode self)
        {
            IRecord virtualRc = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (DeviceRelatedUtil.IsTonga(virtualRc) || DeviceRelatedUtil.IsTongaP(virtualRc) || DeviceRelatedUtil.IsMaltaRefresh(virtualRc))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// RC_TXLOWPWR2 is locked only for IsTonga and IsTongaP, so a MaltaRefresh model can still
        /// edit band 2 low power.
        /// </summary>
        [HostNode("Editable", "RC_TXLOWPWR2")]
        [ReferSet("VirtualRadioModel")]
        public static bool TXLowPower2_Editable(INode self)
        {
            IRecord virtualRc = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (DeviceRelatedUtil.IsTonga(virtualRc) || DeviceRelatedUtil.IsTongaP(virtualRc))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For IsTongaPlus models, the high power fields reject exactly 1.5 and 2.5 without calling
        /// SendInvalidError. Range limits themselves come from the Min/Max methods above.
        /// </summary>
        [HostNode("Valid", "RC_TXHGHPWR1")]
        [HostNode("Valid", "RC_TXHGHPWR2")]
        [ReferSet("VirtualRadioModel")]
        public static bool TXHighPower_W_Valid(INode self)
        {
            IRecord virtualRc = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (DeviceRelatedUtil.IsTongaPlus(virtualRc))
            {
                decimal value = (self as IDecimalField).Value;
                // Decimal equality ignores scale, so a stored 1.50 also matches 1.5m and is
                // rejected.
                if (value == 1.5m || value == 2.5m)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }

    #endregion
}
