/*
 * Applies field rules to the DMR3 channel records of a site: each public method carries HostNode
 * attributes naming a field and a role (Editable, Max, PassiveValueSetter, Valid, Valid_ItemValue
 * or Visible). Most rules read sibling fields of the same channel record, chiefly DMR3CHAN_TYPE
 * through IsCurrentChannelType and DMR3CHAN_CCCAPABLE. Some reach system fields four parents up,
 * such as the FNE type and the global scheduled GPS window size. The frequency setter and the
 * channel ID check read the channel plan that the site record selects three parents up, and
 * compute or look up frequencies from its fixed bands or its flexible list.
 */
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Channels
{
    [ConstraintSettingClass("DMR3Channels")]
    public static class Dmr3ChannelsInternal
    {
        #region DMR3CHAN_CCCAPABLE
        [HostNode(HostNodeType.Editable, "DMR3CHAN_CCCAPABLE")]
        public static bool DMR3CHAN_CCCAPABLE_Editable(INode self)
        {
            // Only voice channels may be marked CC capable; DMR3CHAN_CCCAPABLE_ValueSetter clears
            // the flag for every other type, and other rules here read that flag.
            return IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key);  
        }

        [HostNode(HostNodeType.Editable, "DMR3CHAN_VOICECHPRELEVEL")]
        public static bool DMR3CHAN_VOICECHPRELEVEL_Editable(INode self)
        {
            // Editable for voice and single-slot data revert channels;
            // DMR3CHAN_VOICECHPRELEVEL_ValueSetter resets the level for all other types.
            return IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key) || IsCurrentChannelType(self, DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Key);
        }

        [HostNode(HostNodeType.PassiveValueSetter, "DMR3CHAN_CCCAPABLE")]
        public static void DMR3CHAN_CCCAPABLE_ValueSetter(INode self)
        {
            if (!IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                self.Cast<IBoolField>().Value = false;
            }
        }
        #endregion

        #region DMR3CHAN_COLORCODE
        [HostNode(HostNodeType.Max, "DMR3CHAN_COLORCODE")]
        public static int DMR3CHAN_COLORCODE_MaxValue(INode self)
        {
            // The upper bound drops from 16 to 15 when the channel uses the fixed plan or is CC
            // capable; either flag alone is enough.
            if (self.GetSiblingNotNull<IBoolField>("DMR3CHAN_FIXED").Value ||
                self.GetSiblingNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value)
            {
                return 15;
            }
            return 16;
        }
        #endregion DMR3CHAN_COLORCODE

        #region DMR3CHAN_EGPSENABLE      
        [HostNode(HostNodeType.Editable, "DMR3CHAN_EGPSENABLE")]
        public static bool DMR3CHAN_EGPSENABLE_Editable(INode self)
        {
            // Enhanced GPS can be edited only on revert channels.
            return IsCurrentChannelType(self,DMR3CHANTYPE_Lov.REVERT_CHAN.Key);
        }
        #endregion

        #region scheduled activation EGPS
        [HostNode(HostNodeType.Editable, "S1SCF")]
        [HostNode(HostNodeType.Editable, "S1SCHGPSPRWDRSV")]
        public static bool Slot1Fields_Editable(INode self)
        {
            // Each slot's scheduled GPS fields can be edited only while that slot's own enable
            // flag (S1 or S2) is set.
            return self.GetSiblingNotNull<IBoolField>("S1SCHGPSSLTEN").Value; 
        }

        [HostNode(HostNodeType.Editable, "S2SCF")]
        [HostNode(HostNodeType.Editable, "S2SCHGPSPRWDRSV")]
        public static bool Slot2Fields_Editable(INode self)
        {
            return self.GetSiblingNotNull<IBoolField>("S2SCHGPSSLTEN").Value;
        }
        #endregion

        #region Slot Select
        [HostNode(HostNodeType.Editable, "DMR3CHAN_SLOTSELECT")]
        public static bool DMR3CHAN_SLOTSELECT_Editable(INode self)
        {
            bool result=false;
            // Four parents up from the field is the level that holds the system FNE type as a
            // sibling.
            IListField node_fnetype = self.Parent.Parent.Parent.Parent.GetSiblingNotNull<IListField>("DMR3SYS_FNETYPE");         
            
            // Editable only when both conditions hold: the channel is CC capable and the FNE type
            // is NONMSIDMR3; otherwise the result stays false.
            if(self.GetSiblingNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value)
            {              
                if (node_fnetype.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key )
                {
                    result=true;
                }
            }
         
            return result;
        }
        
        [HostNode(HostNodeType.PassiveValueSetter, "DMR3CHAN_SLOTSELECT")]
        public static void DMR3CHAN_SLOTSELECT_ValueSetter(INode self)
        {
            // For a CC capable, non-revert channel under any FNE type other than NONMSIDMR3, where
            // the field is not editable, the slot is forced to SLOT1; in every other case the
            // value is left as it is.
            if (!IsCurrentChannelType(self, DMR3CHANTYPE_Lov.REVERT_CHAN.Key) && self.GetSiblingNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value)
            {
                IListField node_fnetype = self.Parent.Parent.Parent.Parent.GetSiblingNotNull<IListField>("DMR3SYS_FNETYPE");
                if (node_fnetype.Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
                {
                    self.Cast<IListField>().Value = DMR3CHAN_SLOTSELECT_Lov.SLOT1.Key;
                }
            }
        }

        [HostNode(HostNodeType.PassiveValueSetter, "S1SCHGPSWDSZ")]
        [HostNode(HostNodeType.PassiveValueSetter, "S2SCHGPSWDSZ")]
        public static void S1SCHGPSWDSZ_ValueSetter(INode self)
        {
            // Copies the system-wide scheduled GPS window size into this slot's list by matching
            // on the shared CP value rather than the display string, because the two lists can use
            // different string values for the same setting.
            IListField globalSchWindowSizeList = self.Parent.Parent.Parent.Parent.GetSiblingNotNull<IListField>("DMR3SYS_SCHEDULEDGPSWINDOWSIZE");
            IListField listField = self.Cast<IListField>();
            // First the global field's current string is turned into its CP value through the
            // global field's own map.
            int cps_value = globalSchWindowSizeList.ValueChoiceMap.FindCPValueByStringValue(globalSchWindowSizeList.Value);

            // That CP value is then turned back into a string through this field's map, so both
            // fields end up on the same CP value.
            self.Cast<IListField>().Value = listField.ValueChoiceMap.FindStringValueByCPValue(cps_value);
        }
        #endregion

        #region instance set

        /// <summary>
        /// Constraint for Dmr3 Channels Capacity
        /// </summary>
        [HostNode(HostNodeType.Valid, "Record")]
        [ReferSet("DMR3Channels")]
        public static bool DMR3Channel_Capacity_Invalid(INode node)
        {
            // Runs once for each record but counts over the whole set, so the same totals are
            // rebuilt on every call and only the record being checked receives an error.
            var recSet = node.Parent.Cast<IRecSet>();
            var errorNode = node.Cast<IRecord>();

            var voicecount = recSet.Count(a => a.GetFieldNotNull<IListField>("DMR3CHAN_TYPE").Value == DMR3CHANTYPE_Lov.VOICE_CHAN.Key);
            var revertcount = recSet.Count(a => a.GetFieldNotNull<IListField>("DMR3CHAN_TYPE").Value ==DMR3CHANTYPE_Lov.REVERT_CHAN.Key);
            bool validation = true;
            // With no voice channel in the set, every record is flagged, whatever its own type.
            if (voicecount < 1)
            {
                node.SendInvalidError(CPSErrorCodes.TotalNumberRestriction_Dmr3ChannelsSet_1);
                validation = false;
            }
            else if(voicecount > 15)
            {
                // Above 15 voice channels only the voice records are flagged, since removing any
                // one of them is what resolves the error.
                if (errorNode["DMR3CHAN_TYPE"].Cast<IListField>().Value == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
                {
                    node.SendInvalidError(CPSErrorCodes.TotalNumberRestriction_Dmr3ChannelsSet_1);
                    validation = false;
                }
            }
            else
            {
                // The CC capable count is checked only when the voice count is within 1 to 15. It
                // covers all records, but DMR3CHAN_CCCAPABLE_ValueSetter keeps the flag false on
                // non-voice channels.
                var voicecount_cccapable = recSet.Count(a => a.GetFieldNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value);
                // Zero CC capable channels flags every record; more than 4 flags only the CC
                // capable records. Example: 5 CC capable records give an error on those 5 and none
                // on the rest.
                if (voicecount_cccapable < 1 || ( voicecount_cccapable > 4 && errorNode["DMR3CHAN_CCCAPABLE"].Cast<IBoolField>().Value))
                {
                    node.SendInvalidError(CPSErrorCodes.CCChannelConstraint_ChannelSet_1);
                    validation = false;
                }    
            }
            // The revert limit is checked separately from the voice checks, so one record can get
            // both errors; above 6 revert channels only revert records are flagged.
            if (revertcount > 6)
            {
                if (ConstraintsUtility.EqualsOrdinal(errorNode["DMR3CHAN_TYPE"].Cast<IListField>().Value, DMR3CHANTYPE_Lov.REVERT_CHAN.Key))
                {
                    node.SendInvalidError(CPSErrorCodes.RevertConstraint_Dmr3Channels_3);
                    validation = false;
                } 
            }
            return validation;
        }

        /// <summary>
        /// Shared by most rules here: compares the sibling DMR3CHAN_TYPE value with a channel type
        /// key by plain string equality.
        /// </summary>
        private static bool IsCurrentChannelType(INode self, string channelType)
        {
            return self.GetSiblingNotNull<IListField>("DMR3CHAN_TYPE").Value == channelType;
        }

        [HostNode(HostNodeType.PassiveValueSetter, "DMR3CHAN_RXFREQ")]
        [HostNode(HostNodeType.PassiveValueSetter, "DMR3CHAN_TXFREQ")]
        [ConsException(Source = ConsExceptionType.ComputationException)]
        public static void DMR3CHAN_FREQ_ValueSetter(INode self)
        {
            // Three parents up is the site record whose DMR3_CHAN_PLAN_LIST reference selects the
            // plan; without a selection both frequencies are left unchanged.
            IRecord currentPlan = FindSelectChannelPlan(self.Parent.Parent.Parent.Cast<IRecord>());
            if (currentPlan == null) return;

            if (self.GetSiblingNotNull<IBoolField>("DMR3CHAN_FIXED").Value) //Use Fixed Plan
            {
                int channelID, MIN_CHAN_Id_n;
                decimal Fbase_n, Faixed_n, Fseparation_n;
                // Finds the fixed band that holds this channel ID, then derives the base TX
                // frequency from it; the RX field takes that value and the TX field takes it plus
                // the band's duplex split.
                RetrieveFixedPlan(self, out channelID, out MIN_CHAN_Id_n, out Fbase_n, out Faixed_n, out Fseparation_n);
                decimal TXFrequencyRestore = GetTXFrequencyForFixChannel(channelID, MIN_CHAN_Id_n, Fbase_n, Fseparation_n);
                if (self.Name == "DMR3CHAN_TXFREQ")
                {
                    self.Cast<IDecimalField>().Value = TXFrequencyRestore + Faixed_n;
                }
                else if (self.Name == "DMR3CHAN_RXFREQ")
                {
                    self.Cast<IDecimalField>().Value = TXFrequencyRestore;
                }
            }
            else
            {
                // In flexible mode the frequencies are copied from the plan entry with a matching
                // channel ID; if none matches, the field keeps its value, and ChannelIDRange_Valid
                // reports the missing ID.
                IRecSet currentPlanList = currentPlan.GetChildNotNull<IRecSet>("DMR3FlexibleChannelPlanList");
                int channelID = self.GetSiblingNotNull<IIntegerField>("DMR3CHAN_CHANNELID").Value;
                // The first matching entry wins if the list holds the same channel ID more than
                // once.
                IRecord iRecord = currentPlanList.FirstOrDefault(item => ((IIntegerField)item.GetField("FLXCHANPLANLISTDLL_CHANNEL_ID")).Value == channelID);
                if (iRecord != null)
                {
                    if (self.Name == "DMR3CHAN_TXFREQ")
                    {
                        self.Cast<IDecimalField>().Value = iRecord.GetFieldNotNull<IDecimalField>("FLXCHANPLANLISTDLL_TXFREQUENCY_SU").Value;
                    }
                    else if (self.Name == "DMR3CHAN_RXFREQ")
                    {
                        self.Cast<IDecimalField>().Value = iRecord.GetFieldNotNull<IDecimalField>("FLXCHANPLANLISTDLL_RXFREQUENCY_SU").Value;
                    }
                }
            }
        }

        #region Common Channel

        [HostNode(HostNodeType.Editable, "DMR3CHAN_PREFEREDCC")]
        public static bool DMR3CHAN_PREFEREDCC_Editable(INode self)
        {
            // Mirrors the CC capable flag; DMR3CHAN_PREFEREDCC_ValueSetter clears the preferred
            // flag whenever CC capable is off.
            if (self.GetSiblingNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [HostNode(HostNodeType.PassiveValueSetter, "DMR3CHAN_PREFEREDCC")]
        public static void DMR3CHAN_PREFEREDCC_ValueSetter(INode self)
        {
            if (!self.GetSiblingNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value)
            {
                self.Cast<IBoolField>().Value = false;
            }
        }

        [HostNode(HostNodeType.PassiveValueSetter, "DMR3CHAN_VOICECHPRELEVEL")]
        public static void DMR3CHAN_VOICECHPRELEVEL_ValueSetter(INode self)
        {
            if (!IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key) && !IsCurrentChannelType(self, DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Key))
            {
                // Channels that are neither voice nor single-slot data revert are reset to
                // VOXLEVEL1, matching the types for which DMR3CHAN_VOICECHPRELEVEL_Editable
                // returns false.
                self.Cast<IListField>().Value = VOICE_CHANNEL_PREFERENCE_LEVEL_Lov.VOXLEVEL1.Key;
            }
        }

        #endregion

        #region static function

        private static decimal GetTXFrequencyForFixChannel(int channelID, int MIN_CHAN_Id_n, decimal Fbase_n, decimal Fseparation_n)
        {
            //(MIN_CHAN_Id_n , Fbase_n) map to TX frequency
            decimal TX_MIN_CHAN = Fbase_n;
            // Channels in a band are spaced evenly from its first ID. Example: base 450, first ID
            // 1, channel 5, separation 12.5 give 450 + 4 × 0.0125 = 450.05.
            decimal TXFrequencyRestore = TX_MIN_CHAN + (channelID - MIN_CHAN_Id_n) * (Fseparation_n / 1000);
            return TXFrequencyRestore;
        }

        private static IRecord FindSelectChannelPlan(IRecord siteRecord)
        {
            // SelRecord may be null when no plan is chosen; the frequency setter returns early on
            // null and ChannelIDRange_Valid treats it as valid.
            return siteRecord.GetFieldNotNull<IRefField>("DMR3_CHAN_PLAN_LIST").SelRecord;
        }

        private static void RetrieveFixedPlan(INode self, out int channelID, out int MIN_CHAN_Id_n,
            out decimal Fbase_n, out decimal Fduplexsplit_n, out decimal Fseparation_n)
        {
            channelID = self.GetSiblingNotNull<IIntegerField>("DMR3CHAN_CHANNELID").Value;

            // Looks up the selected plan again rather than taking it from the caller, so the
            // caller's null check on the same site record is what guards the calls below.
            var currentplan = FindSelectChannelPlan(self.Parent.Parent.Parent.Cast<IRecord>());

            int fixedPlansCount1 = currentplan.GetChildNotNull<IIntegerField>("DMR3SYS_NUMBER_OF_CHANNEL_1").Value;
            int fixedPlansCount2 = currentplan.GetChildNotNull<IIntegerField>("DMR3SYS_NUMBER_OF_CHANNEL_2").Value;
            int fixedPlansCount3 = currentplan.GetChildNotNull<IIntegerField>("DMR3SYS_NUMBER_OF_CHANNEL_3").Value;
            // The four fixed bands hold consecutive channel IDs sized by the first three counts,
            // and the tests run from the highest band down. Example: counts 10, 20 and 30 put ID
            // 35 in band 3 with first ID 31, and ID 61 in band 4 with first ID 61.
            if (channelID > fixedPlansCount1 + fixedPlansCount2 + fixedPlansCount3)
            {
                // Band 4 has no upper limit here; ChannelIDRange_Valid rejects IDs beyond the sum
                // of all four counts.
                MIN_CHAN_Id_n = fixedPlansCount1 + fixedPlansCount2 + fixedPlansCount3 + 1;
                Fbase_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FBASE_4").Value;
                Fduplexsplit_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FDUPLEXSPLIT_4").Value;
                IListField separationNode = currentplan.GetChildNotNull<IListField>("DMR3SYS_FSEPARATION_4");
                Fseparation_n = GetSeparation(separationNode);
            }
            else if (channelID > fixedPlansCount1 + fixedPlansCount2)
            {
                MIN_CHAN_Id_n = fixedPlansCount1 + fixedPlansCount2 + 1;
                Fbase_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FBASE_3").Value;
                Fduplexsplit_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FDUPLEXSPLIT_3").Value;
                IListField separationNode = currentplan.GetChildNotNull<IListField>("DMR3SYS_FSEPARATION_3");
                Fseparation_n = GetSeparation(separationNode);
            }
            else if (channelID > fixedPlansCount1)
            {
                MIN_CHAN_Id_n = fixedPlansCount1 + 1;
                Fbase_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FBASE_2").Value;
                Fduplexsplit_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FDUPLEXSPLIT_2").Value;
                IListField separationNode = currentplan.GetChildNotNull<IListField>("DMR3SYS_FSEPARATION_2");
                Fseparation_n = GetSeparation(separationNode);
            }
            else
            {
                // Band 1 also takes IDs of zero or below, which would give a frequency below the
                // band base.
                MIN_CHAN_Id_n = 1;
                Fbase_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FBASE_1").Value;
                Fduplexsplit_n = currentplan.GetChildNotNull<IDecimalField>("DMR3SYS_FDUPLEXSPLIT_1").Value;
                IListField separationNode = currentplan.GetChildNotNull<IListField>("DMR3SYS_FSEPARATION_1");
                Fseparation_n = GetSeparation(separationNode);
            }

        }

        private static decimal GetSeparation(IListField separationField)
        {
            decimal Fseparation_n;
            // The band 1 list key is used for all four bands; any value other than 12.5K gives
            // 25.0.
            if (separationField.Value == DMR3SYS_FSEPARATION_1_Lov.STR12_5K.Key)
            {
                Fseparation_n = (decimal)12.5;
            }
            else
            {
                Fseparation_n = (decimal)25.0;
            }
            return Fseparation_n;
        }
        #endregion

        #endregion
        [HostNode(HostNodeType.Valid, "DMR3CHAN_CHANNELID")]
        public static bool ChannelIDRange_Valid(INode self)
        {
            IRefField chanPlanList = self.Parent.Parent.Parent.Cast<IRecord>().GetFieldNotNull<IRefField>("DMR3_CHAN_PLAN_LIST");
            // With no plan selected the ID cannot be checked, so it passes.
            if (chanPlanList.SelRecord == null)
            {
                return true;
            }

            IRecord currentplan = chanPlanList.SelRecord;
            var fixed_plan = self.GetSiblingNotNull<IBoolField>("DMR3CHAN_FIXED");
            int channelID = self.Cast<IIntegerField>().Value;

            if (fixed_plan.Value)
            {
                int fixedPlansCount1 = currentplan.GetFieldNotNull<IIntegerField>("DMR3SYS_NUMBER_OF_CHANNEL_1").Value;
                int fixedPlansCount2 = currentplan.GetFieldNotNull<IIntegerField>("DMR3SYS_NUMBER_OF_CHANNEL_2").Value;
                int fixedPlansCount3 = currentplan.GetFieldNotNull<IIntegerField>("DMR3SYS_NUMBER_OF_CHANNEL_3").Value;
                int fixedPlansCount4 = currentplan.GetFieldNotNull<IIntegerField>("DMR3SYS_NUMBER_OF_CHANNEL_4").Value;
                // In fixed mode the ID only needs to be no greater than the total of the four band
                // counts. Example: counts 10, 20, 30 and 40 accept IDs up to 100.
                if (fixedPlansCount1 + fixedPlansCount2 + fixedPlansCount3 + fixedPlansCount4 < channelID)
                {
                    self.SendInvalidError(CPSErrorCodes.ExceedChannelIDLimit_ChannelSet_1);
                    return false;
                }
            }
            else
            {
                // In flexible mode the ID must appear in the plan's flexible list.
                if (currentplan.GetChildNotNull<IRecSet>("DMR3FlexibleChannelPlanList")
                     .FirstOrDefault(item => item.GetFieldNotNull<IIntegerField>("FLXCHANPLANLISTDLL_CHANNEL_ID").Value == channelID) == null)
                {
                    {
                        self.SendInvalidError(CPSErrorCodes.ExceedChannelIDFlexLimit_ChannelSet_1);
                        return false;
                    }
                }
            }
            return true;
        }

        [HostNode(HostNodeType.Valid_ItemValue, "DMR3CHAN_TYPE")]
        public static bool ChannelTYPE_Valid(INode self, string value)
        {
            bool validation = true;
            // Checks the proposed value before it is stored: under FNE type NONMSIDMR3 every
            // non-voice type is rejected, so such systems hold only voice channels.
            if(value!=DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
            {
                IListField node_fnetype = self.Parent.Parent.Parent.Parent.GetSiblingNotNull<IListField>("DMR3SYS_FNETYPE");
                if (node_fnetype.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.VoiceChannelConstraint_ChannelSet_1);
                    validation = false;
                }
            }
            return validation;
        }

        [HostNode(HostNodeType.Visible, "RecSet")]
        public static bool DMR3Channels_Applicable(INode self)
        {
            // The channel set is shown only when the parent record's list type is RF site.
            if (self.Parent.GetFieldNotNull<IListField>("SLIST_TYPE").Value == SLIST_TYPE_Lov.RFSITE.Key)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [HostNode(HostNodeType.Valid, "RecSet")]
        public static bool DMR3Channels_Valid(INode self)
        {
            IRecord currentRecord = self.Parent.Cast<IRecord>();

            bool validation = true;
            // An RF site must hold at least one channel; an empty set under any other list type
            // passes.
            if (currentRecord.GetChildNotNull<IListField>("SLIST_TYPE").Value == SLIST_TYPE_Lov.RFSITE.Key
                && !self.Cast<IRecSet>().Any())
            {
                validation = false;
                self.SendInvalidError(CPSErrorCodes.FleetID_Invalid_DMR3Channels_1);
            }
            return validation;
        }


        #region scheduled activation ZONE level

        [HostNode(HostNodeType.Visible, "S1SCHGPSSLTEN")]
        [HostNode(HostNodeType.Visible, "S2SCHGPSSLTEN")]
        [HostNode(HostNodeType.Visible, "S1SCHGPSWDSZ")]
        [HostNode(HostNodeType.Visible, "S2SCHGPSWDSZ")]
        [HostNode(HostNodeType.Visible, "S1SCHGPSPRWDRSV")]
        [HostNode(HostNodeType.Visible, "S2SCHGPSPRWDRSV")]
        [HostNode(HostNodeType.Visible, "S1SCF")]
        [HostNode(HostNodeType.Visible, "S2SCF")]
        public static bool DMR3Channels_EGPS_visible(INode self)
        {
            // The scheduled GPS fields are hidden on voice channels, while
            // DMR3CHAN_EGPS_ValueSetter still resets them for voice and single-slot data revert
            // channels.
            if (IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                return false;
            }
            return true;
        }

        [HostNode(HostNodeType.PassiveValueSetter, "S1SCHGPSSLTEN")]
        [HostNode(HostNodeType.PassiveValueSetter, "S2SCHGPSSLTEN")]
        [HostNode(HostNodeType.PassiveValueSetter, "S1SCHGPSPRWDRSV")]
        [HostNode(HostNodeType.PassiveValueSetter, "S2SCHGPSPRWDRSV")]
        [HostNode(HostNodeType.PassiveValueSetter, "S1SCF")]
        [HostNode(HostNodeType.PassiveValueSetter, "S2SCF")]
        public static void DMR3CHAN_EGPS_ValueSetter(INode self)
        {
            string zoneEnhancedGPSSchSlotList = self.Name;
            bool voice_chan = IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key);
            bool ssdr_chan = IsCurrentChannelType(self, DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Key); 

            // Voice and single-slot data revert channels get fixed values; any other type only has
            // its two slot enable flags forced on, and its other scheduled fields keep what the
            // user entered.
            if (voice_chan || ssdr_chan)
            {
                if (self is IBoolField)
                {
                    DMR3CHAN_EGPS_ValueSetter_BoolField(self, zoneEnhancedGPSSchSlotList, ssdr_chan);
                }
                else if (self is IListField)
                {
                    // List fields of these two channel types go back to their default.
                    self.Cast<IListField>().Value = self.Cast<IListField>().Default;
                }
            }
            else if (ConstraintsUtility.EqualsOrdinal(zoneEnhancedGPSSchSlotList, "S1SCHGPSSLTEN") || ConstraintsUtility.EqualsOrdinal(zoneEnhancedGPSSchSlotList, "S2SCHGPSSLTEN"))
            {
                self.Cast<IBoolField>().Value = true;
            }
        }

        private static void DMR3CHAN_EGPS_ValueSetter_BoolField(INode self, string fieldName, bool ssdr_chan)
        {
            // Because && binds tighter than ||, S1SCHGPSSLTEN is cleared for both voice and
            // single-slot data revert channels, while S2SCHGPSSLTEN is cleared only for voice
            // channels.
            if(ConstraintsUtility.EqualsOrdinal(fieldName, "S1SCHGPSSLTEN") || ConstraintsUtility.EqualsOrdinal(fieldName, "S2SCHGPSSLTEN") && !ssdr_chan)
            {
                self.Cast<IBoolField>().Value = false;
            }
            else if (ConstraintsUtility.EqualsOrdinal(fieldName, "S2SCHGPSSLTEN") && ssdr_chan)
            {
                // On a single-slot data revert channel slot 2 scheduling is turned on; remaining
                // bool fields such as S1SCF or S2SCF go back to their default.
                self.Cast<IBoolField>().Value = true;
            }
            else
            {
                self.Cast<IBoolField>().Value = self.Cast<IBoolField>().Default;
            }
        }

        [HostNode(HostNodeType.Editable, "DMR3CHAN_MODEOFOPERATION")]
        public static bool DMR3CHAN_MODEOFOPERATION_Editable(INode self)
        {
            // Unlike the other rules, this one uses GetSibling, which may return null; a missing
            // CC capable field makes the mode uneditable.
            var cccapable = self.GetSibling<IBoolField>("DMR3CHAN_CCCAPABLE");
            if (cccapable != null && IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                // For voice channels editability follows the CC capable flag; every other type is
                // not editable.
                return cccapable.Value;
            }

            return false;
        }
        #endregion
    }
}
