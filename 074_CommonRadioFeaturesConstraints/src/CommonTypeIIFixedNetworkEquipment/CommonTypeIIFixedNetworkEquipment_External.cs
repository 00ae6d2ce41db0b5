/*
 * Validates and sets trunking fields of a fixed-network-equipment record. Each public method is
 * bound by its HostNode attribute to one field or record, and reads everything it needs from the
 * INode it receives. Two bandwidth checks reject a non-ID_P_125KHZ bandwidth when the mandate flag
 * is on and an enabled transmit range overlaps a narrow-band split range, unless the UHF2
 * exemption applies. Three band checks accept a selected frequency band only when the radio's
 * option record enables it, or when radio-wide "allow invalid frequencies" and that band's "used"
 * flag are both set; every rejection calls SendInvalidError with a band-specific code and returns
 * false. The remaining methods gate adaptive power on the referring system's TX power level,
 * derive the system-key-present flag from the system ID, and re-run protected-field evaluation
 * over the FNE record, its child sets and the trunking personalities linked to it.
 */
using Common.RadioFeatures.Consts;
using ASTRO.RadioFeatures.Consts;
using ASTRO.RadioFeatures.Constraints.ASKControl;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Linq;
using ASTRO.RadioFeatures.Constraints.Utility;

namespace Common.RadioFeatures.Constraints.CommonTypeIIFixedNetworkEquipment
{
    /// <summary>
    /// Static class with no fields, so nothing is carried between calls and the methods may run in
    /// any order; every input comes from the node tree through the INode argument.
    /// </summary>
    [ConstraintSettingClass("CommonTypeIIFixedNetworkEquipment", ConstraintLevel.RadioSet)]
    public static class CommonTypeIIFixedNetworkEquipment_External
    {
        /// <summary>
        /// Validates the proposed channel bandwidth key in index against every OBT
        /// channel-assignment record. It returns true unless the mandate flag is on, index is not
        /// ID_P_125KHZ, the band is neither 700/800 nor 900, and an enabled, non-excepted channel
        /// overlaps a split range without meeting the UHF2 exemption. The first such channel sends
        /// TypeIIFNESetting_Qrg505_QA_B31 and ends the search, so at most one error is raised per
        /// call.
        /// </summary>
        [HostNode("Valid_ItemValue", "TrkSysTypeIIChannelSetupChannelBandwidthkHz_A7654")]
        [ReferSet("RadioWide")]
        [ReferSet("FCCNarrowBandingFrequencySplit")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("CommonTypeIIFNEOBTChanAssign")]
        [ProductCPVersion(Version="-14.00.00")]
        public static bool ConChannelBandwidthValid(INode self, string index)
        {
            // The band comes from a sibling of self and the channel records come from self's
            // parent, so self must sit in the FNE record beside both. Every as-cast below is
            // followed by .Value or a call, so a missing field or one of another type throws
            // NullReferenceException rather than returning a result.
            var band = self.GetSibling("TrkSysGeneralTypeIIFrequencyBand_A12491") as IListField;
            var records = self.Parent.GetChild("CommonTypeIIFNEOBTChanAssign") as IRecSet;
            // Only the first RadioWide record is read; at least one must exist for the [0] index
            // to succeed.
            var splitFCCBandRecords = (self.GetRecSetOfTopLevel("RadioWide")[0] as INode).GetChild("FCCNarrowBandingFrequencySplit") as IRecSet;
            var virtualRadioOption = self.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            // The mandate flag is read before the gate below, so the option record and this field
            // must exist even when the rest of the check is skipped.
            var q7FCCmandate = (virtualRadioOption.GetField("RadInfoLabtoolQ507G507FCCMANDATE_A38198") as IBoolField).Value;

            // All four terms must hold for any channel to be examined. For example, with the
            // mandate off, or with index equal to the ID_P_125KHZ key, the method goes straight to
            // return true.
            if (q7FCCmandate
                && index != CommonTrkSysTypeIIChannelSetupChannelBandwidthkHz_A7654_Lov.ID_P_125KHZ.Key
                && band.Value != CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_700800MHZ.Key
                && band.Value != CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_900MHZ.Key)
            {
                // Records are visited in set order, and the first failing one returns at once, so
                // later records are never examined once an error is sent.
                foreach (var record in records)
                {
                    var channelEnabled = (record.GetField("TrkSysOBTChannelAssignmentListTxEnable_A9517")as IBoolField).Value;
                    //Turn JCAI frequency to channel values
                    var txStart = ConstraintUtility.FrequencyConvertBack((record.GetField("TrkSysOBTChannelAssignmentListTxStartFrequencyMHz_A9568") as IDecimalField).Value, 1, false)*5;
                    // Both transmit ends are converted with the same FrequencyConvertBack(…, 1,
                    // false) call and the same ×5 factor as the split-range bounds below, so the
                    // overlap test compares values on one scale.
                    var txEnd = ConstraintUtility.FrequencyConvertBack((record.GetField("TrkSysOBTChannelAssignmentListTxEndFrequencyMHz_A9529") as IDecimalField).Value, 1, false) * 5;
                    // Disabled channels are skipped, and so are ranges that
                    // FreqRanageIsWithInFCCExceptionRangeList accepts, so only enabled channels
                    // outside that list can fail.
                    if (channelEnabled && !ConstraintUtility.FreqRanageIsWithInFCCExceptionRangeList(txStart,txEnd))
                    {
                        // An empty split set means no range can overlap, so every channel passes.
                        foreach (var frequencyRangeRecord in splitFCCBandRecords)
                        {
                            var badFrequencyHi = ConstraintUtility.FrequencyConvertBack((frequencyRangeRecord.GetField("RadWideLabtoolFCCNarrowBandEndFrequency_A38271") as IDecimalField).Value, 1, false) * 5;
                            var badFrequencyLow = ConstraintUtility.FrequencyConvertBack((frequencyRangeRecord.GetField("RadWideLabtoolFCCNarrowBandStartFrequency_A38270") as IDecimalField).Value, 1, false) * 5;
                            // Inclusive interval overlap: [txStart, txEnd] meets [low, hi] when
                            // start ≤ hi and end ≥ low. For example, tx 100–200 against split
                            // 200–300 gives 100 ≤ 300 and 200 ≥ 200, so an endpoint that only
                            // touches the range still counts.
                            if (txStart <= badFrequencyHi && txEnd >= badFrequencyLow)
                            {
                                // The band options are read only once an overlap is found, so
                                // records with no overlap never touch these fields.
                                int primaryBand = (virtualRadioOption.GetField("RadInfoLabtoolPrimaryBands_A23987") as IListField).Value;
                                int secondaryBand = (virtualRadioOption.GetField("RadInfoLabtoolSecondaryBands_A23988") as IListField).Value;
                                bool qaDualband = (virtualRadioOption.GetField("RadInfoLabtoolDualBandEnable_A23986") as IBoolField).Value;

                                // The error fires if either negated part is true, so an overlap
                                // passes only when the radio has UHF2 (primary QA00572UHFRANGE2,
                                // or secondary QA00576UHFRANGE2 with dual-band on) and the band is
                                // UHF2 with both ends at or above 470000000. For example, primary
                                // UHF2, band UHF2, tx 470000000–470500000: both parts are false,
                                // no error is sent, and the loop moves on to the next split range.
                                if (!(primaryBand == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key ||
                                (secondaryBand == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key && qaDualband)) || !(band.Value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF2.Key && txStart >= 470000000 && txEnd >= 470000000)) //non UHF2
                                    {
                                    // The error is attached to self, the bandwidth field, before
                                    // the false result ends validation.
                                    self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B31);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the gate fails, when the channel set is empty, or when no enabled,
            // non-excepted channel ends in an error.
            return true;
        }

        /// <summary>
        /// Same HostNode target as ConChannelBandwidthValid but a different ProductCPVersion value.
        /// It computes the UHF2 capability once, before the loops, from either the IsFreon option
        /// or the band lists. For the band-list path the test is unchanged: !A || !B in the other
        /// method equals !(A &amp;&amp; B) here, with qaDualBand as A.
        /// </summary>
        [HostNode("Valid_ItemValue", "TrkSysTypeIIChannelSetupChannelBandwidthkHz_A7654")]
        [ReferSet("RadioWide")]
        [ReferSet("FCCNarrowBandingFrequencySplit")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("CommonTypeIIFNEOBTChanAssign")]
        [ProductCPVersion(Version="14.00.00")]
        public static bool ConChannelBandwidthValid_7155(INode self, string index)
        {
            var band = self.GetSibling("TrkSysGeneralTypeIIFrequencyBand_A12491") as IListField;
            var records = self.Parent.GetChild("CommonTypeIIFNEOBTChanAssign") as IRecSet;
            var splitFCCBandRecords = (self.GetRecSetOfTopLevel("RadioWide")[0] as INode).GetChild("FCCNarrowBandingFrequencySplit") as IRecSet;
            var virtualRadioOption = self.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            // The model record is consulted only to choose, through UtilityMack.IsFreon, which
            // option field decides qaDualBand.
            var virtualRadioModel = self.GetRadioIdentityModelOptionRecord("VirtualRadioModel");

            // Starts false, and each branch below overwrites it, so it always holds a value
            // decided by the current options.
            bool qaDualBand = false;
            //Freeon 
            if (Common.RadioFeatures.Constraints.Utility.UtilityMack.IsFreon(virtualRadioModel))
            {
                // On the IsFreon branch one boolean option decides UHF2 capability; the band lists
                // are not read at all.
                qaDualBand = (virtualRadioOption.GetChild("RadInfoLabtoolQA00572UHFRange2_A42595") as IBoolField).Value;
            }
            //MTP
            else
            {
                // On the other branch the capability comes from the band lists, and the secondary
                // band counts only while dual-band is enabled. For example, secondary
                // QA00576UHFRANGE2 with dual-band off and a non-UHF2 primary gives false.
                int primaryBand = (virtualRadioOption.GetField("RadInfoLabtoolPrimaryBands_A23987") as IListField).Value;
                int secondaryBand = (virtualRadioOption.GetField("RadInfoLabtoolSecondaryBands_A23988") as IListField).Value;
                bool lcduDualband = (virtualRadioOption.GetField("RadInfoLabtoolDualBandEnable_A23986") as IBoolField).Value;
                qaDualBand = (primaryBand == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key ||
                                (secondaryBand == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key && lcduDualband) );
            }

            // qaDualBand was already computed above, so the option fields it reads must exist even
            // when the mandate is off and no channel is checked.
            var q7FCCmandate = (virtualRadioOption.GetField("RadInfoLabtoolQ507G507FCCMANDATE_A38198") as IBoolField).Value;

            if (q7FCCmandate
                && index != CommonTrkSysTypeIIChannelSetupChannelBandwidthkHz_A7654_Lov.ID_P_125KHZ.Key
                && band.Value != CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_700800MHZ.Key
                && band.Value != CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_900MHZ.Key)
            {
                // Same channel traversal as the other version: the first enabled, non-excepted
                // channel that overlaps without the exemption returns false.
                foreach (var record in records)
                {
                    var channelEnabled = (record.GetField("TrkSysOBTChannelAssignmentListTxEnable_A9517") as IBoolField).Value;
                    //Turn JCAI frequency to channel values
                    var txStart = ConstraintUtility.FrequencyConvertBack((record.GetField("TrkSysOBTChannelAssignmentListTxStartFrequencyMHz_A9568") as IDecimalField).Value, 1, false) * 5;
                    var txEnd = ConstraintUtility.FrequencyConvertBack((record.GetField("TrkSysOBTChannelAssignmentListTxEndFrequencyMHz_A9529") as IDecimalField).Value, 1, false) * 5;
                    // Channels that are disabled, or whose range
                    // FreqRanageIsWithInFCCExceptionRangeList accepts, are never compared with the
                    // split ranges.
                    if (channelEnabled && !ConstraintUtility.FreqRanageIsWithInFCCExceptionRangeList(txStart, txEnd))
                    {
                        foreach (var frequencyRangeRecord in splitFCCBandRecords)
                        {
                            var badFrequencyHi = ConstraintUtility.FrequencyConvertBack((frequencyRangeRecord.GetField("RadWideLabtoolFCCNarrowBandEndFrequency_A38271") as IDecimalField).Value, 1, false) * 5;
                            var badFrequencyLow = ConstraintUtility.FrequencyConvertBack((frequencyRangeRecord.GetField("RadWideLabtoolFCCNarrowBandStartFrequency_A38270") as IDecimalField).Value, 1, false) * 5;
                            // Inclusive overlap test on the same ×5 scale as the transmit values.
                            if (txStart <= badFrequencyHi && txEnd >= badFrequencyLow)
                            {
                                // The exemption needs all of these: a UHF2-capable radio, a UHF2
                                // band, and both transmit ends at or above 470000000. For example,
                                // qaDualBand true, band UHF2, txStart 469999999: the exemption
                                // fails and the error is sent.
                                if (!(qaDualBand == true && (band.Value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF2.Key && txStart >= 470000000 && txEnd >= 470000000))) //non UHF2
                                {
                                    self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B31);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // True when the gate is off or every examined channel passed.
            return true;
        }



        /// <summary>
        /// This method validate the selecting of Trunking Band is same with selection in virtual radio
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">select items value</param>
        /// <returns></returns>
        [HostNode("Valid_ItemValue", "TrkSysGeneralTypeIIFrequencyBand_A12491")]
        [ReferSet("RadioWide")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Version="-14.00.00")]
        public static bool conValidateTypeIIFreqBand(INode self, string value)
        {
            // Each band key in value is checked against its own set of accepted primary/secondary
            // option keys, with the radio-wide override as a fallback. All option and RadioWide
            // fields are fetched up front, so they must exist even for the branch that ends up
            // unused.
            var options = self.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            // Only the first RadioWide record supplies the override flags; at least one must
            // exist.
            var rw = (self.GetRecSetOfTopLevel("RadioWide"))[0];
            var radInfoLabtoolPrimaryBandsField = options.GetField("RadInfoLabtoolPrimaryBands_A23987") as IListField;
            var radInfoLabtoolSecondaryBandsField = options.GetField("RadInfoLabtoolSecondaryBands_A23988") as IListField;
            var radInfoLabtoolDualBandEnableField = options.GetField("RadInfoLabtoolDualBandEnable_A23986") as IBoolField;
            // The allow-invalid flag never passes a band on its own; it must be paired with that
            // band's "used in codeplug" flag.
            var rwAllowInvalidFrequenciesField = rw.GetField("RadInfoFrequencyRangesAllowInvalidFrequencies_A12493") as IBoolField;
            var rwVHFUsedField = rw.GetField("RadInfoFrequencyRangesVHFUsedinCodeplug_A8481") as IBoolField;
            var rwUHF1UsedField = rw.GetField("RadInfoFrequencyRangesUHF1UsedinCodeplug_A8504") as IBoolField;
            var rwUHF2UsedField = rw.GetField("RadInfoFrequencyRangesUHF2UsedinCodeplug_A8507") as IBoolField;
            var rwPlus700UsedField = rw.GetField("RadInfoFrequencyRanges7800MHzUsedinCodeplug_A8512") as IBoolField;
            var rw900UsedField = rw.GetField("RadInfoFrequencyRanges900MHzUsedinCodeplug_A8516") as IBoolField;
            // VHF passes with primary QA00570VHF or GA00307VHFHP, or with secondary QA00574VHF or
            // GA00309VHFHP while dual-band is on. For example, secondary QA00574VHF with dual-band
            // off and no override fails with B24.
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_VHF.Key)
            {
                if (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00570VHF.Key ||
                    radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00307VHFHP.Key ||
					(radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00574VHF.Key && radInfoLabtoolDualBandEnableField.Value) ||
					(radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00309VHFHP.Key && radInfoLabtoolDualBandEnableField.Value) ||
                    (rwAllowInvalidFrequenciesField.Value && rwVHFUsedField.Value))
                {
                    return true;
                }
                // Each band has its own error code, B24 through B28, so the message names the band
                // that failed.
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B24);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF1.Key)
            {
                // UHF1 mirrors VHF: two primary keys, two secondary keys gated by dual-band, or
                // the UHF1 override.
                if (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key ||
                    radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key ||
					(radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Key && radInfoLabtoolDualBandEnableField.Value) ||
					(radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Key && radInfoLabtoolDualBandEnableField.Value) ||
                    (rwAllowInvalidFrequenciesField.Value && rwUHF1UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B25);
                return false;
            }
            // UHF2 accepts just one primary key and one dual-band secondary key, with no
            // high-power variants.
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF2.Key)
            {
                if (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key ||
                    (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key && radInfoLabtoolDualBandEnableField.Value) ||
                    (rwAllowInvalidFrequenciesField.Value && rwUHF2UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B26);
                return false;
            }
            // For 700/800 the accepted keys are primary QA005697800MHZ or dual-band secondary
            // QA005737800MHZ.
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_700800MHZ.Key)
            {
                if (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA005697800MHZ.Key ||
					(radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA005737800MHZ.Key && radInfoLabtoolDualBandEnableField.Value) ||
                    (rwAllowInvalidFrequenciesField.Value && rwPlus700UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B27);
                return false;
            }
            // 900 MHz has no secondary-band route, so only primary QA03056900MHZ or the override
            // can pass it.
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_900MHZ.Key)
            {
                if (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA03056900MHZ.Key ||
                    (rwAllowInvalidFrequenciesField.Value && rw900UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B28);
                return false;
            }
            // A value matching none of the five band keys is always rejected with B29, whatever
            // the options hold.
            self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B29);
            return false;
        }

        /// <summary>
        /// This method validate the selecting of Trunking Band is same with selection in virtual radio
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">select items value</param>
        /// <returns></returns>
        [HostNode("Valid_ItemValue", "TrkSysGeneralTypeIIFrequencyBand_A12491")]
        [ReferSet("RadioWide")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Version="14.00.00-16.00.00")]
        public static bool conValidateTypeIIFreqBand_7155(INode self, string value)
        {
            // Same dispatch as conValidateTypeIIFreqBand, but the per-band decision is computed
            // first into five flags. Those flags come from dedicated option fields on the IsFreon
            // path, or from the band lists otherwise, and the override fallback is then applied
            // uniformly.
            var options = self.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            var rw = (self.GetRecSetOfTopLevel("RadioWide"))[0];
            var radInfoLabtoolPrimaryBandsField = options.GetField("RadInfoLabtoolPrimaryBands_A23987") as IListField;
            var radInfoLabtoolSecondaryBandsField = options.GetField("RadInfoLabtoolSecondaryBands_A23988") as IListField;
            var radInfoLabtoolDualBandEnableField = options.GetField("RadInfoLabtoolDualBandEnable_A23986") as IBoolField;
            var rwAllowInvalidFrequenciesField = rw.GetField("RadInfoFrequencyRangesAllowInvalidFrequencies_A12493") as IBoolField;
            var rwVHFUsedField = rw.GetField("RadInfoFrequencyRangesVHFUsedinCodeplug_A8481") as IBoolField;
            var rwUHF1UsedField = rw.GetField("RadInfoFrequencyRangesUHF1UsedinCodeplug_A8504") as IBoolField;
            var rwUHF2UsedField = rw.GetField("RadInfoFrequencyRangesUHF2UsedinCodeplug_A8507") as IBoolField;
            var rwPlus700UsedField = rw.GetField("RadInfoFrequencyRanges7800MHzUsedinCodeplug_A8512") as IBoolField;
            var rw900UsedField = rw.GetField("RadInfoFrequencyRanges900MHzUsedinCodeplug_A8516") as IBoolField;

            // All five flags start false; any flag a branch does not assign stays false, so that
            // band can then pass only through the override.
            bool columiVhfbandEnabled = false;
            bool columiUhf1bandEnabled = false;
            bool columiUhf2bandEnabled = false;
            bool plus700bandEnabled = false;
            bool enabled900bandEnabled = false;
            bool isFreon = false;

            var virtualRadioModel = self.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // When no model record is found, isFreon stays false and the band-list path is used.
            if(virtualRadioModel != null)
            {
                // The model record, when present, must carry RadioInfoGeneralIsFreon as a boolean
                // field, or the .Value access throws.
                isFreon = (virtualRadioModel.GetField("RadioInfoGeneralIsFreon") as IBoolField).Value;
            }

            //Freeon 
            if (isFreon)
            {
                // On the IsFreon path each of VHF, UHF1 and UHF2 is a single boolean option.
                // enabled900bandEnabled is never set here, so 900 MHz passes only through the
                // override on this path.
                columiVhfbandEnabled = (options.GetField("RadInfoLabtoolQA00570VHF_A37151")as IBoolField).Value;
                columiUhf1bandEnabled = (options.GetField("RadInfoLabtoolQA00571UHFRange1_A42594") as IBoolField).Value;
                columiUhf2bandEnabled = (options.GetField("RadInfoLabtoolQA00572UHFRange2_A42595") as IBoolField).Value;
                // The 700/800 option is a list, and only the ID_7800MHZ key enables the band; any
                // other key leaves it false.
                int plus700mhzValue = (options.GetField("RadInfoLabtoolQA00569_7800MHZ_A42596") as IListField).Value;
                if (plus700mhzValue == RadInfoLabtoolQA00569_7800MHZ_A42596_Lov.ID_7800MHZ.Key)
                {
                    plus700bandEnabled = true;
                }
            }
            //MTP
            else
            {
                // The band-list path reproduces the conditions of conValidateTypeIIFreqBand as
                // flags, with secondary keys honoured only while dual-band is enabled.
                columiVhfbandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00570VHF.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00307VHFHP.Key ||
                  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00574VHF.Key && radInfoLabtoolDualBandEnableField.Value) ||
				  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00309VHFHP.Key && radInfoLabtoolDualBandEnableField.Value));
                columiUhf1bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key ||
                  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Key && radInfoLabtoolDualBandEnableField.Value) || 
				  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Key && radInfoLabtoolDualBandEnableField.Value));
                columiUhf2bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key ||
                  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key && radInfoLabtoolDualBandEnableField.Value));
                // Compared with conValidateTypeIIFreqBand, primary QA048328900MHZ is also accepted
                // here for 700/800.
                plus700bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA005697800MHZ.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA048328900MHZ.Key ||
					(radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA005737800MHZ.Key && radInfoLabtoolDualBandEnableField.Value));
                // QA048328900MHZ enables both this flag and plus700bandEnabled, so a radio with
                // that primary passes either band selection.
                enabled900bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA03056900MHZ.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA048328900MHZ.Key);
            }

            // For each band the result is its flag OR (allow-invalid AND used). For example, UHF1
            // with the flag false, allow-invalid true and UHF1-used true returns true.
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_VHF.Key)
            {
                if (columiVhfbandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwVHFUsedField.Value))
                {
                    return true;
                }
                // Error codes per band match those of conValidateTypeIIFreqBand, so both versions
                // report the same message for the same failure.
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B24);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF1.Key)
            {
                if (columiUhf1bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwUHF1UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B25);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF2.Key)
            {
                if (columiUhf2bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwUHF2UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B26);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_700800MHZ.Key)
            {
                if (plus700bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwPlus700UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B27);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_900MHZ.Key)
            {
                if (enabled900bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rw900UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B28);
                return false;
            }
            // A value matching no band key reaches here and is rejected with B29.
            self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B29);
            return false;
        }

        /// <summary>
        /// This method validate the selecting of Trunking Band is same with selection in virtual radio
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">select items value</param>
        /// <returns></returns>
        [HostNode("Valid_ItemValue", "TrkSysGeneralTypeIIFrequencyBand_A12491")]
        [ReferSet("RadioWide")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Version="16.00.00")]
        public static bool conValidateTypeIIFreqBand_7175(INode self, string value)
        {
            // Identical to conValidateTypeIIFreqBand_7155 except that the IsFreon path also reads
            // a dedicated 900 MHz enable option, so that band no longer depends on the override
            // alone there.
            var options = self.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            var rw = (self.GetRecSetOfTopLevel("RadioWide"))[0];
            var radInfoLabtoolPrimaryBandsField = options.GetField("RadInfoLabtoolPrimaryBands_A23987") as IListField;
            var radInfoLabtoolSecondaryBandsField = options.GetField("RadInfoLabtoolSecondaryBands_A23988") as IListField;
            var radInfoLabtoolDualBandEnableField = options.GetField("RadInfoLabtoolDualBandEnable_A23986") as IBoolField;
            var rwAllowInvalidFrequenciesField = rw.GetField("RadInfoFrequencyRangesAllowInvalidFrequencies_A12493") as IBoolField;
            var rwVHFUsedField = rw.GetField("RadInfoFrequencyRangesVHFUsedinCodeplug_A8481") as IBoolField;
            var rwUHF1UsedField = rw.GetField("RadInfoFrequencyRangesUHF1UsedinCodeplug_A8504") as IBoolField;
            var rwUHF2UsedField = rw.GetField("RadInfoFrequencyRangesUHF2UsedinCodeplug_A8507") as IBoolField;
            var rwPlus700UsedField = rw.GetField("RadInfoFrequencyRanges7800MHzUsedinCodeplug_A8512") as IBoolField;
            var rw900UsedField = rw.GetField("RadInfoFrequencyRanges900MHzUsedinCodeplug_A8516") as IBoolField;

            // Flags default to false, so any band a branch leaves unset can pass only through the
            // radio-wide override.
            bool columiVhfbandEnabled = false;
            bool columiUhf1bandEnabled = false;
            bool columiUhf2bandEnabled = false;
            bool plus700bandEnabled = false;
            bool enabled900bandEnabled = false;
            bool isFreon = false;

            var virtualRadioModel = self.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            // A missing model record leaves isFreon false and selects the band-list path.
            if (virtualRadioModel != null)
            {
                isFreon = (virtualRadioModel.GetField("RadioInfoGeneralIsFreon") as IBoolField).Value;
            }

            //Freeon 
            if (isFreon)
            {
                columiVhfbandEnabled = (options.GetField("RadInfoLabtoolQA00570VHF_A37151") as IBoolField).Value;
                columiUhf1bandEnabled = (options.GetField("RadInfoLabtoolQA00571UHFRange1_A42594") as IBoolField).Value;
                columiUhf2bandEnabled = (options.GetField("RadInfoLabtoolQA00572UHFRange2_A42595") as IBoolField).Value;
                // This field is read only on the IsFreon path, so option records on the other path
                // need not contain it.
                enabled900bandEnabled = (options.GetField("RadInfoLabtool900MHzEnable_A42570") as IBoolField).Value;
                int plus700mhzValue = (options.GetField("RadInfoLabtoolQA00569_7800MHZ_A42596") as IListField).Value;
                // Only ID_7800MHZ enables 700/800 here; any other list key leaves the flag false.
                if (plus700mhzValue == RadInfoLabtoolQA00569_7800MHZ_A42596_Lov.ID_7800MHZ.Key)
                {
                    plus700bandEnabled = true;
                }
            }
            //MTP
            else //Nonfreon
            {
                // The band-list flags are the same as in conValidateTypeIIFreqBand_7155, including
                // QA048328900MHZ enabling both the 700/800 and 900 flags.
                columiVhfbandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00570VHF.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00307VHFHP.Key ||
                  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00574VHF.Key && radInfoLabtoolDualBandEnableField.Value) ||
				  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00309VHFHP.Key && radInfoLabtoolDualBandEnableField.Value));
                columiUhf1bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key ||
                  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Key && radInfoLabtoolDualBandEnableField.Value) ||
				  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Key && radInfoLabtoolDualBandEnableField.Value));
                columiUhf2bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00572UHFRANGE2.Key ||
                  (radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00576UHFRANGE2.Key && radInfoLabtoolDualBandEnableField.Value));
                plus700bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA005697800MHZ.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA048328900MHZ.Key ||
					(radInfoLabtoolSecondaryBandsField.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA005737800MHZ.Key && radInfoLabtoolDualBandEnableField.Value));
                enabled900bandEnabled = (radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA03056900MHZ.Key || radInfoLabtoolPrimaryBandsField.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA048328900MHZ.Key);
            }

            // Every known band key follows the same rule: its flag, or allow-invalid together with
            // that band's used flag.
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_VHF.Key)
            {
                if (columiVhfbandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwVHFUsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B24);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF1.Key)
            {
                if (columiUhf1bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwUHF1UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B25);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_UHF2.Key)
            {
                if (columiUhf2bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwUHF2UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B26);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_700800MHZ.Key)
            {
                if (plus700bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rwPlus700UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B27);
                return false;
            }
            if (value == CommonTrkSysGeneralTypeIIFrequencyBand_A12491_Lov.ID_P_900MHZ.Key)
            {
                if (enabled900bandEnabled ||
                    (rwAllowInvalidFrequenciesField.Value && rw900UsedField.Value))
                {
                    return true;
                }
                self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B28);
                return false;
            }
            // Any value outside the five band keys fails with B29.
            self.SendInvalidError(ASTRO.Utility.ASTROErrorCodes.TypeIIFNESetting_Qrg505_QA_B29);
            return false;
        }

        /// <summary>
        /// Decides whether adaptive power applies. It does when no CommonTypeIITrunkingSystem field
        /// refers to self's parent record, or when the record owning the first referring field has
        /// TX power level HIGH. Only that first referrer is consulted: with two referrers, the
        /// first Low and the second High, the result is false.
        /// </summary>
        [HostNode("Applicable", "TrkSysDigitalAdaptivePower_A7509")]
        [ReferSet("CommonTypeIITrunkingSystem")]
        public static bool ConTrkSysTxPwrSelIsHigh(INode self)
        {
            // self's parent must be an IRecord, or the cast throws InvalidCastException.
            var parentROs = (self.Parent as IRecord).ListAllReferFieldsInSet("CommonTypeIITrunkingSystem");//hardcode

            // Any() short-circuits the OR, so an empty list returns true without evaluating the
            // [0] index.
            return !parentROs.Any()
                || ((((IRecord)parentROs[0].Parent).GetField("TrkSysFeaturesTxPowerLevel_A9557")as IListField).Value == CommonTrkSysFeaturesTxPowerLevel_A9557_Lov.ID_HIGH.Key);
        }
        /// <summary>
        /// Recomputes the system-key-present flag from the sibling system ID. IDs in 0–4094
        /// inclusive are passed to IsSystemKeyPresent; a missing ID field, or a value such as -1 or
        /// 4095, sets false without that call.
        /// </summary>
        [HostNode("PassiveValueSetter", "TrkSysGeneralSystemKeyPresent_A9241")]
        [ReferSet("Radios")]//hardcode for performancy
        [ReferSet("VirtualRadioModel")]//hardcode
        [ReferSet("VirtualRadioOptions")]//hardcode
        [ProductCPVersion(Product = ProductFamily.Astro25)]
        public static void ConUpdateSystemKeyPresentValue(INode self)
        {
            // self must be the boolean field itself; a non-boolean node would make the assignments
            // below throw.
            var systemKeyPresent = self as IBoolField;  
            var systemIDNode = self.GetSibling("TrkSysGeneralSystemID_A9239") as IIntegerField;
            // The null check comes first so that a missing sibling never has its Value read.
            if(systemIDNode != null && systemIDNode.Value >= 0 && systemIDNode.Value <= 4094)
            {
                // The ID node itself, not its value, is passed on, so IsSystemKeyPresent reads
                // whatever it needs from the node.
                systemKeyPresent.Value = ASKControl_Internal.IsSystemKeyPresent(systemIDNode);
            }
            else
            {
                systemKeyPresent.Value = false;
            }
        }

        /// <summary>
        /// Fires when coverage type or system ID changes on the FNE record. It re-evaluates the FNE
        /// record, then every record in its six child sets, then each trunking personality whose
        /// general-system reference leads back to this same FNE record. Every EvaluateFieldValues
        /// call receives the FNE record as its first argument and false as its third.
        /// </summary>
        [HostNode("ActiveValueSetter", "Record")]
        [Trigger(SetName = "CommonTypeIIFixedNetworkEquipment", FieldName = "TrkSysGeneralCoverageType_A7782")]
        [Trigger(SetName = "CommonTypeIIFixedNetworkEquipment", FieldName = "TrkSysGeneralSystemID_A9239")]
        [ReferSet("CommonTypeIIFNEOBTChanAssign")]
        [ReferSet("CommonTypeIIFNEControlChannel")]
        [ReferSet("CommonTypeIIFNESiteAlias")]
        [ReferSet("CommonTypeIIFNETalkgroup")]
        [ReferSet("CommonTypeIIFNEStatusAlias")]
        [ReferSet("CommonTypeIIFNEMessageAlias")]
        public static void ConUpdateTypeIIProtectedFields(INode self, INode trigger)
        {
            // These names match the six ReferSet attributes on this method, and each must be a
            // child recset of the FNE record for the GetChild cast below to yield a set.
            var sets = new string[] { "CommonTypeIIFNEOBTChanAssign", "CommonTypeIIFNEControlChannel",
                "CommonTypeIIFNESiteAlias", "CommonTypeIIFNETalkgroup", "CommonTypeIIFNEStatusAlias", "CommonTypeIIFNEMessageAlias"};
            // Resolves the owning FNE record from self, so the method works whichever node in that
            // record raised the trigger.
            var fneRecord = self.GetIntraTopSetRecord("CommonTypeIIFixedNetworkEquipment");
            ASKControl_Internal.EvaluateFieldValues(fneRecord, fneRecord, false);
            foreach (var set in sets)
            {
                // Indexing by TotalNum visits each record once; an empty set makes no calls, while
                // a missing child set throws at route.TotalNum.
                var route = (fneRecord.GetChild(set))as IRecSet;
                for (int i = 0; i < route.TotalNum; i++)
                {
                    ASKControl_Internal.EvaluateFieldValues(fneRecord, route[i], false);
                }
            }

            // The personalities are reached through the set that holds the FNE record, via its
            // CommonTypeIITrunkingPersonality sibling.
            var tgroup = (fneRecord.Parent as IRecSet).GetSibling("CommonTypeIITrunkingPersonality") as IRecSet;
            foreach (var trunkingP in tgroup)
            {
                var trkSysGeneralRef = (trunkingP.GetChild("TrkPerGeneralSystem_A9237") as IRefField);
                // Personalities whose system reference is empty are skipped.
                if (trkSysGeneralRef.SelRecord != null)
                {
                    // The chain runs personality → referenced system record → its FNE reference;
                    // only a personality whose chain ends at this FNE record is re-evaluated.
                    var tpFNERefField = ((trkSysGeneralRef.SelRecord).GetChild("TrkSysFixedNetworkEquipment_42165") as IRefField);
                    var tpFneRecord = tpFNERefField.SelRecord;
                    // Records are matched by UUID, and an empty FNE reference is skipped before
                    // the UUID is read.
                    if (tpFneRecord != null && tpFneRecord.UUID == fneRecord.UUID)
                    {
                        ASKControl_Internal.EvaluateFieldValues(fneRecord, trunkingP, false);
                    }
                }

            }
        }

    }
}
