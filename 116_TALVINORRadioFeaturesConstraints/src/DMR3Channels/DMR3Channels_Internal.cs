/*
 * Constraint callbacks for each DMR3 channel record, found by the framework through HostNode
 * attributes that name a property kind (Editable, Visible, Valid, Max, PassiveValueSetter) and a
 * field. Most rules depend on the sibling DMR3CHAN_TYPE field through IsCurrentChannelType: voice
 * channels can carry control-channel capability and a preference level, while non-voice channels
 * expose the scheduled GPS slot fields. The passive setters clear or reset a dependent field when
 * its governing field locks it, so that a locked field is put back to a fixed value. Frequencies
 * come from the channel plan selected on the site record three parents up. They are either
 * computed from a fixed plan of four bands or copied from a flexible plan list entry matched by
 * channel ID.
 */
namespace TALVINOR.RadioFeatures.Constraints.DMR3Channels
{
    using System;
    using System.Linq;
    using BL.Core.Interface;
    using Pritatro.Common.CustomException;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility; 

    /// <summary>
    /// Constraint for DMR3Channels;
    /// </summary>
    [ConstraintSettingClass("DMR3Channels", ConstraintLevel.Internal)]
    public static partial class DMR3Channels_Internal
    {
        #region Constraints Property

        #region Editable
        /// <summary>
        /// Set DMR3CHAN_CCCAPABLE_Editable
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if editable</returns> 
        [HostNode("Editable", "DMR3CHAN_CCCAPABLE")]
        [HostNode("Editable", "DMR3CHAN_VOICECHPRELEVEL")]
        public static bool DMR3CHAN_CCCAPABLE_Editable(INode self)
        {
            // One rule gates both the CC-capable flag and the voice channel preference level: they
            // are editable only while the channel type is voice.
            return IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key);
        }

        /// <summary>
        /// Set DMR3CHAN_CCCAPABLE_ValueSetter
        /// </summary>
        /// <param name="self">self node</param>
        [HostNode("PassiveValueSetter", "DMR3CHAN_CCCAPABLE")]
        public static void DMR3CHAN_CCCAPABLE_ValueSetter(INode self)
        {
            // Pairs with the Editable rule above. When the type is not voice, the flag is cleared
            // so the channel is not left marked as CC capable. A voice channel keeps whatever was
            // set.
            if (!IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                (self as IBoolField).Value = false;
            }
        }

        /// <summary>
        /// Sets the maximum color code alternative value.
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>the maximum color code</returns>
        [HostNode("Max", "DMR3CHAN_COLORCODE")]
        public static int DMR3CHAN_COLORCODE_MaxValue(INode self)
        {
            var isFixed = (self.GetSibling("DMR3CHAN_FIXED") as IBoolField).Value;
            var isCCCapable = (self.GetSibling("DMR3CHAN_CCCAPABLE") as IBoolField).Value;
            // Either flag lowers the limit by one: fixed or CC-capable channels cap the color code
            // at 15, and any other channel is capped at 16. Only the upper bound is set here.
            if (isFixed || isCCCapable)
            {
                return 15;
            }
            else
            {
                return 16;
            }
        }

        /// <summary>
        /// Set DMR3CHAN_EGPSENABLE_Editable
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if editable</returns>
        [HostNode("Editable", "DMR3CHAN_EGPSENABLE")]
        public static bool DMR3CHAN_EGPSENABLE_Editable(INode self)
        {
            // EGPS enable is editable only on revert channels, the opposite of the voice-only
            // fields above.
            return IsCurrentChannelType(self, DMR3CHANTYPE_Lov.REVERT_CHAN.Key);
        }

        /// <summary>
        /// Set Slot1Fields_Editable
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if editable</returns>
        [HostNode("Editable", "S1SCHGPSPRWDRSV")]
        [HostNode("Editable", "S1SCF")]
        public static bool Slot1Fields_Editable(INode self)
        {
            // The slot 1 reserve and scheduled fields follow the slot 1 enable flag.
            // DMR3CHAN_EGPS_ValueSetter sets that flag false for voice channels and true for other
            // types.
            return (self.GetSibling("S1SCHGPSSLTEN") as IBoolField).Value;
        }

