/*
 * Maps one list entry of the CP document to the BL record sets, and positions within them, that
 * correspond to it. The result is a list of BLRecordDescriptor values, each carrying either a live
 * recset or a path string, plus an index. Each public method is tagged with the CP list types and
 * product family it serves. Most methods either walk the CP document to find a record that
 * references the entry's owner and build a BL path from its index, or look up an existing BL
 * recset by name. The DMR3 channel resolvers share a list of DMR3ChannelObject entries kept in the
 * CP document's Tag, so channels resolved earlier for the same document change later results.
 * Paths are built by alternately appending an index with AddLastIndex and a child recset name with
 * CombineBLPath.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using TALVINOR.RadioFeatures.CompileLogic.Helper;
using TALVINOR.RadioFeatures.CompileLogic.Resolver;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.Locators
{
    /// <summary>
    /// Each resolver method is picked through its BLRecsetResolver attributes: the CP list type
    /// name, a flag, a product family and, for the DMR3 channel wrappers, a release range; one
    /// method can carry several attributes to serve several list types.
    /// </summary>
    [BLRecsetResolver((ProductFamily)3774, "")]
    public static class BLRecsetResolverFromCPListEntry
    {
        /// <summary>
        /// Resolves a call list entry to a child recset of a contact in the top-level PCRContacts
        /// recset, matched by contact name against the entry's alias field. It always returns
        /// exactly one descriptor with Index 0, carrying either the matched contact's child recset
        /// or a path to a contact slot that does not exist yet.
        /// </summary>
        [BLRecsetResolver("DIGITAL_UCL_LIST_TYPE", false, (ProductFamily)134, "")]
        [BLRecsetResolver("UCL_TRK_T2_ID_LIST_TYPE", false, (ProductFamily)8, "")]
        [BLRecsetResolver("CAPACITY_PLUS_UCL_LIST_TYPE", false, (ProductFamily)134, "")]
        [BLRecsetResolver("QCII_UCL_LIST_TYPE", false, (ProductFamily)134, "")]
        [BLRecsetResolver("UCL_GLB_PHONE_NUMBER_LIST_TYPE", false, (ProductFamily)3774, "")]
        [BLRecsetResolver("SLT_5_CALL_LIST_TYPE", false, (ProductFamily)132, "")]
        [BLRecsetResolver("ANALOG_UCL_LIST_TYPE", false, (ProductFamily)134, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_forDigitalUCL(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            // The parent list's name, stripped of its trailing index, is looked up in UCLInCP; the
            // same position in the parallel UCLInBL and UCLAliasFieldInBL arrays gives the BL
            // child recset name and the CP alias field, so the three arrays must stay aligned.
            int index = CPRecordResolverUtility.IndexOf(cpLstEntry.Parent.Name.RemoveLastIndex(), PolySetArray.UCLInCP);

            string recordName = PolySetArray.UCLInBL[index];
            string aliasFieldName = PolySetArray.UCLAliasFieldInBL[index];

            ICPStringField aliasField = cpLstEntry[aliasFieldName] as ICPStringField;

            string caller = string.Empty;

            BLRecordDescriptor recordDsp = new BLRecordDescriptor();
            recordDsp.Index = 0;
            retBLRecordDsp.Add(recordDsp);

            IRecord matchedRecord = null;

            // Contacts are searched in recset order and the first whose ContactName equals the
            // alias wins; later contacts with the same name are ignored.
            IRecSet recset = blDoc.Root.GetRecSetOfTopLevel("PCRContacts");
            // With no contacts at all, the path names the recordName child of contact 0.
            if (recset.Count() == 0)
            {
                string recordFullName = recset.FullName.AddLastIndex(0);

                recordDsp.RecsetPath = recordFullName.CombineBLPath(recordName);
            }
            else
            {
                foreach (IRecord item in recset)
                {
                    if (item.GetField<IStrField>("ContactName").Value == aliasField.Value)
                    {
                        matchedRecord = item;

                        recordDsp.Recset = item.GetRecSetFromSelf(recordName);
                        break;
                    }
                }

                if (matchedRecord == null)
                {
                    // No contact matched, so the index equals the current count, one past the last
                    // contact: with 3 contacts the path names the recordName child of contact 3.
                    recordDsp.RecsetPath = recset.FullName.AddLastIndex(recset.Count()).CombineBLPath(recordName);
                }
            }

            return retBLRecordDsp;
        }

        /// <summary>
        /// Maps a per-channel option list entry to the top-level ConventionalPersonality recset at
        /// the index of the CP record owning the list; if the entry's parent is not an ICPRecord,
        /// the returned list is empty.
        /// </summary>
        [BLRecsetResolver("CNV_PER_CHAN_OPTN_LIST_TYPE", false, (ProductFamily)8, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_forCnvPerChanOptn(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            string nameInCP = cpLstEntry.Parent.Name.RemoveLastIndex();

            ICPRecord cpRecord = cpLstEntry.Parent as ICPRecord;
            if (cpRecord != null)
            {
                IRecSet recset = blDoc.Root.GetRecSetOfTopLevel("ConventionalPersonality");

                retBLRecordDsp.Add(new BLRecordDescriptor(){
                    Recset = recset,
                    Index = cpRecord.Index
                });
            }
            return retBLRecordDsp;
        }

        /// <summary>
        /// Finds a trunking personality whose TRKP_TPAGTGFLITEM field references the CP record
        /// owning this entry. From it, the method returns a CommonTypeIITrunkingTalkgroup recset at
        /// the entry's own index. It also returns a CommonTypeIIFNETalkgroup recset from the
        /// personality's general system record, at an index computed by CalculateIndexByRefer.
        /// </summary>
        [BLRecsetResolver("TRK_PER_AG_TG_FS_LIST_TYPE", false, (ProductFamily)8, "")]
        [BLRecsetResolver("TRK_PER_TG_ALS_TXT_LIST_TYPE", false, (ProductFamily)8, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecset_forTrkPerEmbeddedSet_TG(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPRecord cpRecord = cpLstEntry.Parent as ICPRecord;
            ICPDocument cpDoc = cpRecord.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            cpRecord.Name.RemoveLastIndex();

            string relationFieldNameInCPRecord = string.Empty;

            #region find in trk personality
            relationFieldNameInCPRecord = "TRKP_TPAGTGFLITEM";

            bool isFound = false;
            foreach (ICPRecord cpTrkPers in cpDoc["TRK_PER_CMP_TYPE"])
            {
                // Only IshItem Ids are compared; within a matching personality, the first mapped
                // BL record that has the talkgroup child supplies it.
                if (((IshItemName)cpTrkPers[relationFieldNameInCPRecord].CPValue).Id == cpRecord.IshItem.Id)
                {
                    foreach (IRecord mappedRecordOfTrkPers in cpTrkPers.MappedBLRecords)
                    {
                        IRecSet talkgroupDefaultRecset = mappedRecordOfTrkPers.GetChild("CommonTypeIITrunkingTalkgroup") as IRecSet;
                        if (talkgroupDefaultRecset != null)
                        {
                            retBLRecordDsp.Add(new BLRecordDescriptor()
                            {
                                Recset = talkgroupDefaultRecset,
                                Index = cpLstEntry.Index
                            });

                            isFound = true;
                            break;
                        }
                    }

                    if (isFound)
                    {
                        // isFound is reset so the outer loop stops only once the FNE talkgroup
                        // recset is also found; if the general system has no FNE child, scanning
                        // goes on with later personalities, which can add further descriptors.
                        isFound = false;

                        #region TrkPerGeneralSystem
                        IshItemName general = (IshItemName)cpTrkPers["TrkPerGeneralSystem_A9237"].CPValue;
                        // The general system reference carries both the CP collection (Type) and
                        // the record (Id), so the record is fetched from cpDoc[general.Type] by
                        // its Ish ID.
                        foreach (IRecord msappedRecordOfGeneral in cpDoc[general.Type].GetCPRecordByIshID(general.Id).MappedBLRecords)
                        {
                            IRecSet fneTalkgroupRecset = msappedRecordOfGeneral.GetChild("CommonTypeIIFNETalkgroup") as IRecSet;
                            if (fneTalkgroupRecset != null)
                            {
                                retBLRecordDsp.Add(new BLRecordDescriptor()
                                {
                                    Recset = fneTalkgroupRecset,
                                    Index = BLRecordResolverUtility.CalculateIndexByRefer(cpTrkPers, cpLstEntry.Index)
                                });

                                isFound = true;
                                break;
                            }
                        }
                        #endregion
                    }
                }

                if (isFound)
                {
                    break;
                }
            }
            #endregion


            return retBLRecordDsp;
        }

        /// <summary>
        /// Maps a channel list entry of a zone record to the ZoneItems recset of the BL Zone record
        /// at the same index as the CP record, with the entry's index as the position inside it; it
        /// indexes the Zone recset directly instead of building a path.
        /// </summary>
        public static List<BLRecordDescriptor> FindMappedBLRecset_forZoneItem(ICPListEntry channelLstEntry, IBLDocument blDoc)
        {
            ICPRecord cpRecord = channelLstEntry.Parent as ICPRecord;
            ICPDocument cpDoc = cpRecord.Parent.Parent as ICPDocument;

            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            cpRecord.Name.RemoveLastIndex();

            string relationFieldNameInCPRecord = string.Empty;

            IRecSet mappedRecord = blDoc.Root.GetRecSetOfTopLevel("Zone")[cpRecord.Index].GetRecSetFromSelf("ZoneItems");

            retBLRecordDsp.Add(new BLRecordDescriptor()
            {
                Recset = mappedRecord,
                Index = channelLstEntry.Index
            });

            return retBLRecordDsp;
        }

        /// <summary>
        /// Returns two descriptors for a DMR3 site list entry, both at the entry's index. One is
        /// under the DMR3SiteSelectionItems record chosen by the owning CP record's index. The
        /// other is under the DMR3Systems record at that same index.
        /// </summary>
        [BLRecsetResolver("DMR3_SITE_LIST_TYPE", false, (ProductFamily)4, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3Site(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();
            IRecSet dmr3SiteSelectionRecSet = blDoc.Root.GetRecSetOfTopLevel("DMR3SiteSelection");
            IRecSet dmr3SystemsRecSet = blDoc.Root.GetRecSetOfTopLevel("DMR3Systems");

            string recordFullName = dmr3SiteSelectionRecSet.FullName.AddLastIndex(0); //ASTRO25 just one item
            recordFullName = recordFullName.CombineBLPath("DMR3SiteSelectionItems");
            recordFullName = recordFullName.AddLastIndex((cpLstEntry.Parent as ICPRecord).Index);
            recordFullName = recordFullName.CombineBLPath("DMR3SiteSelectionSites");
            retBLRecordDsp.Add(new BLRecordDescriptor()
            {
                RecsetPath = recordFullName,
                Index = cpLstEntry.Index
            });

            // The second path restarts from DMR3Systems, so the owning record's index selects the
            // system and DMR3Sites is its child.
            recordFullName = dmr3SystemsRecSet.FullName;
            recordFullName = recordFullName.AddLastIndex((cpLstEntry.Parent as ICPRecord).Index); //not bottom conbobox, index needed
            recordFullName = recordFullName.CombineBLPath("DMR3Sites");
            retBLRecordDsp.Add(new BLRecordDescriptor()
            {
                RecsetPath = recordFullName,
                Index = cpLstEntry.Index
            });

            return retBLRecordDsp;
        }

        /// <summary>
        /// Resolves a preferred-site list entry to a position in DMR3SiteSelectionSites. It returns
        /// one descriptor on the first match and an empty list when nothing matches.
        /// </summary>
        [BLRecsetResolver("DMR3_PERFERRED_SITE_LIST_TYPE", false, (ProductFamily)4, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3PerferSite(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            IRecSet dmr3SiteSelectionRecSet = blDoc.Root.GetRecSetOfTopLevel("DMR3SiteSelection");
            foreach (ICPRecord cpDMR3Sys in cpDoc["DMR3_SYS_CMP_TYPE"])
            {
                string recordFullName = dmr3SiteSelectionRecSet.FullName.AddLastIndex(0); //ASTRO25 just one item

                IshItemName perferSiteName = (IshItemName)cpDMR3Sys["DMR3SYS_DMR3PREFERREDSITEITEM"].CPValue;
                recordFullName = recordFullName.CombineBLPath("DMR3SiteSelectionItems");
                // The system's preferred-site Id is compared with the owning record's Index, not
                // its IshItem Id; the matching system's index then selects the
                // DMR3SiteSelectionItems record.
                if (perferSiteName.Id == (cpLstEntry.Parent as ICPRecord).Index)
                {
                    recordFullName = recordFullName.AddLastIndex(cpDMR3Sys.Index);
                    foreach (ICPRecord cpDMR3SiteList in cpDoc["DMR3_SITE_LIST_TYPE"])
                    {
                        IshItemName selectSite = (IshItemName)cpLstEntry["PREFERSITELISTDLL_DMR3SITEDLLITEM"].CPValue;
                        // The index is the selected site's position within the site list record:
                        // if this entry's selected site is the third entry there, Index is 2. A
                        // reference with Type 0 never matches.
                        for (int j = 0; j < cpDMR3SiteList.CPListEntries.Count; ++j)
                        {
                            ICPListEntry item = cpDMR3SiteList.CPListEntries[j];
                            if (selectSite.Type != 0 && selectSite.Id == item.IshItem.Id)
                            {
                                recordFullName = recordFullName.CombineBLPath("DMR3SiteSelectionSites");
                                retBLRecordDsp.Add(new BLRecordDescriptor()
                                {
                                    RecsetPath = recordFullName,
                                    Index = j
                                });

                                return retBLRecordDsp; //only one item in recordset
                            }
                        }
                    }
                }
            }

            return retBLRecordDsp;
        }

        /// <summary>
        /// This and the following five wrappers pick a shared resolver by release range; the
        /// earlier range passes true, which keys cached results by the entry's UUID field, and the
        /// later range passes false.
        /// </summary>
        [BLRecsetResolver("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, (ProductFamily)4, "10.00.00-10.04.99")] // for earlier release
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3ControlChannel2dot6(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel(cpLstEntry, blDoc, true);
        }

        [BLRecsetResolver("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, (ProductFamily)4, "10.05.00")] // since Tennessee
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3ControlChannel(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel(cpLstEntry, blDoc, false);
        }

        [BLRecsetResolver("DMR3_REVERT_CHN_LIST_TYPE", false, (ProductFamily)4, "10.00.00-10.04.99")] // for earlier release
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel2dot6(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(cpLstEntry, blDoc, true);
        }

        [BLRecsetResolver("DMR3_REVERT_CHN_LIST_TYPE", false, (ProductFamily)4, "10.05.00")] // since Tennessee
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(cpLstEntry, blDoc, false);
        }

        [BLRecsetResolver("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", false, (ProductFamily)4, "10.00.00-10.04.99")] // for earlier release
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3FlexibleChannel2dot6(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_FELChannel(cpLstEntry, blDoc, true);
        }

        [BLRecsetResolver("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", false, (ProductFamily)4, "10.05.00")] // since Tennessee
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3FlexibleChannel(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_FELChannel(cpLstEntry, blDoc, false);
        }

        private enum DMR3ChannelType
        {
            ControlChannel,
            RevertChannel
        }

        /// <summary>
        /// Resolves a control channel to a DMR3Channels path under the DMR3 site entry that
        /// references the channel's CP record, and records the result in the shared list in
        /// cpDoc.Tag.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel(ICPListEntry cpLstEntry, IBLDocument blDoc, bool useUUID)
        {
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            // Confirm there is a valid UUID in the cp record and that it hasn't been mapped.
            string channelUUID = string.Empty;
            List<DMR3ChannelObject> DMR3ChannelObjectlist;
            DMR3ChannelObject channelObject;
            bool continueChannelEstablishment = false;

            // The list lives in the CP document's Tag and is created here on first use, so later
            // DMR3 channel resolutions for the same document see earlier results.
            if (cpDoc.Tag != null)
            {
                DMR3ChannelObjectlist = cpDoc.Tag as List<DMR3ChannelObject>;
            }
            else
            {
                DMR3ChannelObjectlist = new List<DMR3ChannelObject>();
                cpDoc.Tag = DMR3ChannelObjectlist;
            }

            if (useUUID)
            {
                channelUUID = cpLstEntry["CCLDLL_UUID"].CPValue.ToString();

                // A cached object is reused only when its uuid equals this entry's UUID and is not
                // the zero string; a match without descriptors is removed, so it is resolved again
                // and added anew below.
                channelObject = DMR3ChannelObjectlist.FirstOrDefault(a => a.uuid == channelUUID && a.uuid != "00000000000000000000000000000000");
                if (channelObject != null && channelObject.record != null)
                {
                    retBLRecordDsp = channelObject.record;
                    continueChannelEstablishment = true;
                }
                else if (channelObject != null)
                {
                    DMR3ChannelObjectlist.Remove(channelObject);
                }
            }
            else
            {
                // Without the UUID, every call resolves afresh and adds another cache entry.
                continueChannelEstablishment = false;
            }

            if (continueChannelEstablishment == false)
            {
                ICPRecord cpRecord = cpLstEntry.Parent as ICPRecord;
                IRecSet dmr3SystemsRecSet = blDoc.Root.GetRecSetOfTopLevel("DMR3Systems");
                foreach (ICPRecord cpDMR3Site in cpDoc["DMR3_SITE_LIST_TYPE"])
                {
                    string recordFullName = dmr3SystemsRecSet.FullName;
                    recordFullName = recordFullName.AddLastIndex(cpDMR3Site.Index); //not bottom conbobox, index needed
                    recordFullName = recordFullName.CombineBLPath("DMR3Sites");

                    foreach (ICPListEntry cpDMR3SiteChannel in cpDMR3Site.CPListEntries)
                    {
                        IshItemName relatedDMR3Channel = (IshItemName)cpDMR3SiteChannel["SLIST_CCISHITEM"].CPValue;
                        // The first site entry with a non-zero Type whose control-channel
                        // reference Id equals the channel record's IshItem Id decides the site;
                        // the outer loop stops once a descriptor exists.
                        if (relatedDMR3Channel.Type != 0 && relatedDMR3Channel.Id == cpRecord.IshItem.Id)
                        {
                            recordFullName = recordFullName.AddLastIndex(cpDMR3SiteChannel.Index);
                            recordFullName = recordFullName.CombineBLPath("DMR3Channels");

                            // Get number of channels with existing record field
                            int channelIndex = DMR3ChannelObjectlist.Count(a => a.record != null && a.record.Exists(b => b.RecsetPath == recordFullName));

                            retBLRecordDsp.Add(new BLRecordDescriptor()
                            {
                                RecsetPath = recordFullName,
                                Index = channelIndex
                            });
                            break;
                        }
                    }

                    if (retBLRecordDsp.Count > 0)
                    {
                        break;
                    }
                }
                // The result is cached even when no site references the channel; the stored list
                // is then empty and never counted by later index calculations.
                if (useUUID)
                {
                    DMR3ChannelObjectlist.Add(new DMR3ChannelObject(channelUUID, retBLRecordDsp, null));
                }
                else
                {
                    DMR3ChannelObjectlist.Add(new DMR3ChannelObject(null, retBLRecordDsp, null));
                }
            }

            return retBLRecordDsp;
        }

        /// <summary>
        /// Resolves a revert channel like the control-channel resolver, but through
        /// SLIST_REVERT_CHANNEL_ISH_ITEM. It uses the list already in cpDoc.Tag without creating
        /// it, so a control-channel resolution must have set Tag for this document first.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(ICPListEntry cpLstEntry, IBLDocument blDoc, bool useUUID)
        {
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            // Confirm there is a valid UUID in the cp record and that it hasn't been mapped.
            string channelUUID = string.Empty;
            string channelID = string.Empty;
            DMR3ChannelObject channelObject;

            List<DMR3ChannelObject> DMR3ChannelObjectlist = cpDoc.Tag as List<DMR3ChannelObject>;

            if (useUUID)
            {
                channelUUID = cpLstEntry["RCLISTDLL_UUID"].CPValue.ToString();
                channelObject = DMR3ChannelObjectlist.FirstOrDefault(a => a.uuid == channelUUID && a.uuid != "00000000000000000000000000000000");
            }
            else
            {
                // Without the UUID, the physical channel ID string is matched against each cached
                // object's obj, which in this code only revert entries added below set.
                channelID = cpLstEntry["RCLISTDLL_PHYSICALCHANNELID"].CPValue.ToString();
                channelObject = DMR3ChannelObjectlist.FirstOrDefault(a => a.obj != null && a.obj as string == channelID);
                if (channelObject != null) // This is only used for 2.6
                {
                    channelObject.obj = null; // Stop References to objects, since to be used again
                }
            }
                
            // A cached object with descriptors is returned as is, so entries sharing a UUID, or a
            // physical channel ID, map to the same BL channel.
            if (channelObject != null && channelObject.record != null)
            {
                retBLRecordDsp = channelObject.record;
            }
            else
            {
                ICPRecord cpRecord = cpLstEntry.Parent as ICPRecord;
                IRecSet dmr3SystemsRecSet = blDoc.Root.GetRecSetOfTopLevel("DMR3Systems");
                foreach (ICPRecord cpDMR3Site in cpDoc["DMR3_SITE_LIST_TYPE"])
                {
                    string recordFullName = dmr3SystemsRecSet.FullName;
                    recordFullName = recordFullName.AddLastIndex(cpDMR3Site.Index); //not bottom conbobox, index needed
                    recordFullName = recordFullName.CombineBLPath("DMR3Sites");

                    foreach (ICPListEntry cpDMR3SiteChannel in cpDMR3Site.CPListEntries)
                    {
                        IshItemName relatedDMR3Channel = (IshItemName)cpDMR3SiteChannel["SLIST_REVERT_CHANNEL_ISH_ITEM"].CPValue;
                        if (relatedDMR3Channel.Type != 0 && relatedDMR3Channel.Id == cpRecord.IshItem.Id)
                        {
                            recordFullName = recordFullName.AddLastIndex(cpDMR3SiteChannel.Index);
                            recordFullName = recordFullName.CombineBLPath("DMR3Channels");

                            // Get number of channels with existing record field
                            int channelIndex = DMR3ChannelObjectlist.Count(a => a.record != null && a.record.Exists(b => b.RecsetPath == recordFullName));

                            retBLRecordDsp.Add(new BLRecordDescriptor()
                            {
                                RecsetPath = recordFullName,
                                Index = channelIndex
                            });
                            break;
                        }
                    }

                    if (retBLRecordDsp.Count > 0)
                    {
                        break;
                    }
                }
                // With a UUID, a new object is added only when none matched, and a matched object
                // without descriptors receives this result instead. Without a UUID, the physical
                // channel ID is stored in obj, so the next entry with that ID reuses this result
                // once, since a match clears obj.
                if (useUUID)
                {
                    if (channelObject == null)
                    {
                        DMR3ChannelObjectlist.Add(new DMR3ChannelObject(channelUUID, retBLRecordDsp, null));
                    }
                    if (channelObject != null && channelObject.record == null)
                    {
                        channelObject.record = retBLRecordDsp; //For 2.6 Compatability
                    }
                }
                else
                {
                    DMR3ChannelObjectlist.Add(new DMR3ChannelObject(null, retBLRecordDsp, channelID));
                }
            }

            return retBLRecordDsp;
        }

        /// <summary>
        /// Resolves a flexible channel plan list entry to DMR3FlexibleChannelPlanList under record
        /// 0 of DMR3ChannelPlanList. The system used is the first DMR3 system whose flexible-plan
        /// reference matches the plan record's IshItem Id, and the index is the entry's own.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_FELChannel(ICPListEntry cpLstEntry, IBLDocument blDoc, bool useUUID)
        {
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            List<BLRecordDescriptor> retBLRecordDsp = new List<BLRecordDescriptor>();

            IRecSet dmr3SystemsRecSet = blDoc.Root.GetRecSetOfTopLevel("DMR3Systems");

            // If not table entry might like FEs mapping has already been determined for then use the existing and complete mapping.
            if (useUUID)
            {
                string channelUUID = cpLstEntry["FLXCHANPLANLISTDLL_UUID"].CPValue.ToString();
                List<DMR3ChannelObject> DMR3ChannelObjectlist = cpDoc.Tag as List<DMR3ChannelObject>;
                // A cached object for this UUID contributes a copy of its descriptors, empty when
                // it has none, and the system search below still appends to that copy. A new
                // non-zero UUID is stored without descriptors, so it never adds to the channel
                // counts used by the other two resolvers.
                DMR3ChannelObject channelObject = DMR3ChannelObjectlist.FirstOrDefault(a => a.uuid == channelUUID && a.uuid != "00000000000000000000000000000000");
                if (channelObject != null)
                {
                    retBLRecordDsp = new List<BLRecordDescriptor>(channelObject.record ?? retBLRecordDsp);
                }
                else if (channelUUID != "00000000000000000000000000000000") // Just save Uuid so that its not recrossed 
                {
                    DMR3ChannelObjectlist.Add(new DMR3ChannelObject(channelUUID, null, null));
                }
            }

            string recordFullName = dmr3SystemsRecSet.FullName;

            // recordFullName is extended only inside the matching branch, which breaks at once, so
            // this loop adds at most one descriptor.
            foreach (ICPRecord cpDMR3Sys in cpDoc["DMR3_SYS_CMP_TYPE"])
            {
                IshItemName fel = (IshItemName)cpDMR3Sys["DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"].CPValue;
                if (fel.Type != 0 && fel.Id == (cpLstEntry.Parent as ICPRecord).IshItem.Id)
                {
                    recordFullName = recordFullName.AddLastIndex(cpDMR3Sys.Index); //from dmr3 system

                    recordFullName = recordFullName.CombineBLPath("DMR3ChannelPlanList");

                    recordFullName = recordFullName.AddLastIndex(0); //just one

                    recordFullName = recordFullName.CombineBLPath("DMR3FlexibleChannelPlanList");

                    retBLRecordDsp.Add(new BLRecordDescriptor()
                    {
                        RecsetPath = recordFullName,
                        Index = cpLstEntry.Index
                    });
                    break;
                }
            }
            return retBLRecordDsp;
        }
    }
}
