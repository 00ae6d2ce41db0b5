/*
 * Copies values from a CP list entry into the matching BL records when relationships are
 * classified, with each public method bound by its attributes to an item class, a product family
 * and sometimes a firmware version range. Each handler picks the first record in blRecords whose
 * parent name equals a fixed set name, writes fields into it, and writes nothing when no record
 * matches. The revert, control and flexible channel handlers differ only in a version or useUUID
 * argument and pass it to one shared private helper per list type. When useUUID is true, the
 * flexible channel helper stores channel IDs in a List<Dmr3ChannelObject> held in the document's
 * Tag, and the revert helper reads them back from there. A revert entry therefore gets its fixed
 * flag and channel ID from that list only if a flexible entry with the same UUID was handled
 * first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using BL.Utility;
using TALVINOR.RadioFeatures.CompileLogic.Helper;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    /// <summary>
    /// PCR record setup from CpListEntry class.
    /// </summary>
    [BLRelationshipClassifier(ProductFamily.CPS_DB_TIERII_PCRFAMILY)]
    public static class BlRecordSetupFromCpListEntry
    {
        #region Public Method

        #region DigitalUCL

        /// <summary>
        /// Relationship setup method from CpListEntry.
        /// From Analog and Digital Contact List.
        /// </summary>
        /// <param name="cpListEntry">Target CpListEntry.</param>
        /// <param name="blRecords">Target BlRecordCollection.</param>
        [BLRelationshipClassifier(ItemClassConstants.DIGITAL_UCL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERII_PORTABLE_PCRFAMILY)]
        [BLRelationshipClassifier(ItemClassConstants.CAPACITY_PLUS_UCL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERII_PORTABLE_PCRFAMILY)]
        [BLRelationshipClassifier(ItemClassConstants.QCII_UCL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERII_PORTABLE_PCRFAMILY)]
        [BLRelationshipClassifier(ItemClassConstants.UCL_GLB_PHONE_NUMBER_LIST_TYPE, false, ProductFamily.CPS_DB_TIERII_PCRFAMILY)]
        [BLRelationshipClassifier(ItemClassConstants.SLT_5_CALL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERII_PORTABLE_DIGITAL)]
        [BLRelationshipClassifier(ItemClassConstants.ANALOG_UCL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERII_PORTABLE_PCRFAMILY)]
        public static void BLRelationshipSetupForCPListEntry_DigitalUCL(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            // The parent list's name, with its last index removed, gives one position that is used
            // below for both the BL set name and the alias field name.
            var index = Const.PolySetArray.GetIndexOfUCLInCP(CompileUtility.RemoveLastIndex(cpListEntry.Parent.Name));
            var SetName = Const.PolySetArray.GetUCLInBL(index);
            var fldUCLName = Const.PolySetArray.GetUCLAliasFieldInBL(index);

            // Only the first record whose parent is the mapped set counts, even when blRecords
            // holds several records from that set.
            var firstRecord = blRecords.FirstOrDefault(rec => SetName == rec.Parent.Name);
            // The alias is read from the entry through the field name mapped at the same index as
            // the set.
            ICPStringField aField = cpListEntry[fldUCLName] as ICPStringField;
            // The alias is written to the grandparent record of the first matching BL record, not
            // to the matching record itself. If no record belongs to the set, nothing is changed.
            if (firstRecord != null)
            {
                firstRecord.Parent.Parent.Cast<IRecord>()["ContactName"].Cast<IStrField>().Value = aField.Value;
            }
        }
        #endregion

        /// <summary>
        /// Copies the entry's preferred level onto the first site-selection record and leaves all
        /// other fields of that record unchanged.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_PERFERRED_SITE_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL | ProductFamily.CPS_DB_TIERIII_DIGITAL_OR_DBS_PCRFAMILY)]
        public static void BLRelationshipSetupForCPListEntry_Prefersite(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            var firstRecord = blRecords.FirstOrDefault(rec => Const.FieldValues.DMR_SITESELECTSITES_NAME == rec.Parent.Name);
            if (firstRecord != null)
            {
                firstRecord[Const.DMR3SitesSelections.DMR3PREFSELSITE_PREFERREDLEVEL].CPValue = cpListEntry[Const.DMR3PreferredSiteList.DMR3PREFSELSITE_PREFERREDLEVEL].CPValue;
            }
        }

        /// <summary>
        /// Fills one site-selection record from a site list entry and links it to the first record
        /// from the sites set.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_SITE_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL | ProductFamily.CPS_DB_TIERIII_DIGITAL_OR_DBS_PCRFAMILY)]
        public static void BLRelationshipSetupForCPListEntry_Dmr3Site(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            // The document sits three Parent levels above the entry and is needed to read the
            // flexible channel list below.
            var cpDocument = cpListEntry.Parent.Parent.Parent as ICPDocument;
            var sitelist = blRecords.FirstOrDefault(rec => Const.FieldValues.DMR_SITESELECTSITES_NAME == rec.Parent.Name);
            if (sitelist != null)
            {
                var site = blRecords.FirstOrDefault(rec => Const.FieldValues.DMR_SITES_NAME == rec.Parent.Name);
                // The site ID and site alias come from this entry, and the selected flag is always
                // set to true.
                sitelist[Const.DMR3SitesSelectionsExtend.DMR3PREFSELSITE_SITEID].CPValue = cpListEntry[Const.DMR3SitesExtend.SLIST_SITEID].CPValue;
                sitelist[Const.DMR3SitesSelectionsExtend.DMR3PREFSELSITE_ISSELECTED].CPValue = true;
                sitelist[Const.DMR3SitesSelectionsExtend.DMR3PREFSELSITE_SITENAME].CPValue = cpListEntry[Const.DMR3SitesExtend.SLIST_SITE_ALIAS].CPValue;
                // The plan name is taken from the first entry of the document's flexible channel
                // list block, not from this entry, so every site entry gets the same plan name,
                // and the block must have at least one entry.
                sitelist[Const.DMR3SitesSelectionsExtend.DMR3PREFSELSITE_SITEPLANNAME].CPValue = ((ICPListEntry)((ICPRepeatableItem<ICPBlockType>)cpDocument[ItemClassConstants.DMR3_FLEXIBLE_CHANNEL_LIST_TYPE])[0])["FLXCHANPLANLISTDLH_LIST_ALIAS"].CPValue;
                // The site reference points at the first record from the sites set. When blRecords
                // has none, the reference is left unset.
                if (site != null)
                {
                    sitelist[Const.DMR3SitesSelectionsExtend.DMR3PREFSELSITE_SITE].Cast<IRefField>().Value = site.UUID;
                }
            }
        }

        #region Channel Info DB Relationship

        #region DMR3_REVERT_CHN_LIST_TYPE

        /// <summary>
        /// For firmware 10.00.00 to 10.04.99 the revert helper looks up the channel ID by UUID in
        /// the document's shared channel list instead of reading the entry's physical channel ID.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_REVERT_CHN_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL, "10.00.00-10.04.99")]
        public static void BLRelationshipSetupForCPListEntry_RevertChannel2dot6(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_REChannel(cpListEntry, blRecords, true);
        }

        /// <summary>
        /// Version 10.05.00 and the DBS family read the fixed flag and channel ID straight from the
        /// entry.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_REVERT_CHN_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL, "10.05.00")]
        [BLRelationshipClassifier(ItemClassConstants.DMR3_REVERT_CHN_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_DIGITAL_OR_DBS_PCRFAMILY)]
        public static void BLRelationshipSetupForCPListEntry_RevertChannel(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_REChannel(cpListEntry, blRecords, false);
        }

        #endregion

        #region DMR3_CONTROL_CHANNEL_LIST_TYPE

        /// <summary>
        /// Version 14.00.00 and the DBS family get the 2.9 behaviour, which adds the mode of
        /// operation to the 2.8 fields.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_CONTROL_CHANNEL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL, "14.00.00")]
        [BLRelationshipClassifier(ItemClassConstants.DMR3_CONTROL_CHANNEL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_DIGITAL_OR_DBS_PCRFAMILY)]
        public static void BLRelationshipSetupForCPListEntry_ControlChannel2dot9(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_CChannel(cpListEntry, blRecords, PCRVersion.PCR_2_9);
        }

        /// <summary>
        /// The 2.6 range gets only the base control channel fields, with no fixed flag, channel ID
        /// or mode.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_CONTROL_CHANNEL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL, "10.00.00-10.04.99")]
        public static void BLRelationshipSetupForCPListEntry_ControlChannel2dot6(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_CChannel(cpListEntry, blRecords, PCRVersion.PCR_2_6);
        }

        /// <summary>
        /// Versions 10.05.00 to 13.00.99 get the fixed flag and channel ID but not the mode of
        /// operation.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_CONTROL_CHANNEL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL, "10.05.00-13.00.99")]
        public static void BLRelationshipSetupForCPListEntry_ControlChannel(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_CChannel(cpListEntry, blRecords, PCRVersion.PCR_2_8);
        }

        #endregion

        #region DMR3_FLEXIBLE_CHANNEL_LIST_TYPE

        /// <summary>
        /// For the 2.6 range, useUUID makes the helper also fill the global channel record and
        /// record the channel ID in the shared list.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_FLEXIBLE_CHANNEL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL, "10.00.00-10.04.99")]
        public static void BLRelationshipSetupForCPListEntry_FlexibleChannel2dot6(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_FleChannel(cpListEntry, blRecords, true);
        }

        /// <summary>
        /// In these versions only the channel-plan record's frequencies are written.
        /// </summary>
        [BLRelationshipClassifier(ItemClassConstants.DMR3_FLEXIBLE_CHANNEL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_PORTABLE_DIGITAL, "10.05.00")]
        [BLRelationshipClassifier(ItemClassConstants.DMR3_FLEXIBLE_CHANNEL_LIST_TYPE, false, ProductFamily.CPS_DB_TIERIII_DIGITAL_OR_DBS_PCRFAMILY)]
        public static void BLRelationshipSetupForCPListEntry_FlexibleChannel(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_FleChannel(cpListEntry, blRecords, false);
        }

        #endregion

        #endregion

        #endregion

        #region Private Method

        /// <summary>
        /// Fills the global channel record from a control channel entry; the version checks build
        /// on each other, so a higher CPVer always writes everything a lower one writes.
        /// </summary>
        private static void BLRelationshipSetupForCPListEntry_CChannel(ICPListEntry cpListEntry, List<IRecord> blRecords, PCRVersion CPVer)
        {
            var listChannel = blRecords.FirstOrDefault(rec => Const.FieldValues.DMR3_GlobalChannelList_NAME == rec.Parent.Name);
            if (listChannel != null)
            {
                listChannel[Const.References.DMR3CHAN_CCCAPABLE].CPValue = true;
                // The frequencies cross over: the BL receive frequency takes the entry's transmit
                // value and the BL transmit frequency takes its receive value, the same as in the
                // flexible and revert helpers.
                listChannel[Const.References.DMR3CHAN_RXFREQ].CPValue = cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_TX_FREQUENCY].CPValue;
                listChannel[Const.References.DMR3CHAN_TXFREQ].CPValue = cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_RXFREQUENCY].CPValue;
                listChannel[Const.References.DMR3CHAN_COLORCODE].CPValue = cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_COLORCODE].CPValue;
                listChannel[Const.References.DMR3CHAN_SLOTSELECT].CPValue = cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_SLOTNUMBER].CPValue;
                listChannel[Const.References.DMR3CHAN_ALIAS].CPValue = cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_CHANNELALIAS].CPValue;
                // Control channels always have both slots' GPS flags and both slots' CF flags
                // cleared, whatever the entry holds.
                listChannel[Const.References.DMR3CHAN_S1SDATA_CHGPSSLTEN].CPValue = false;
                listChannel[Const.References.DMR3CHAN_S2SDATA_CHGPSSLTEN].CPValue = false;
                listChannel[Const.References.DMR3CHAN_S1SCF].CPValue = false;
                listChannel[Const.References.DMR3CHAN_S2SCF].CPValue = false;
                if (CPVer >= PCRVersion.PCR_2_8)
                {
                    // The fixed flag is the inverse of the channel plan option: an option value of
                    // true gives fixed = false.
                    listChannel[Const.References.DMR3CHAN_FIXED].CPValue = !Convert.ToBoolean(cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_CHANNELPLANOPTION].CPValue, NumberFormatInfo.InvariantInfo);
                    var chID = Convert.ToInt32(cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_PHYSICALCHANNELID].CPValue, NumberFormatInfo.InvariantInfo);
                    // A physical channel ID of 0 leaves the record's existing channel ID as it is;
                    // for example, 5 is written but 0 is not.
                    if (chID != 0)
                    {
                        listChannel[Const.References.DMR3CHAN_CHANNELID].CPValue = chID;
                    }
                    if (CPVer >= PCRVersion.PCR_2_9)
                    {
                        listChannel[Const.References.DMR3CHAN_MODEOFOPERATION].CPValue = cpListEntry[Const.DMR3ControlChannelsListExtend.DMR3CONTROLCHANLSTLDLL_MODEOFOPERATION].CPValue;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the channel records from a flexible channel entry; useUUID adds the global channel
        /// record and the shared-list update, and the plan-list step at the end always runs.
        /// </summary>
        private static void BLRelationshipSetupForCPListEntry_FleChannel(ICPListEntry cpListEntry, List<IRecord> blRecords, bool useUUID)
        {
            IRecord listChannel = null;
            if (useUUID)
            {
                var cpDocument = cpListEntry.Parent.Parent.Parent as ICPDocument;
                listChannel = blRecords.FirstOrDefault(rec => Const.FieldValues.DMR3_GlobalChannelList_NAME == rec.Parent.Name);
                // The entry's UUID is turned into text so it can be matched against the uuid
                // strings of the tracked channel objects.
                string channelUUID = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_UUID].CPValue.ToString();
                // The document's Tag is expected to hold the shared channel object list that the
                // revert helper also reads.
                var channelList = cpDocument.Tag as List<Dmr3ChannelObject>;
                var callTarget = channelList.FirstOrDefault(a => a.uuid == channelUUID && channelUUID != "00000000000000000000000000000000");
                if (listChannel != null)
                {
                    listChannel[Const.References.DMR3CHAN_FIXED].CPValue = false;
                    listChannel[Const.References.DMR3CHAN_RXFREQ].CPValue = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_TXFREQUENCY].CPValue;
                    listChannel[Const.References.DMR3CHAN_TXFREQ].CPValue = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_RXFREQUENCY].CPValue;
                    listChannel[Const.References.DMR3CHAN_CHANNELID].CPValue = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_CHANNEL_ID].CPValue;
                    listChannel[Const.References.DMR3CHAN_ALIAS].CPValue = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_CHANNELALIAS].CPValue;
                    //after get alias, find the relative data in channel record
                    if (!HasLinkedDll(cpListEntry, ItemClassConstants.DMR3_CONTROL_CHANNEL_LIST_TYPE, "CCLDLL_UUID"))
                    {
                        // Capacity for a control channel is cleared only when no control channel
                        // entry carries this entry's UUID; when one does, the flag keeps its
                        // earlier value.
                        listChannel[Const.References.DMR3CHAN_CCCAPABLE].CPValue = false;
                    }
                }
                if (callTarget != null)
                {
                    // Storing the channel ID here lets a later revert entry with the same UUID set
                    // its channel ID from this object.
                    callTarget.obj = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_CHANNEL_ID].CPValue;
                }
            }
            // The same variable is reused for the channel-plan record, whose subscriber-side
            // frequencies get the same crossed mapping.
            listChannel = blRecords.FirstOrDefault(rec => Const.FieldValues.DMR3FlexibleChannelPlanList_NAME == rec.Parent.Name);
            {
                if (listChannel != null)
                {
                    listChannel[Const.References.DMR3FLEXCHLSTDLL_RXFREQUENCYSU].CPValue = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_TXFREQUENCY].CPValue;
                    listChannel[Const.References.DMR3FLEXCHLSTDLL_TXFREQUENCYSU].CPValue = cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_RXFREQUENCY].CPValue;
                }
            }
        }

        /// <summary>
        /// Fills the global channel record from a revert channel entry, sets the channel type from
        /// the slot GPS flags, and then writes the fixed flag and channel ID either from the shared
        /// list (useUUID) or from the entry.
        /// </summary>
        private static void BLRelationshipSetupForCPListEntry_REChannel(ICPListEntry cpListEntry, List<IRecord> blRecords, bool useUUID)
        {
            var listChannel = blRecords.FirstOrDefault(rec => Const.FieldValues.DMR3_GlobalChannelList_NAME == rec.Parent.Name);
            if (listChannel != null)
            {
                listChannel[Const.References.DMR3CHAN_RXFREQ].CPValue = cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_TXFREQUENCY].CPValue;
                listChannel[Const.References.DMR3CHAN_TXFREQ].CPValue = cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_RXFREQUENCY].CPValue;
                listChannel[Const.References.DMR3CHAN_COLORCODE].CPValue = cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_COLORCODE].CPValue;
                listChannel[Const.References.DMR3CHAN_ALIAS].CPValue = cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_CHANNELALIAS].CPValue;
                // A revert channel is never marked as control-channel capable.
                listChannel[Const.References.DMR3CHAN_CCCAPABLE].CPValue = false;
                int slotSelect = Convert.ToInt32(cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_SLOTNUMBER].CPValue, NumberFormatInfo.InvariantInfo);
                // Slot number 1 sends the entry's GPS enable value to the slot 1 flag; any other
                // slot number sends it to the slot 2 flag.
                var item = slotSelect == DMR3CHAN_SLOTSELECT_Lov.SLOT1.Value ? Const.References.DMR3CHAN_S1SDATA_CHGPSSLTEN : Const.References.DMR3CHAN_S2SDATA_CHGPSSLTEN;
                listChannel[item].CPValue = cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_EGPSENABLE].CPValue;
                // If both slot flags hold a value, for example one written now and the other by an
                // earlier entry for the same record, the type is revert channel; if either is
                // still empty, it is single-slot data revert.
                if (((bool?)listChannel[Const.References.DMR3CHAN_S1SDATA_CHGPSSLTEN].CPValue).HasValue && ((bool?)listChannel[Const.References.DMR3CHAN_S2SDATA_CHGPSSLTEN].CPValue).HasValue)
                {
                    listChannel[Const.References.DMR3CHAN_TYPE].CPValue = DMR3CHANTYPE_Lov.REVERT_CHAN.Value;
                }
                else
                {
                    listChannel[Const.References.DMR3CHAN_TYPE].CPValue = DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Value;
                }

                // Both branches set the fixed flag and the channel ID, but the UUID branch does so
                // only when a stored ID is found.
                if (useUUID)
                {
                    var cpDocument = cpListEntry.Parent.Parent.Parent as ICPDocument;
                    string channelUUID = cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_UUID].CPValue.ToString();
                    var channelList = cpDocument.Tag as List<Dmr3ChannelObject>;
                    var callTarget = channelList.FirstOrDefault(a => a.uuid == channelUUID && channelUUID != "00000000000000000000000000000000");
                    // When no tracked object matches this UUID, or the match has no stored ID yet,
                    // the fixed flag and channel ID are not written.
                    if (callTarget != null && callTarget.obj != null)
                    {
                        listChannel[Const.References.DMR3CHAN_FIXED].CPValue = false;
                        listChannel[Const.References.DMR3CHAN_CHANNELID].CPValue = callTarget.obj; ;
                        return;
                    }
                }
                else
                {
                    // With a channel plan option of true, the fixed flag is false and the physical
                    // channel ID is copied as an integer.
                    listChannel[Const.References.DMR3CHAN_FIXED].CPValue = !Convert.ToBoolean(cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_CHANNELPLANOPTION].CPValue, NumberFormatInfo.InvariantInfo);
                    listChannel[Const.References.DMR3CHAN_CHANNELID].CPValue = Convert.ToInt32(cpListEntry[Const.DMR3RevertChannelsListExtend.DMR3REVCHLSTDLL_PHYSICALCHANNELID].CPValue, NumberFormatInfo.InvariantInfo);
                }
            }
        }

        /// <summary>
        /// Returns true when any entry in any list of the block named blockName has a uuid field
        /// equal to the entry's flexible channel UUID.
        /// </summary>
        private static bool HasLinkedDll(ICPListEntry cpListEntry, string blockName, string uuid)
        {
            var cpDocument = cpListEntry.Parent.Parent.Parent as ICPDocument;
            // First requires the document to contain a block with this name and throws
            // InvalidOperationException when it does not.
            var ccList = cpDocument.GetItems().First(a => a.Name == blockName);
            // Whatever block is passed, the right-hand side always reads the entry's flexible
            // channel UUID field, and the two values are compared with object Equals.
            return ccList.Any(cclist => cclist.CPListEntries.Any(ccListEntry => ((ICPField)ccListEntry[uuid]).CPValue.Equals(((ICPField)cpListEntry[Const.DMR3FlexibleChannelListExtend.DMR3FLEXCHLSTDLL_UUID]).CPValue)));
        }

        #endregion
    }
}