        /// <summary>
        /// Set Slot2Fields_Editable
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if editable</returns>
        [HostNode("Editable", "S2SCHGPSPRWDRSV")]
        [HostNode("Editable", "S2SCF")]
        public static bool Slot2Fields_Editable(INode self)
        {
            // Same rule for slot 2, driven by S2SCHGPSSLTEN.
            return (self.GetSibling("S2SCHGPSSLTEN") as IBoolField).Value;
        }

        /// <summary>
        /// Set DMR3CHAN_SLOTSELECT_Editable
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if editable</returns>
        [HostNode("Editable", "DMR3CHAN_SLOTSELECT")]
        public static bool DMR3CHAN_SLOTSELECT_Editable(INode self)
        {
            bool isEditable = false;

            // Four parents up from the field is the level above the site record. The FNE type is
            // read there as a sibling, so it is shared by all channels below it.
            var dmr3FNEType = self.Parent.Parent.Parent.Parent.GetSibling("DMR3SYS_FNETYPE") as IListField;
            // Slot selection is editable only for a CC-capable channel whose system FNE type is
            // NONMSIDMR3.
            if ((self.GetSibling("DMR3CHAN_CCCAPABLE") as IBoolField).Value == true
                && dmr3FNEType.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                isEditable = true;
            }

            return isEditable;
        }

        /// <summary>
        /// Set DMR3CHAN_SLOTSELECT_ValueSetter
        /// </summary>
        /// <param name="self">self node</param>
        [HostNode("PassiveValueSetter", "DMR3CHAN_SLOTSELECT")]
        public static void DMR3CHAN_SLOTSELECT_ValueSetter(INode self)
        {
            // Forces slot 1 for a CC-capable, non-revert channel when the FNE type is anything
            // other than NONMSIDMR3, which is one of the cases where the Editable rule above locks
            // the field. Other locked cases, such as a channel that is not CC capable, keep their
            // current value.
            if (!IsCurrentChannelType(self, DMR3CHANTYPE_Lov.REVERT_CHAN.Key)
                && (self.GetSibling("DMR3CHAN_CCCAPABLE") as IBoolField).Value == true
                && (self.Parent.Parent.Parent.Parent.GetSibling("DMR3SYS_FNETYPE") as IListField).Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                (self as IListField).Value = DMR3CHAN_SLOTSELECT_Lov.SLOT1.Key;
            }
        }

        /// <summary>
        /// Sets the S1SCHGPSWDSZ_ValueSetter
        /// </summary>
        /// <param name="self">self node</param>
        [HostNode("PassiveValueSetter", "S1SCHGPSWDSZ")]
        [HostNode("PassiveValueSetter", "S2SCHGPSWDSZ")]
        public static void S1SCHGPSWDSZ_ValueSetter(INode self)
        {
            // The channel's GPS window size mirrors the system-wide setting. Both slot fields
            // share this setter.
            IListField systemGPSDuration = self.Parent.Parent.Parent.Parent.GetSibling("DMR3SYS_SCHEDULEDGPSWINDOWSIZE") as IListField;
            IListField channelGPSDuration = self as IListField;
            // The two list fields may use different display strings. The system's string is
            // therefore turned into its CP value, and that CP value is looked up in the channel
            // field's own map to get the string to store.
            var cpValue = systemGPSDuration.ValueChoiceMap.FindCPValueByStringValue(systemGPSDuration.Value);
            (self as IListField).Value = channelGPSDuration.ValueChoiceMap.FindStringValueByCPValue(cpValue);
        }

        #endregion Editable

        #region Valid

