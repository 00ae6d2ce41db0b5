/*
 * Works out, for one codeplug list entry, which BL record set and row index the entry compiles
 * into. It returns BLRecordDescriptor lists that hold either an existing Recset or a RecsetPath
 * string built with AddLastIndex and CombineBLPath. Attributes register each public resolver
 * against a list type, a product family and, for some, a version range; the 2dot6-suffixed
 * variants pass useUUID true into shared private workers. The DMR3 channel workers share a cache
 * of Dmr3ChannelObject entries kept in the codeplug document's Tag. Earlier lookups let later ones
 * reuse descriptors and take the next free slot for a recset path. Only the control-channel worker
 * creates that cache; the revert and flexible-channel workers read Tag as it stands.
 */
using BL.Compile.Interface;
using BL.Compile.Service.Interface;
using BL.Core.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.Helper;

namespace TALVINOR.RadioFeatures.CompileLogic.Locators
{
    /// <summary>
    /// The class-level attribute carries only a product family; the method attributes below add the
    /// list type and family, and for DMR3 channels a version range.
    /// </summary>
    [BLRecsetResolver(ProductFamily.RDMR_PLUS)]
    public static class BlRecsetResolverFromCpListEntry
    {
        /// <summary>
        /// Maps a unified call list entry to the UCL column of a contact. The column and alias
        /// field are chosen from the position of the entry's parent list in PolySetArray, and the
        /// contact is found by matching ContactName against the entry's alias text. Exactly one
        /// descriptor is returned at Index 0, holding either the matched contact's Recset or a
        /// RecsetPath.
        /// </summary>
        [BLRecsetResolver("DIGITAL_UCL_LIST_TYPE", false, ProductFamily.DTRBO)]
        [BLRecsetResolver("CAPACITY_PLUS_UCL_LIST_TYPE", false, ProductFamily.DTRBO)]
        [BLRecsetResolver("QCII_UCL_LIST_TYPE", false, ProductFamily.DTRBO)]
        [BLRecsetResolver("UCL_GLB_PHONE_NUMBER_LIST_TYPE", false, ProductFamily.RDMR_PLUS)]
        [BLRecsetResolver("SLT_5_CALL_LIST_TYPE", false, ProductFamily.D100F)]
        [BLRecsetResolver("ANALOG_UCL_LIST_TYPE", false, ProductFamily.DTRBO)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_forDigitalUCL(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            List<BLRecordDescriptor> records = new List<BLRecordDescriptor>();
            // The parent list name is stripped of its trailing index before lookup, so every
            // indexed instance of the same list yields the same UCL index.
            int index = PolySetArray.GetIndexOfUCLInCP(cpLstEntry.Parent.Name.RemoveLastIndex());
            string uclColn = PolySetArray.GetUCLInBL(index);
            string alias = PolySetArray.GetUCLAliasFieldInBL(index);
            ICPStringField aliasFld = cpLstEntry[alias] as ICPStringField;
            BLRecordDescriptor recDesc = new BLRecordDescriptor()
            {
                Index = 0
            };
            records.Add(recDesc);
            IRecord targetRec = null;

            IRecSet contacts = blDoc.Root.GetRecSetOfTopLevel(UclConst.TALVINORContacts);
            // With no contacts at all, the path is built on the contacts recset with AddLastIndex
            // called without an argument, then the UCL column name is appended.
            if (!contacts.Any())
            {
                string recsetPath = contacts.FullName.AddLastIndex();
                recDesc.RecsetPath = CompileUtility.CombineBLPath(recsetPath, uclColn);
            }
            else
            {
                // The first contact whose ContactName equals the alias wins; later contacts with
                // the same name are ignored because of the break.
                foreach (IRecord rec in contacts)
                {
                    if (rec.GetFieldNotNull<IStrField>("ContactName").Value == aliasFld.Value)
                    {
                        targetRec = rec;
                        recDesc.Recset = rec.GetRecSetFromSelf(uclColn);
                        break;
                    }
                }
                // No name matched, so the path points at the index equal to the current contact
                // count, one past the last existing contact; with 3 contacts the index is 3.
                if (targetRec == null)
                {
                    recDesc.RecsetPath = CompileUtility.CombineBLPath((contacts.FullName.AddLastIndex(contacts.Count())), uclColn);
                }
            }

            return records;
        }

        /// <summary>
        /// Resolves a zone's channel list entry to the ZoneItems recset under the Zone row whose
        /// index equals the parent record's index, with Index taken from the list entry. For
        /// example, zone 2's entry at index 4 maps to row 4 of Zone[2]'s ZoneItems. It returns an
        /// existing Recset rather than a path.
        /// </summary>
        public static List<BLRecordDescriptor> FindMappedBLRecset_forZoneItem(ICPListEntry channelLstEntry, IBLDocument blDoc)
        {
            ICPRecord cpRec = channelLstEntry.Parent as ICPRecord;
            List<BLRecordDescriptor> records = new List<BLRecordDescriptor>();
            cpRec.Name.RemoveLastIndex();
            // Indexing the Zone recset directly requires a Zone row to exist at cpRec.Index.
            IRecSet blRecSets = blDoc.Root.GetRecSetOfTopLevel(TopLevelRecordSetName.Zone)[cpRec.Index].GetRecSetFromSelf(TopLevelRecordSetName.ZoneItems);
            records.Add(new BLRecordDescriptor() { Recset = blRecSets, Index = channelLstEntry.Index });
            return records;
        }

        /// <summary>
        /// Writes one DMR3 site list entry into two BL locations, both using the entry's own Index.
        /// The first is the site-selection sites list under the selection item for the parent
        /// record; the second is DMR3Sites under the DMR3Systems row with the same parent index.
        /// </summary>
        [BLRecsetResolver("DMR3_SITE_LIST_TYPE", false, ProductFamily.DMR3 | ProductFamily.RDMR3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3Site(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            var records = new List<BLRecordDescriptor>();
            var dmr3SiteSelectionRS = blDoc.Root.GetRecSetOfTopLevel(TopLevelRecordSetName.DMR3SiteSelection);
            var dmr3SiteSelectionItemRS = blDoc.Root.GetRecSetOfTopLevel(TopLevelRecordSetName.DMR3Systems);
            // First path: DMR3SiteSelection with AddLastIndex(), then DMR3SiteSelectionItems
            // indexed by the parent record's index, then DMR3SiteSelectionSites.
            var dmr3SiteSelectionItemRSPath = dmr3SiteSelectionRS.FullName.AddLastIndex();
            dmr3SiteSelectionItemRSPath = dmr3SiteSelectionItemRSPath.CombineBLPath(TopLevelRecordSetName.DMR3SiteSelectionItems);
            dmr3SiteSelectionItemRSPath = dmr3SiteSelectionItemRSPath.AddLastIndex((cpLstEntry.Parent as ICPRecord).Index);
            dmr3SiteSelectionItemRSPath = dmr3SiteSelectionItemRSPath.CombineBLPath(RecordSetName.DMR3SiteSelectionSites);
            records.Add(new BLRecordDescriptor()
            {
                RecsetPath = dmr3SiteSelectionItemRSPath,
                Index = cpLstEntry.Index
            });
            // The second path starts from DMR3Systems rather than from the selection recset, is
            // indexed by the same parent index, then goes to DMR3Sites.
            var recDesc2RecSetPath = dmr3SiteSelectionItemRS.FullName;
            recDesc2RecSetPath = recDesc2RecSetPath.AddLastIndex((cpLstEntry.Parent as ICPRecord).Index);
            recDesc2RecSetPath = recDesc2RecSetPath.CombineBLPath(TopLevelRecordSetName.DMR3Sites);
            records.Add(new BLRecordDescriptor()
            {
                RecsetPath = recDesc2RecSetPath,
                Index = cpLstEntry.Index
            });
            return records;
        }

        /// <summary>
        /// Resolves a preferred-site list entry. It finds each DMR3 system whose preferred-site
        /// reference Id equals the parent record's index, then searches every DMR3 site record's
        /// list entries for the one this entry references. The first hit returns a single
        /// descriptor; with no hit the list comes back empty.
        /// </summary>
        [BLRecsetResolver("DMR3_PERFERRED_SITE_LIST_TYPE", false, ProductFamily.DMR3 | ProductFamily.RDMR3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3PerferSite(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            // The codeplug document is three Parent steps above the list entry; the channel
            // workers below use the same hop.
            var cpDocument = (cpLstEntry.Parent.Parent.Parent as ICPDocument);

            var records = new List<BLRecordDescriptor>();
            var dmr3SiteSelectionSelectionRS = blDoc.Root.GetRecSetOfTopLevel(TopLevelRecordSetName.DMR3SiteSelection);

            foreach (ICPRecord dmr3sys in cpDocument[BlStaticLstNameConstants.DMR3_SYS_CMP_TYPE])
            {
                // The path is rebuilt for each system, so an index appended for one system never
                // carries into the next.
                string recsetPath = dmr3SiteSelectionSelectionRS.FullName.AddLastIndex();
                IshItemName preferredSitelRef = (IshItemName)dmr3sys[CpFieldName.DMR3SYS_DMR3PREFERREDSITEITEM].CPValue;
                recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3SiteSelectionItems);
                if (preferredSitelRef.Id == (cpLstEntry.Parent as ICPRecord).Index)
                {
                    recsetPath = recsetPath.AddLastIndex(dmr3sys.Index);
                    foreach (ICPRecord site in cpDocument[BlStaticLstNameConstants.DMR3_SITE_LIST_TYPE])
                    {
                        // This reference depends only on cpLstEntry, so it is the same for every
                        // site in the loop.
                        IshItemName sitelRef = (IshItemName)cpLstEntry[CpFieldName.PREFERSITELISTDLL_DMR3SITEDLLITEM].CPValue;
                        // recsetPath is passed by ref but is extended only on a match, so a miss
                        // leaves it unchanged for the next site.
                        if (SearchMappedBLRecset(records, ref recsetPath, site, sitelRef))
                        {
                            return records;
                        }
                    }
                }
            }

            return records;
        }

        /// <summary>
        /// Looks for the list entry of site whose IshItem Id equals sitelRef.Id. On a hit it
        /// appends DMR3SiteSelectionSites to recsetPath and records the entry's position i as
        /// Index. A reference of NodeType.None never matches, so an unset reference always yields
        /// false.
        /// </summary>
        private static bool SearchMappedBLRecset(List<BLRecordDescriptor> blRD, ref string recsetPath, ICPRecord site, IshItemName sitelRef)
        {
            for (var i = 0; i < site.CPListEntries.Count; ++i)
            {
                ICPListEntry sitelst = site.CPListEntries[i];
                if (sitelRef.Type != Pritatro.CommonCPS.Server.CommonDBConstants.NodeType.None && sitelRef.Id == sitelst.IshItem.Id)
                {
                    recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3SiteSelectionSites);
                    blRD.Add(new BLRecordDescriptor()
                    {
                        RecsetPath = recsetPath,
                        Index = i
                    });
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This 10.00.00-10.04.99 variant routes into the shared worker with useUUID true, so
        /// channels are identified by their UUID field and cached results can be reused. The
        /// 10.05.00 and DMR3 variant below passes false.
        /// </summary>
        [BLRecsetResolver("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, ProductFamily.RDMR3, "10.00.00-10.04.99")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3ControlChannel2dot6(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel(cpLstEntry, blDoc, true);
        }

        [BLRecsetResolver("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, ProductFamily.RDMR3, "10.05.00")]
        [BLRecsetResolver("DMR3_CONTROL_CHANNEL_LIST_TYPE", false, ProductFamily.DMR3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3ControlChannel(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel(cpLstEntry, blDoc, false);
        }

        /// <summary>
        /// Same split as the control-channel pair: this range uses UUID lookup in the revert
        /// worker, and the next method uses the physical channel ID.
        /// </summary>
        [BLRecsetResolver("DMR3_REVERT_CHN_LIST_TYPE", false, ProductFamily.RDMR3, "10.00.00-10.04.99")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel2dot6(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(cpLstEntry, blDoc, true);
        }

        [BLRecsetResolver("DMR3_REVERT_CHN_LIST_TYPE", false, ProductFamily.RDMR3, "10.05.00")]
        [BLRecsetResolver("DMR3_REVERT_CHN_LIST_TYPE", false, ProductFamily.DMR3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(cpLstEntry, blDoc, false);
        }

        /// <summary>
        /// In this range the flexible-channel worker consults and seeds the UUID cache before
        /// building its path.
        /// </summary>
        [BLRecsetResolver("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", false, ProductFamily.RDMR3, "10.00.00-10.04.99")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3FlexibleChannel2dot6(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_FELChannel(cpLstEntry, blDoc, true);
        }

        [BLRecsetResolver("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", false, ProductFamily.RDMR3, "10.05.00")]
        [BLRecsetResolver("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", false, ProductFamily.DMR3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3FlexibleChannel(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForCPListEntry_FELChannel(cpLstEntry, blDoc, false);
        }

        /// <summary>
        /// Resolves a control-channel list entry into a DMR3Channels slot. In UUID mode, a cached
        /// Dmr3ChannelObject with the same non-zero UUID and a record list is returned as is,
        /// sharing that list instance. Otherwise the helper's site search builds the descriptors
        /// and caches them.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel(ICPListEntry cpLstEntry, IBLDocument blDoc, bool useUUID)
        {
            var cpDocument = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            var records = new List<BLRecordDescriptor>();
            string channelUUID = string.Empty;
            Dmr3ChannelObject dmr3ChannelObject;
            bool searchedByName = false;

            List<Dmr3ChannelObject> objects;
            // The shared cache lives on the document's Tag. This worker creates it when Tag is
            // still null, and the revert and flexible workers then read the same list.
            if (cpDocument.Tag != null)
            {
                objects = cpDocument.Tag as List<Dmr3ChannelObject>;
            }
            else
            {
                objects = new List<Dmr3ChannelObject>();
                cpDocument.Tag = objects;
            }
            if (useUUID) // DMR3.0 channels
            {
                channelUUID = cpLstEntry[CpFieldName.CCLDLL_UUID].CPValue.ToString();
                dmr3ChannelObject = objects.FirstOrDefault(a => a.uuid == channelUUID && a.uuid != NonVRefUUIDs.zeroUuidText);
                if (dmr3ChannelObject != null && dmr3ChannelObject.record != null)
                {
                    records = dmr3ChannelObject.record;
                    searchedByName = true;
                }
                else if (dmr3ChannelObject != null)
                {
                    // A cached entry with no record is a placeholder, such as the one the
                    // flexible-channel worker adds for a new UUID. It is dropped so the helper can
                    // add a complete entry for the same UUID.
                    objects.Remove(dmr3ChannelObject);
                }
            }
            else // non-DMR3.0 channels
            {
                // Without UUIDs the cache is never consulted for a match, and every call searches
                // the sites again.
                searchedByName = false;
            }

            if (!searchedByName)
            {
                FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel_NonDmr(cpLstEntry, blDoc, useUUID, cpDocument, records, channelUUID, objects);
            }
            return records;
        }

        /// <summary>
        /// Walks DMR3 site records in order until it finds the first site list entry whose
        /// control-channel reference points at the channel record. It then builds
        /// DMR3Systems[site.Index]/DMR3Sites[entry.Index]/DMR3Channels, adds one descriptor to blRD
        /// and stops. Whatever was found, even nothing, is then cached under the UUID or under a
        /// null UUID.
        /// </summary>
        private static void FindMappedBLRecsetForCPListEntry_Dmr3CCREChannel_NonDmr(ICPListEntry cpLstEntry, IBLDocument blDoc, bool useUUID, ICPDocument cpDoc, List<BLRecordDescriptor> blRD, string channelUUID, List<Dmr3ChannelObject> objects)
        {
            ICPRecord chan = cpLstEntry.Parent as ICPRecord;
            var dmr3SystemRS = blDoc.Root.GetRecSetOfTopLevel(TopLevelRecordSetName.DMR3Systems);
            foreach (ICPRecord site in cpDoc[BlStaticLstNameConstants.DMR3_SITE_LIST_TYPE])
            {
                string recsetPath = dmr3SystemRS.FullName.AddLastIndex(site.Index);
                recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3Sites);
                foreach (ICPListEntry slist in site.CPListEntries)
                {
                    IshItemName sitelRef = (IshItemName)slist[CpFieldName.SLIST_CCISHITEM].CPValue;
                    if (sitelRef.Type != Pritatro.CommonCPS.Server.CommonDBConstants.NodeType.None && sitelRef.Id == chan.IshItem.Id)
                    {
                        recsetPath = recsetPath.AddLastIndex(slist.Index);
                        recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3Channels);
                        // The slot index is the number of cached channels already mapped to this
                        // exact path, so channels sharing a site entry fill slots 0, 1 and 2 in
                        // the order they are resolved. With two earlier matches the new one gets
                        // Index 2.
                        var subIndex = objects.Count(a => a.record != null && a.record.Exists(b => b.RecsetPath == recsetPath));
                        blRD.Add(
                            new BLRecordDescriptor()
                            {
                                RecsetPath = recsetPath,
                                Index = subIndex
                            }
                            );
                        break;
                    }
                }
                // blRD arrives as the caller's fresh list, so any entry means a match and the site
                // loop ends.
                if (blRD.Any())
                {
                    break;
                }
            }
            if (useUUID)
            {
                // Caching happens even on a miss. The empty descriptor list adds nothing to later
                // slot counts, because Exists finds no path in it.
                objects.Add(new Dmr3ChannelObject(channelUUID, blRD));
            }
            else
            {
                objects.Add(new Dmr3ChannelObject(null, blRD));
            }
        }

        /// <summary>
        /// Resolves a revert-channel list entry like a control channel, but through the
        /// revert-channel site reference. The cache is taken from Tag without being created, so a
        /// control-channel resolution must already have set it. UUID mode matches by UUID; the
        /// other mode matches a cached entry carrying this entry's physical channel ID.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Dmr3RevertChannel(ICPListEntry cpLstEntry, IBLDocument blDoc, bool useUUID)
        {
            var cpDocument = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            var records = new List<BLRecordDescriptor>();
            string channelUUID = string.Empty;
            string channelID = string.Empty;
            Dmr3ChannelObject dmr3ChannelObject;
            var objects = cpDocument.Tag as List<Dmr3ChannelObject>;
            if (useUUID) // DMR3.0 channels
            {
                channelUUID = cpLstEntry[CpFieldName.RCLISTDLL_UUID].CPValue.ToString();
                dmr3ChannelObject = objects.FirstOrDefault(a => a.uuid == channelUUID && a.uuid != NonVRefUUIDs.zeroUuidText);
            }
            else // non-DMR3.0 channels
            {
                channelID = cpLstEntry[CpFieldName.RCLISTDLL_PHYSICALCHANNELID].CPValue.ToString();
                dmr3ChannelObject = objects.FirstOrDefault(a => a.obj != null && (a.obj as string) == channelID);
                if (dmr3ChannelObject != null)
                {
                    // Clearing obj consumes the match, so one cached entry serves only one later
                    // entry with the same physical channel ID. A third entry with that ID searches
                    // again and caches a new entry.
                    dmr3ChannelObject.obj = null;
                }
            }
            // A cached record list is returned as the same instance that the cache entry and any
            // earlier caller hold.
            if (dmr3ChannelObject != null && dmr3ChannelObject.record != null)
            {
                records = dmr3ChannelObject.record;
            }
            else
            {
                ICPRecord chan = cpLstEntry.Parent as ICPRecord;
                var dmr3SystemRS = blDoc.Root.GetRecSetOfTopLevel(TopLevelRecordSetName.DMR3Systems);
                // IterateSites runs before AddItemIntoObjects, so its slot count does not yet
                // include this channel.
                IterateSites(cpDocument, records, objects, chan, dmr3SystemRS);
                AddItemIntoObjects(useUUID, records, channelUUID, channelID, dmr3ChannelObject, objects);
            }
            return records;
        }

        /// <summary>
        /// Uses the same site walk as the control-channel helper, matching
        /// SLIST_REVERT_CHANNEL_ISH_ITEM against the channel record's IshItem Id. It stops at the
        /// first match across all sites and leaves caching to AddItemIntoObjects.
        /// </summary>
        private static void IterateSites(ICPDocument cpDoc, List<BLRecordDescriptor> blRD, List<Dmr3ChannelObject> objects, ICPRecord cpRec, IRecSet DMR3SystemRS)
        {
            foreach (ICPRecord dmr3SiteRec in cpDoc[BlStaticLstNameConstants.DMR3_SITE_LIST_TYPE])
            {
                string recsetPath = DMR3SystemRS.FullName;
                recsetPath = recsetPath.AddLastIndex(dmr3SiteRec.Index);
                recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3Sites);
                foreach (ICPListEntry slistListEntry in dmr3SiteRec.CPListEntries)
                {
                    IshItemName siteChannelIshItemName = (IshItemName)slistListEntry[CpFieldName.SLIST_REVERT_CHANNEL_ISH_ITEM].CPValue;
                    if (siteChannelIshItemName.Type != Pritatro.CommonCPS.Server.CommonDBConstants.NodeType.None && siteChannelIshItemName.Id == cpRec.IshItem.Id)
                    {
                        recsetPath = recsetPath.AddLastIndex(slistListEntry.Index);
                        recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3Channels);
                        // Counts cached channels already holding this path, so the new revert
                        // channel takes the next free slot.
                        int subIndex = objects.Count(dmr3Channel =>
                        dmr3Channel.record != null && dmr3Channel.record.Exists(dmr3Record => dmr3Record.RecsetPath == recsetPath));
                        blRD.Add(
                            new BLRecordDescriptor()
                            {
                                RecsetPath = recsetPath,
                                Index = subIndex
                            }
                            );
                        break;
                    }
                }
                if (blRD.Any())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Records the outcome of a revert search. In UUID mode a new entry is added only when no
        /// cache entry existed, and an existing placeholder without records gets this list filled
        /// in. In ID mode a new entry carrying channelID is always added, even when blRD is empty.
        /// </summary>
        private static void AddItemIntoObjects(bool useUUID, List<BLRecordDescriptor> blRD, string channelUUID, string channelID, Dmr3ChannelObject dmr, List<Dmr3ChannelObject> objects)
        {
            if (useUUID)
            {
                if (dmr == null)
                {
                    objects.Add(new Dmr3ChannelObject(channelUUID, blRD));
                }
                else if (dmr.record == null)
                {
                    dmr.record = blRD;
                }
            }
            else
            {
                objects.Add(new Dmr3ChannelObject(null, blRD, channelID));
            }
        }

        /// <summary>
        /// Maps a flexible channel plan list entry to
        /// DMR3Systems[system.Index]/DMR3ChannelPlanList[0]/DMR3FlexibleChannelPlanList, indexed by
        /// the entry's own Index. It uses the first DMR3 system whose flexible plan reference
        /// points at the parent record. In UUID mode it first checks the Tag cache.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_FELChannel(ICPListEntry cpLstEntry, IBLDocument blDoc, bool useUUID)
        {
            var cpDocument = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            var records = new List<BLRecordDescriptor>();
            var dmr3SystemRS = blDoc.Root.GetRecSetOfTopLevel(TopLevelRecordSetName.DMR3Systems);
            string recsetPath;
            if (useUUID) // DMR3.0 channels
            {
                string channelUUID = cpLstEntry[CpFieldName.FLXCHANPLANLISTDLL_UUID].CPValue.ToString();
                List<Dmr3ChannelObject> objects = cpDocument.Tag as List<Dmr3ChannelObject>;
                Dmr3ChannelObject dmr = objects.FirstOrDefault(a => a.uuid == channelUUID && a.uuid != NonVRefUUIDs.zeroUuidText);
                // A cached record list becomes records, and the path search below still runs and
                // appends to that same list instance.
                if (dmr != null && dmr.record != null)
                {
                    records = dmr.record;
                }
                else if (dmr == null && channelUUID != NonVRefUUIDs.zeroUuidText)
                {
                    // A new non-zero UUID gets a placeholder with no records. A later
                    // control-channel resolution removes it, and a revert resolution fills it in.
                    objects.Add(new Dmr3ChannelObject(channelUUID, null));
                }
            }

            recsetPath = dmr3SystemRS.FullName;
            foreach (ICPRecord dmrs in cpDocument[BlStaticLstNameConstants.DMR3_SYS_CMP_TYPE])
            {
                IshItemName felIshItemName = (IshItemName)dmrs[CpFieldName.DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM].CPValue;
                if (felIshItemName.Type != Pritatro.CommonCPS.Server.CommonDBConstants.NodeType.None && felIshItemName.Id == (cpLstEntry.Parent as ICPRecord).IshItem.Id)
                {
                    recsetPath = recsetPath.AddLastIndex(dmrs.Index);
                    recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3ChannelPlanList);
                    // The channel plan list is always addressed at index 0, whatever the entry's
                    // index.
                    recsetPath = recsetPath.AddLastIndex(0);
                    recsetPath = recsetPath.CombineBLPath(TopLevelRecordSetName.DMR3FlexibleChannelPlanList);
                    records.Add(
                        new BLRecordDescriptor()
                        {
                            RecsetPath = recsetPath,
                            Index = cpLstEntry.Index
                        }
                        );
                    break;
                }
            }
            return records;
        }
    }
}
