/*
 * Copies values from channel-plan list entries into the matching compile records, and links some
 * of those records to each other. There is one handler per list type, and the classifier
 * attributes select it by product family and version range. Each handler targets the first record
 * in blRecords whose parent set has an expected name, and skips that target when no such record
 * exists. Several list types have per-version entry points that forward to one shared private
 * routine with a flag or a PCRVersion. In the 10.00.00-10.04.99 range, flexible and revert channel
 * handlers share state through the CP document's Tag. Flexible entries store a channel ID on a
 * matching channel object, and revert entries read it later, so flexible entries must be handled
 * first for a revert channel to get that ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using TALVINOR.RadioFeatures.CompileLogic.Helper;
using TALVINOR.RadioFeatures.CompileLogic.Resolver;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    [BLRelationshipClassifier(ProductFamily.All, "")]
    public static class BLRecordSetupFromCPListEntry
    {
        /// <summary>
        /// Marks a UUID that must never bind a list entry to a channel object in the Tag list; both
        /// UUID lookups below exclude it.
        /// </summary>
        private const string INVALID_UUID = "00000000000000000000000000000000";

        /// <summary>
        /// Writes a unified call list entry's alias into the ContactName field. The list type is
        /// found by trimming the parent list's name with RemoveLastIndex and locating it in
        /// PolySetArray.UCLInCP. That same position then picks the target set name from UCLInBL and
        /// the alias field from UCLAliasFieldInBL, so the three arrays must stay aligned entry for
        /// entry.
        /// </summary>
        [BLRelationshipClassifier("DIGITAL_UCL_LIST_TYPE", false, ProductFamily.Mobile, "")]
        [BLRelationshipClassifier("UCL_TRK_T2_ID_LIST_TYPE", false, ProductFamily.ConventionalTrunking, "")]
        [BLRelationshipClassifier("CAPACITY_PLUS_UCL_LIST_TYPE", false, ProductFamily.Mobile, "")]
        [BLRelationshipClassifier("QCII_UCL_LIST_TYPE", false, ProductFamily.Mobile, "")]
        [BLRelationshipClassifier("UCL_GLB_PHONE_NUMBER_LIST_TYPE", false, ProductFamily.All, "")]
        [BLRelationshipClassifier("SLT_5_CALL_LIST_TYPE", false, ProductFamily.ApxNext, "")]
        [BLRelationshipClassifier("ANALOG_UCL_LIST_TYPE", false, ProductFamily.Mobile, "")]
        public static void BLRelationshipSetupForCPListEntry_DigitalUCL(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            int index = CPRecordResolverUtility.IndexOf(cpListEntry.Parent.Name.RemoveLastIndex(), PolySetArray.UCLInCP);

            string SetName = PolySetArray.UCLInBL[index];
            string AliasFieldName = PolySetArray.UCLAliasFieldInBL[index];

            IRecord ucl_cpsRec = blRecords.FirstOrDefault(rec => SetName == rec.Parent.Name);
            ICPStringField cpsStrField = (cpListEntry[AliasFieldName] as ICPStringField);

            // The contact name is written on the record that owns the set holding the matched
            // record, not on that record itself; with no such record nothing is changed.
            if (ucl_cpsRec != null)
            {
                // The cast expects the grandparent of the matched record to be a record that has a
                // ContactName string field.
                IStrField StrField = (ucl_cpsRec.Parent.Parent as IRecord)["ContactName"] as IStrField;
                StrField.Value = cpsStrField.Value;
            }
        }
        /// <summary>
        /// Links the trunking talkgroup record to the FNE talkgroup record through its
        /// TrkPerTalkgroup_42163 reference; the list entry's own values are not read. Nothing is
        /// linked unless both records are present and that field is a reference field.
        /// </summary>
        [BLRelationshipClassifier("TRK_PER_AG_TG_FS_LIST_TYPE", false, ProductFamily.ConventionalTrunking, "")]
        public static void BLRelationshipSetupForCPListEntry_TrkPerTG(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            IRecord CommonTypeIITrunkingTalkgroup = blRecords.FirstOrDefault(rec => "CommonTypeIITrunkingTalkgroup" == (rec.Parent.Name));
            IRecord CommonTypeIIFNETalkgroup = blRecords.FirstOrDefault(rec => "CommonTypeIIFNETalkgroup" == (rec.Parent.Name));
            if ((CommonTypeIITrunkingTalkgroup != null) && (CommonTypeIIFNETalkgroup != null))
            {
                IRefField CommonTypeIITalkgroupRefField = CommonTypeIITrunkingTalkgroup["TrkPerTalkgroup_42163"] as IRefField;
                if (CommonTypeIITalkgroupRefField != null)
                {
                    CompileUtility.SetupCompileReference(CommonTypeIITalkgroupRefField,
                        CommonTypeIIFNETalkgroup);
                }
            }
        }
        /// <summary>
        /// Copies the entry's preference level onto the first site-selection record; without such a
        /// record the entry changes nothing.
        /// </summary>
        [BLRelationshipClassifier("DMR3_PERFERRED_SITE_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "")]
        public static void BLRelationshipSetupForCPListEntry_Prefersite(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {

            IRecord dss_cpsRec = blRecords.FirstOrDefault(rec => "DMR3SiteSelectionSites" == rec.Parent.Name);
            if (dss_cpsRec != null)
            {
                dss_cpsRec["DSS_PREFEREDLEVEL"].CPValue = cpListEntry["PREFERSITELISTDLL_PREFERENCELEVEL"].CPValue;
            }
        }
        /// <summary>
        /// Fills the site-selection record from a site list entry: the site ID and alias are copied
        /// and the site is marked selected.
        /// </summary>
        [BLRelationshipClassifier("DMR3_SITE_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "")]
        public static void BLRelationshipSetupForCPListEntry_Dmr3Site(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            ICPDocument cpDocument = (cpListEntry.Parent.Parent.Parent as ICPDocument);
            IRecord dss_cpsRec = blRecords.FirstOrDefault(rec => "DMR3SiteSelectionSites" == rec.Parent.Name);
            if (dss_cpsRec != null)
            {
                IRecord dssSet = blRecords.FirstOrDefault(rec => "DMR3Sites" == rec.Parent.Name);
                _ = dssSet?.Parent.GetRecSetFromSelf("DMR3ChannelPlanList")[0];

                dss_cpsRec["DSS_SITEID"].CPValue = cpListEntry["SLIST_SITEID"].CPValue;
                dss_cpsRec["DSS_ISSELECTED"].CPValue = true;
                dss_cpsRec["DSS_SITENAME"].CPValue = cpListEntry["SLIST_SITE_ALIAS"].CPValue;
                // The channel plan name always comes from the first item of the document's
                // flexible channel list, whatever site this entry describes. The document must
                // have that block with at least one item.
                dss_cpsRec["DSS_CPLANNAME"].CPValue = (cpDocument["DMR3_FLEXIBLE_CHANNEL_LIST_TYPE"][0] as ICPRepeatableItem<ICPField>)["FLXCHANPLANLISTDLH_LIST_ALIAS"].CPValue;
                // With no record from the sites set the site reference is left unset.
                if (dssSet != null)
                {
                    (dss_cpsRec["DSS_SITE"] as IRefField).Value = dssSet.UUID;
                }
            }
        }
        /// <summary>
        /// The two revert channel entry points split on version. The 10.00.00-10.04.99 range takes
        /// the channel ID from the shared Tag list (useUUID true), while 10.05.00 reads it from the
        /// entry itself.
        /// </summary>
        [BLRelationshipClassifier("DMR3_REVERT_CHN_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "10.00.00-10.04.99")]
        public static void BLRelationshipSetupForCPListEntry_RevertChannel2dot6(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_REChannel(cpListEntry, blRecords, true);
        }
        [BLRelationshipClassifier("DMR3_REVERT_CHN_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "10.05.00")]
        public static void BLRelationshipSetupForCPListEntry_RevertChannel(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_REChannel(cpListEntry, blRecords, false);
        }
        /// <summary>
        /// Control channel entry points pass a PCRVersion by range: 14.00.00 gets V_14,
        /// 10.05.00-13.00.99 gets V_10_05, and 10.00.00-10.04.99 gets PCR_2_6. CChannel compares
        /// that value to decide how many fields to fill.
        /// </summary>
        [BLRelationshipClassifier("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "14.00.00")]
        public static void BLRelationshipSetupForCPListEntry_ControlChannel2dot9(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_CChannel(cpListEntry, blRecords, PCRVersion.V_14);
        }
        [BLRelationshipClassifier("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "10.00.00-10.04.99")]
        public static void BLRelationshipSetupForCPListEntry_ControlChannel2dot6(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_CChannel(cpListEntry, blRecords, PCRVersion.PCR_2_6);
        }
        [BLRelationshipClassifier("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "10.05.00-13.00.99")]
        public static void BLRelationshipSetupForCPListEntry_ControlChannel(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_CChannel(cpListEntry, blRecords, PCRVersion.V_10_05);
        }
        /// <summary>
        /// Flexible channel entry points: only the 10.00.00-10.04.99 range writes the channel
        /// record and the Tag list, while both ranges update the flexible channel plan record.
        /// </summary>
        [BLRelationshipClassifier("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "10.00.00-10.04.99")]
        public static void BLRelationshipSetupForCPListEntry_FlexibleChannel2dot6(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_FleChannel(cpListEntry, blRecords, true);
        }
        [BLRelationshipClassifier("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", false, ProductFamily.DMR_MOTOTRBO, "10.05.00")]
        public static void BLRelationshipSetupForCPListEntry_FlexibleChannel(ICPListEntry cpListEntry, List<IRecord> blRecords)
        {
            BLRelationshipSetupForCPListEntry_FleChannel(cpListEntry, blRecords, false);
        }
        /// <summary>
        /// Turns the first channel record into a control-capable channel from a control channel
        /// entry. The entry's transmit frequency is stored as the channel's receive frequency and
        /// its receive frequency as transmit, the same crossing used by the flexible and revert
        /// setups.
        /// </summary>
        private static void BLRelationshipSetupForCPListEntry_CChannel(ICPListEntry cpListEntry, List<IRecord> blRecords, PCRVersion CPVer)
        {
            IRecord Chn_cpsRec =
                blRecords.FirstOrDefault(rec => "DMR3Channels" == rec.Parent.Name);
            if (Chn_cpsRec != null)
            {
                Chn_cpsRec["DMR3CHAN_CCCAPABLE"].CPValue = true;
                Chn_cpsRec["DMR3CHAN_RXFREQ"].CPValue = cpListEntry["CCLDLL_TX_FREQUENCY"].CPValue;
                Chn_cpsRec["DMR3CHAN_TXFREQ"].CPValue = cpListEntry["CCLDLL_RXFREQUENCY"].CPValue;
                Chn_cpsRec["DMR3CHAN_COLORCODE"].CPValue = cpListEntry["CCLDLL_COLORCODE"].CPValue;
                Chn_cpsRec["DMR3CHAN_SLOTSELECT"].CPValue = cpListEntry["CCLDLL_SLOTNUMBER"].CPValue;
                Chn_cpsRec["DMR3CHAN_ALIAS"].CPValue = cpListEntry["CCLDLL_CHANNELALIAS"].CPValue;
                // All four slot flags are cleared for a control channel regardless of version.
                Chn_cpsRec["S1SCHGPSSLTEN"].CPValue = false;
                Chn_cpsRec["S2SCHGPSSLTEN"].CPValue = false;
                Chn_cpsRec["S1SCF"].CPValue = false;
                Chn_cpsRec["S2SCF"].CPValue = false;

                // For the attribute ranges to hold, PCRVersion must order PCR_2_6 below V_10_05
                // and V_10_05 no higher than V_14. Then PCR_2_6 stops here, V_10_05 adds the fixed
                // flag and channel ID, and V_14 also adds the mode of operation.
                if (CPVer >= PCRVersion.V_10_05)
                {
                    // The fixed flag is the inverse of the channel plan option: an option of true
                    // yields a channel that is not fixed.
                    Chn_cpsRec["DMR3CHAN_FIXED"].CPValue =
                        !Convert.ToBoolean(cpListEntry["CCLDLL_CHANNELPLANOPTION"].CPValue, NumberFormatInfo.InvariantInfo);

                    int ChannelID = Convert.ToInt32(cpListEntry["CCLDLL_PHYSICALCHANNELID"].CPValue, NumberFormatInfo.InvariantInfo);
                    // A physical channel ID of 0 leaves the record's channel ID as it was; for
                    // example, 5 is written as 5 but 0 is skipped.
                    if (0 != ChannelID)
                    {
                        Chn_cpsRec["DMR3CHAN_CHANNELID"].CPValue = ChannelID;
                    }
                    if( CPVer >= PCRVersion.V_14 )
                    {
                        Chn_cpsRec["DMR3CHAN_MODEOFOPERATION"].CPValue = cpListEntry["CCLDLL_MODEOFOPERATION"].CPValue;
                    }
                }
            }
        }
        /// <summary>
        /// Applies a flexible channel entry. With useUUID, the channel record gets crossed
        /// frequencies, the channel ID and alias, and is marked not fixed. The entry's channel ID
        /// is also stored on the Tag-list object with the same UUID, for REChannel to read later.
        /// </summary>
        private static void BLRelationshipSetupForCPListEntry_FleChannel(ICPListEntry cpListEntry, List<IRecord> blRecords, bool useUUID)
        {
            if (useUUID)
            {
                ICPDocument cpDocument = (cpListEntry.Parent.Parent.Parent as ICPDocument);
                IRecord Chn_cpsRec =
                    blRecords.FirstOrDefault(rec => "DMR3Channels" == rec.Parent.Name);
                string ChannelUUID =
                    cpListEntry["FLXCHANPLANLISTDLL_UUID"].CPValue.ToString();
                // The document Tag must hold a List<DMR3ChannelObject>. An entry whose UUID equals
                // INVALID_UUID matches no object, so nothing is stored for it.
                DMR3ChannelObject chObj = (cpDocument.Tag as List<DMR3ChannelObject>).FirstOrDefault(
                    a => a.uuid == ChannelUUID && ChannelUUID != INVALID_UUID);
                if (Chn_cpsRec != null)
                {
                    Chn_cpsRec["DMR3CHAN_FIXED"].CPValue =
                        false;
                    Chn_cpsRec["DMR3CHAN_RXFREQ"].CPValue =
                        cpListEntry["FLXCHANPLANLISTDLL_TXFREQUENCY"].CPValue;
                    Chn_cpsRec["DMR3CHAN_TXFREQ"].CPValue =
                        cpListEntry["FLXCHANPLANLISTDLL_RXFREQUENCY"].CPValue;
                    Chn_cpsRec["DMR3CHAN_CHANNELID"].CPValue =
                        cpListEntry["FLXCHANPLANLISTDLL_CHANNEL_ID"].CPValue;
                    Chn_cpsRec["DMR3CHAN_ALIAS"].CPValue =
                        cpListEntry["FLXCHANPLANLISTDLL_CHANNELALIAS"].CPValue;

                    // A flexible channel referenced by some control channel entry keeps its
                    // control-capable flag; one that is not referenced has it cleared.
                    if (!HasLinkedDll(cpListEntry, "DMR3_CONTROL_CHANNEL_LIST_TYPE", "CCLDLL_UUID"))
                    {
                        Chn_cpsRec["DMR3CHAN_CCCAPABLE"].CPValue = false;
                    }
                }
                if (chObj != null)
                {
                    chObj.obj = cpListEntry["FLXCHANPLANLISTDLL_CHANNEL_ID"].CPValue;
                }
            }

            // Runs for every version: the flexible plan record gets the entry's frequencies
            // crossed into its _SU fields.
            IRecord ChanPlanNoce_Rec =
                blRecords.FirstOrDefault(rec => "DMR3FlexibleChannelPlanList" == rec.Parent.Name);
            if (ChanPlanNoce_Rec != null)
            {
                ChanPlanNoce_Rec["FLXCHANPLANLISTDLL_RXFREQUENCY_SU"].CPValue =
                    cpListEntry["FLXCHANPLANLISTDLL_TXFREQUENCY"].CPValue;
                ChanPlanNoce_Rec["FLXCHANPLANLISTDLL_TXFREQUENCY_SU"].CPValue =
                    cpListEntry["FLXCHANPLANLISTDLL_RXFREQUENCY"].CPValue;
            }
        }
        /// <summary>
        /// Makes the first channel record a revert channel from a revert list entry. It sets the
        /// revert type, crossed frequencies, color code and alias, and the channel is never
        /// control-capable.
        /// </summary>
        private static void BLRelationshipSetupForCPListEntry_REChannel(ICPListEntry cpListEntry, List<IRecord> blRecords, bool useUUID)
        {
            IRecord Chn_cpsRec =
                blRecords.FirstOrDefault(rec => "DMR3Channels" == rec.Parent.Name);
            if (Chn_cpsRec != null)
            {
                Chn_cpsRec["DMR3CHAN_TYPE"].CPValue =
                    DMR3CHANTYPE_Lov.REVERT_CHAN.Value;

                Chn_cpsRec["DMR3CHAN_RXFREQ"].CPValue =
                    cpListEntry["RCLISTDLL_TXFREQUENCY"].CPValue;
                Chn_cpsRec["DMR3CHAN_TXFREQ"].CPValue =
                    cpListEntry["RCLISTDLL_RXFREQUENCY"].CPValue;
                Chn_cpsRec["DMR3CHAN_COLORCODE"].CPValue =
                    cpListEntry["RCLISTDLL_COLORCODE"].CPValue;
                Chn_cpsRec["DMR3CHAN_ALIAS"].CPValue =
                    cpListEntry["RCLISTDLL_CHANNELALIAS"].CPValue;
                Chn_cpsRec["DMR3CHAN_CCCAPABLE"].CPValue =
                    false;

                // The EGPS value goes to the first-slot flag only when the slot number equals
                // SLOT1's value; any other number selects the second-slot flag.
                int SlotNumber = Convert.ToInt32(cpListEntry["RCLISTDLL_SLOTNUMBER"].CPValue, NumberFormatInfo.InvariantInfo);
                string EGPSFieldName =
                    SlotNumber == DMR3CHAN_SLOTSELECT_Lov.SLOT1.Value ? "S1SCHGPSSLTEN" : "S2SCHGPSSLTEN";
                Chn_cpsRec[EGPSFieldName].CPValue =
                    cpListEntry["RCLISTDLL_EGPSENABLE"].CPValue;

                // With useUUID, the fixed flag and channel ID come from the Tag-list object whose
                // UUID matches. If none matches, or no flexible entry stored a channel ID on it,
                // both fields keep their prior values.
                if (useUUID)
                {
                    ICPDocument cpDocument = cpListEntry.Parent.Parent.Parent as ICPDocument;
                    string ChannelUUID =
                        cpListEntry["RCLISTDLL_UUID"].CPValue.ToString();
                    DMR3ChannelObject chObj = (cpDocument.Tag as List<DMR3ChannelObject>).FirstOrDefault(
                        a => a.uuid == ChannelUUID && ChannelUUID != INVALID_UUID);
                    if (chObj != null && chObj.obj != null)
                    {
                        Chn_cpsRec["DMR3CHAN_FIXED"].CPValue =
                            false;
                        Chn_cpsRec["DMR3CHAN_CHANNELID"].CPValue =
                            chObj.obj;
                        return;
                    }
                }
                else
                {
                    // Without useUUID, the values come from the entry: fixed is the inverse of the
                    // channel plan option. The physical channel ID is written even when it is 0,
                    // unlike in the control channel setup.
                    Chn_cpsRec["DMR3CHAN_FIXED"].CPValue =
                    !Convert.ToBoolean(cpListEntry["RCLISTDLL_CHANNELPLANOPTION"].CPValue, NumberFormatInfo.InvariantInfo);

                    Chn_cpsRec["DMR3CHAN_CHANNELID"].CPValue =
                        Convert.ToInt32(cpListEntry["RCLISTDLL_PHYSICALCHANNELID"].CPValue, NumberFormatInfo.InvariantInfo);
                }
            }
        }

        /// <summary>
        /// Reports whether any entry, in any list of the first document block named blockName, has
        /// a field called uuid equal to this entry's FLXCHANPLANLISTDLL_UUID, so the given entry
        /// must be a flexible channel entry. First requires the block to exist, and values compare
        /// with object Equals, so the two values must also share a type.
        /// </summary>
        private static bool HasLinkedDll(ICPListEntry cpListEntry, string blockName, string uuid)
        {
            return ((cpListEntry.Parent.Parent.Parent as ICPDocument).GetItems().Where(a => a.Name == blockName).First())
                .Any(cclist => cclist.CPListEntries.Any(ccListEntry =>
                    ccListEntry[uuid].CPValue.Equals(cpListEntry["FLXCHANPLANLISTDLL_UUID"].CPValue)));
        }
    }
}