        /// <summary>
        /// Check the number of DMR channels is legal.
        /// At least one and at most 15 voice channels, at least one and at most 4 cc capable, at most 6 revert channels
        /// </summary>
        /// <param name="node">DMR channel set</param>
        /// <returns>true if the values are correct</returns>
        [HostNode("Valid", "Record")]
        [ReferSet("DMR3Channels")]
        public static bool DMR3Channel_Capacity_Invalid(INode node)
        {
            IRecSet channels = node.Parent as IRecSet;
            IRecord channel = node as IRecord;

            // Counts cover every record in the channel set, not just this one. The same totals are
            // recomputed for each record that is validated.
            int countVoiceChannel = channels.Count(a => (a.GetField("DMR3CHAN_TYPE") as IListField).Value == DMR3CHANTYPE_Lov.VOICE_CHAN.Key);
            int countRevert = channels.Count(a => (a.GetField("DMR3CHAN_TYPE") as IListField).Value == DMR3CHANTYPE_Lov.REVERT_CHAN.Key);

            bool isValid = true;

            // With no voice channel at all, every record is flagged, because the fault does not
            // belong to a single row.
            if (countVoiceChannel < 1)
            {
                node.SendInvalidError(CPSErrorCodes.ATLEAST_ONE_VOICE_CHANNEL_NEEDED);
                isValid = false;
            }
            else if (countVoiceChannel > 15)
            {
                // Above 15 voice channels, only voice records are marked invalid, so the error
                // shows on the rows that make up the excess. Example: 16 voice and 2 revert
                // channels mark the 16 voice records and leave the 2 revert records valid.
                if ((channel["DMR3CHAN_TYPE"] as IListField).Value == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
                {
                    node.SendInvalidError(CPSErrorCodes.ATLEAST_ONE_VOICE_CHANNEL_NEEDED);
                    isValid = false;
                }
            }
            else
            {
                // The CC-capable count is checked only when the voice count is between 1 and 15.
                // With too few or too many voice channels, this check is skipped.
                int countCCCapable = channels.Count(a => (a.GetField("DMR3CHAN_CCCAPABLE") as IBoolField).Value);
                if (countCCCapable < 1)
                {
                    node.SendInvalidError(CPSErrorCodes.ATLEAST_ONE_CC_CHANNEL_NEEDED);
                    isValid = false;
                }
                else if (countCCCapable > 4)
                {
                    // As with voice channels, more than four CC-capable channels flags only the
                    // records that are themselves CC capable.
                    if ((channel["DMR3CHAN_CCCAPABLE"] as IBoolField).Value)
                    {
                        node.SendInvalidError(CPSErrorCodes.ATLEAST_ONE_CC_CHANNEL_NEEDED);
                        isValid = false;
                    }
                }
            }

            // The revert limit is checked independently of the voice and CC results, so a revert
            // record can receive two errors. Above six, only revert records are flagged.
            if (countRevert > 6)
            {
                if ((channel["DMR3CHAN_TYPE"] as IListField).Value == DMR3CHANTYPE_Lov.REVERT_CHAN.Key)
                {
                    node.SendInvalidError(CPSErrorCodes.ATLEAST_ONE_REVERT_CHANNEL_NEEDED);
                    isValid = false;
                }
            }

            return isValid;
        }

        #endregion Valid

        #region Tool methods

        /// <summary>
        /// Shared helper: compares the sibling DMR3CHAN_TYPE value of the given field with a
        /// channel type key.
        /// </summary>
        private static bool IsCurrentChannelType(INode self, string channelType)
        {
            string currentValue = (self.GetSibling("DMR3CHAN_TYPE") as IListField).Value;
            return currentValue == channelType;
        }

        #endregion Tool methods

        #endregion Constraints Property

        #region ValueSetter/ValueGetter

        /// <summary>
        /// Gets or sets Tx/Rx frequency
        /// </summary>
        /// <param name="self">self node</param>
        [HostNode("PassiveValueSetter", "DMR3CHAN_RXFREQ")]
        [HostNode("PassiveValueSetter", "DMR3CHAN_TXFREQ")]
        [ConsException(Source = ConsExceptionType.Ignore)]
        public static void DMR3CHAN_FREQ_ValueSetter(INode self)
        {
            // Three parents up from the field is the site record. Its DMR3_CHAN_PLAN_LIST
            // reference holds the selected channel plan.
            IRecord channelPlanRecord = FindSelectChannelPlan(self.Parent.Parent.Parent as IRecord);
            if (channelPlanRecord == null)
            {
                // With no plan selected, the frequency keeps its current value.
                return;
            }

            // Fixed channels compute the frequency from the plan's band parameters. Flexible
            // channels copy it from the matching entry in the plan's list.
            if ((self.GetSibling("DMR3CHAN_FIXED") as IBoolField).Value)
            {
                int ChannelId;
                int MIN_CHAN_Id_n;
                decimal Fbase_n;
                decimal Fduplexsplit_n;
                decimal Fseparation_n;

                RetrieveFixedPlan(self, out ChannelId, out MIN_CHAN_Id_n, out Fbase_n, out Fduplexsplit_n, out Fseparation_n);

                // Example: band base 450, separation 12.5, band starting at ID 1, channel ID 5
                // gives 450 + (5 - 1) * 0.0125 = 450.05.
                decimal Ftx_n = GetTXFrequencyForFixChannel(ChannelId, MIN_CHAN_Id_n, Fbase_n, Fseparation_n);

                // The receive field gets the band frequency itself, and the transmit field gets
                // that frequency plus the band's duplex split. With a split of 5, the example
                // gives RX 450.05 and TX 455.05.
                if (self.Name == "DMR3CHAN_TXFREQ")
                {
                    (self as IDecimalField).Value = Ftx_n + Fduplexsplit_n;
                }
                else if (self.Name == "DMR3CHAN_RXFREQ")
                {
                    (self as IDecimalField).Value = Ftx_n;
                }
            }
            else
            {
                IRecSet flexChannelLands = channelPlanRecord.GetChild("DMR3FlexibleChannelPlanList") as IRecSet;
                int channelID = (self.GetSibling("DMR3CHAN_CHANNELID") as IIntegerField).Value;
                // Only the first entry with a matching ID is used. If none matches, both
                // frequencies keep their current values, and ChannelIDRange_Valid flags the ID.
                IRecord channelPlanList = flexChannelLands.FirstOrDefault(item =>
                    (item.GetField("FLXCHANPLANLISTDLL_CHANNEL_ID") as IIntegerField).Value == channelID);
                if (channelPlanList != null)
                {
                    if (self.Name == "DMR3CHAN_TXFREQ")
                    {
                        (self as IDecimalField).Value = (channelPlanList.GetField("FLXCHANPLANLISTDLL_TXFREQUENCY_SU") as IDecimalField).Value;
                    }
                    else if (self.Name == "DMR3CHAN_RXFREQ")
                    {
                        (self as IDecimalField).Value = (channelPlanList.GetField("FLXCHANPLANLISTDLL_RXFREQUENCY_SU") as IDecimalField).Value;
                    }
                }
            }
        }

        /// <summary>
        /// DMR3CHAN_PREFEREDCC_Editable
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if editable</returns>
        [HostNode("Editable", "DMR3CHAN_PREFEREDCC")]
        public static bool DMR3CHAN_PREFEREDCC_Editable(INode self)
        {
            // Preferred CC is editable only on CC-capable channels. The setter below clears it
            // otherwise.
            if ((self.GetSibling("DMR3CHAN_CCCAPABLE") as IBoolField).Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ValueSetter of DMR3CHAN_PREFEREDCC
        /// </summary>
        /// <param name="self">self node</param>
        [HostNode("PassiveValueSetter", "DMR3CHAN_PREFEREDCC")]
        public static void DMR3CHAN_PREFEREDCC_ValueSetter(INode self)
        {
            // Clears preferred CC when CC capability is off, keeping the value in line with the
            // Editable rule.
            if (!(self.GetSibling("DMR3CHAN_CCCAPABLE") as IBoolField).Value)
            {
                (self as IBoolField).Value = false;
            }
        }

        /// <summary>
        /// ValueSetter of DMR3CHAN_VOICECHPRELEVEL
        /// </summary>
        /// <param name="self">self node</param>
        [HostNode("PassiveValueSetter", "DMR3CHAN_VOICECHPRELEVEL")]
        public static void DMR3CHAN_VOICECHPRELEVEL_ValueSetter(INode self)
        {
            // A non-voice channel has its preference level reset to VOXLEVEL1, since the field is
            // editable only on voice channels.
            if (!IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                (self as IListField).Value = VOICE_CHANNEL_PREFERENCE_LEVEL_Lov.VOXLEVEL1.Key;
            }
        }


        private static decimal GetTXFrequencyForFixChannel(int channelID, int MIN_CHAN_Id_n, decimal Fbase_n, decimal Fseparation_n)
        {
            // The separation (12.5 or 25) is divided by 1000 and multiplied by the channel's
            // offset within its band, then added to the band base.
            return Fbase_n + (channelID - MIN_CHAN_Id_n) * (Fseparation_n / 1000);
        }
        private static IRecord FindSelectChannelPlan(IRecord siteRecord)
        {
            // Returns the record selected in the site's DMR3_CHAN_PLAN_LIST reference.
            // DMR3CHAN_FREQ_ValueSetter tests the result for null before the fixed-plan path reads
            // it again.
            IRefField channelPlanList = siteRecord.GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
            var selectedPlan = channelPlanList.SelRecord;
            return selectedPlan;
        }

        private static void RetrieveFixedPlan(INode self,
            out int channelID,
            out int MIN_CHAN_Id_n,
            out decimal Fbase_n,
            out decimal Fduplexsplit_n,
            out decimal Fseparation_n)
        {
            channelID = (self.GetSibling("DMR3CHAN_CHANNELID") as IIntegerField).Value;

            IRecord selectedPlan = FindSelectChannelPlan(self.Parent.Parent.Parent as IRecord);

            // The plan splits fixed channel IDs into consecutive bands. The first three counts
            // give the band boundaries, and any ID past their sum falls into band 4.
            int CHAN_No_1_1 = (selectedPlan.GetChild("DMR3SYS_NUMBER_OF_CHANNEL_1") as IIntegerField).Value;
            int CHAN_No_1_2 = (selectedPlan.GetChild("DMR3SYS_NUMBER_OF_CHANNEL_2") as IIntegerField).Value;
            int CHAN_No_1_3 = (selectedPlan.GetChild("DMR3SYS_NUMBER_OF_CHANNEL_3") as IIntegerField).Value;

            // Bands are tested from the highest down, so the first match wins. Example with counts
            // 10, 20 and 5: ID 3 is band 1 starting at 1, ID 15 is band 2 starting at 11, ID 32 is
            // band 3 starting at 31, and ID 40 is band 4 starting at 36.
            if (channelID > (CHAN_No_1_1 + CHAN_No_1_2 + CHAN_No_1_3))
            {
                // MIN_CHAN_Id_n is the first ID of the band, so the first channel of each band
                // sits exactly at the band's base frequency.
                MIN_CHAN_Id_n = CHAN_No_1_1 + CHAN_No_1_2 + CHAN_No_1_3 + 1;
                Fbase_n = (selectedPlan.GetChild("DMR3SYS_FBASE_4") as IDecimalField).Value;
                Fduplexsplit_n = (selectedPlan.GetChild("DMR3SYS_FDUPLEXSPLIT_4") as IDecimalField).Value;
                // Only the STR12_5K choice gives 12.5; any other choice gives 25.
                Fseparation_n = (selectedPlan.GetChild("DMR3SYS_FSEPARATION_4") as IListField).Value == DMR3SYS_FSEPARATION_4_Lov.STR12_5K.Key ?
                    12.5m :
                    25m;
            }
            else if (channelID > (CHAN_No_1_1 + CHAN_No_1_2))
            {
                MIN_CHAN_Id_n = CHAN_No_1_1 + CHAN_No_1_2 + 1;
                Fbase_n = (selectedPlan.GetChild("DMR3SYS_FBASE_3") as IDecimalField).Value;
                Fduplexsplit_n = (selectedPlan.GetChild("DMR3SYS_FDUPLEXSPLIT_3") as IDecimalField).Value;
                Fseparation_n = (selectedPlan.GetChild("DMR3SYS_FSEPARATION_3") as IListField).Value == DMR3SYS_FSEPARATION_3_Lov.STR12_5K.Key ?
                    12.5m :
                    25m;
            }
            else if (channelID > CHAN_No_1_1)
            {
                MIN_CHAN_Id_n = CHAN_No_1_1 + 1;
                Fbase_n = (selectedPlan.GetChild("DMR3SYS_FBASE_2") as IDecimalField).Value;
                Fduplexsplit_n = (selectedPlan.GetChild("DMR3SYS_FDUPLEXSPLIT_2") as IDecimalField).Value;
                Fseparation_n = (selectedPlan.GetChild("DMR3SYS_FSEPARATION_2") as IListField).Value == DMR3SYS_FSEPARATION_2_Lov.STR12_5K.Key ?
                    12.5m :
                    25m;
            }
            else
            {
                // Every ID up to the first count, including zero or negative IDs, uses band 1,
                // whose IDs start at 1.
                MIN_CHAN_Id_n = 1;
                Fbase_n = (selectedPlan.GetChild("DMR3SYS_FBASE_1") as IDecimalField).Value;
                Fduplexsplit_n = (selectedPlan.GetChild("DMR3SYS_FDUPLEXSPLIT_1") as IDecimalField).Value;
                Fseparation_n = (selectedPlan.GetChild("DMR3SYS_FSEPARATION_1") as IListField).Value == DMR3SYS_FSEPARATION_1_Lov.STR12_5K.Key ?
                    12.5m :
                    25m;
            }
        }
        #endregion

        #region Self Channels Constraints
        /// <summary>
        /// Check ChannelIDRange
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if the values are correct.</returns>
        [HostNode("Valid", "DMR3CHAN_CHANNELID")]
        public static bool ChannelIDRange_Valid(INode self)
        {
            // A channel ID cannot be checked until the site has a plan selected, so with no plan
            // the ID passes.
            IRefField siteChannelPlan = (self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_LIST") as IRefField;
            if (siteChannelPlan.SelRecord == null)
            {
                return true;
            }

            IRecord selectedPlan = siteChannelPlan.SelRecord;
            IBoolField isChannelFixed = (self.GetSibling("DMR3CHAN_FIXED") as IBoolField);

            int channelID = (self as IIntegerField).Value;
            if (isChannelFixed.Value) //fixed Channel
            {
                
                // Only the total of the four band counts is used, so the order in which the counts
                // are read has no effect on the result.
                int CHAN_No_1_3 = (selectedPlan.GetField("DMR3SYS_NUMBER_OF_CHANNEL_1") as IIntegerField).Value;
                int CHAN_No_1_2 = (selectedPlan.GetField("DMR3SYS_NUMBER_OF_CHANNEL_2") as IIntegerField).Value;
                int CHAN_No_1_1 = (selectedPlan.GetField("DMR3SYS_NUMBER_OF_CHANNEL_3") as IIntegerField).Value;
                int CHAN_No_1_0 = (selectedPlan.GetField("DMR3SYS_NUMBER_OF_CHANNEL_4") as IIntegerField).Value;

                // A fixed ID is invalid only when it exceeds the total of all four bands; no lower
                // bound is checked. Example: counts 10, 20, 5 and 8 allow IDs up to 43.
                if (CHAN_No_1_1 + CHAN_No_1_2 + CHAN_No_1_3 + CHAN_No_1_0 < channelID)
                {
                    self.SendInvalidError(CPSErrorCodes.DMR3CHANNEL_FIXEDCHANNEL_NUMBER_INVALID);
                    return false;
                }
            }
            else //flexible chanel
            {
                // A flexible ID is valid only if some entry in the plan's flexible list has the
                // same channel ID. This is the same lookup the frequency setter uses.
                IRecSet flexChannelLands = selectedPlan.GetChild("DMR3FlexibleChannelPlanList") as IRecSet;

                IRecord channelPlanList = flexChannelLands.FirstOrDefault(item =>
                    (item.GetField("FLXCHANPLANLISTDLL_CHANNEL_ID") as IIntegerField).Value == channelID);
                if (channelPlanList == null)
                {
                    self.SendInvalidError(CPSErrorCodes.DMR3CHANNEL_FLEXIBLECHANNEL_NOT_EXIST);
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Self Channels Constraint

        /// <summary>
        /// Check revert channel is not allowed in DMR3 FNETYPE.
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if the values are correct</returns>
        [HostNode("Valid_ItemValue", "DMR3CHAN_TYPE")]
        public static bool ChannelTYPE_Valid(INode self, string value)
        {
            bool isValid = true;
            // The check runs against the proposed item value rather than the stored one. Choosing
            // revert is refused when the system FNE type is NONMSIDMR3.
            if (value == DMR3CHANTYPE_Lov.REVERT_CHAN.Key
                &&
                (self.Parent.Parent.Parent.Parent.GetSibling("DMR3SYS_FNETYPE") as IListField).Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                self.SendInvalidError(CPSErrorCodes.NONDMR3FNETYPE_HAS_REVERT_CHANNEL);
                isValid = false;
            }


            return isValid;
        }
        #endregion


        #region EGPS Channels Constraint
        /// <summary>
        /// Set the DMR3CHAN_xx_visible based on the dmr3channel type
        /// </summary>
        /// <param name="self"> self node </param>
        /// <returns> true if visible</returns>
        [HostNode("Visible", "S1SCHGPSSLTEN")]
        [HostNode("Visible", "S2SCHGPSSLTEN")]
        [HostNode("Visible", "S1SCHGPSWDSZ")]
        [HostNode("Visible", "S2SCHGPSWDSZ")]
        [HostNode("Visible", "S1SCHGPSPRWDRSV")]
        [HostNode("Visible", "S2SCHGPSPRWDRSV")]
        [HostNode("Visible", "S1SCF")]
        [HostNode("Visible", "S2SCF")]
        public static bool DMR3Channels_EGPS_visible(INode self)
        {
            // Voice channel type
            if (IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                // The scheduled GPS slot fields are hidden on voice channels and shown for every
                // other channel type.
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Set default/invisible value of pair fields in Channel channel GPS config to this channel 
        /// dmr channel type is changed
        /// </summary>
        /// <param name="self">self node</param>
        [HostNode("PassiveValueSetter", "S1SCHGPSSLTEN")]
        [HostNode("PassiveValueSetter", "S2SCHGPSSLTEN")]
        [HostNode("PassiveValueSetter", "S1SCHGPSPRWDRSV")]
        [HostNode("PassiveValueSetter", "S2SCHGPSPRWDRSV")]
        [HostNode("PassiveValueSetter", "S1SCF")]
        [HostNode("PassiveValueSetter", "S2SCF")]
        public static void DMR3CHAN_EGPS_ValueSetter(INode self)
        {
            string selfFieldName = self.Name;

            // For voice channels, the slot enable flags are cleared and the other boolean or list
            // fields go back to their Default. For other types, only the enable flags change (they
            // are set true), and the remaining fields keep their values.
            if (IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                // set the value to default when channel typde is set to Voice Channel.
                if (self is IBoolField)
                {
                    if (selfFieldName.Equals("S1SCHGPSSLTEN") || selfFieldName.Equals("S2SCHGPSSLTEN"))
                    {
                        (self as IBoolField).Value = false;
                        // Returns early so the enable flags stay false instead of taking their
                        // Default.
                        return;
                    }
                    (self as IBoolField).Value = (self as IBoolField).Default;
                }
                else if (self is IListField)
                {
                    (self as IListField).Value = (self as IListField).Default;
                }
            }
            else
            {
                // set the value to default when channel type is Revert Channel.
                if (selfFieldName.Equals("S1SCHGPSSLTEN") || selfFieldName.Equals("S2SCHGPSSLTEN"))
                {
                    (self as IBoolField).Value = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// DMR3CHAN_MODEOFOPERATION_Editable
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>true if editable</returns>
        [HostNode("Editable", "DMR3CHAN_MODEOFOPERATION")]
        public static bool DMR3CHAN_MODEOFOPERATION_Editable(INode self)
        {
            // The null check makes this rule return false when the record has no CC-capable field.
            IBoolField cccapable = self.GetSibling("DMR3CHAN_CCCAPABLE") as IBoolField;

            // Mode of operation is editable only on voice channels that are also CC capable.
            return (cccapable != null) && IsCurrentChannelType(self, DMR3CHANTYPE_Lov.VOICE_CHAN.Key) && cccapable.Value;
        }
    }
}
