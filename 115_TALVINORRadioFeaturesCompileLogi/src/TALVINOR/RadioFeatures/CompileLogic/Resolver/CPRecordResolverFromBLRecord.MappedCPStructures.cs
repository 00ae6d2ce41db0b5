/*
 * Each static method turns one configuration record into a list of CPRecordDescriptor values. Each
 * descriptor names a block type of the document, a record index and, for list blocks, an entry
 * index, with -1 used for whole-record descriptors. The CPStructureResolver attributes pick the
 * method by set name and product family. The DMR3 methods depend on shared state: the static
 * Dmr3Map, the Tag of several block types and the document's own Tag. A system must therefore be
 * resolved first so the map is built, and a site before the site-selection records that point at
 * it. Most methods return an empty list when nothing maps.
 */
using System;
using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.Helper;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using BL.Compile.Interface.Resolver;
using System.Linq;
using TALVINOR.ModelTiering.Special;
using TALVINOR.RadioFeatures.CompileLogic;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    /// <summary>
    /// Maps edited configuration records to the programming-image block types and list entries they
    /// fill; each static method handles one record set, selected by its attribute and product
    /// family.
    /// </summary>
    [CPStructureResolver(ProductFamily.DMR_PORTABLE | ProductFamily.DMR_MOBILE | ProductFamily.DMR_CONSULETTE)]
    public class CPRecordResolverFromBLRecord
    {
        /// <summary>
        /// Shared by every call, so the site, system, channel and channel plan lookups built by
        /// Initialize outlive a single document.
        /// </summary>
        private static IDmr3Map Dmr3Map { get; set; }
        /// <summary>
        /// Runs once before the class is first used; only this constructor assigns Dmr3Map, so
        /// every document works through this one instance.
        /// </summary>
        static CPRecordResolverFromBLRecord()
        {
            Dmr3Map = new Dmr3Map();
        }
     
        /// <summary>
        /// One resolver serves every call list named below; the set name picks the matching
        /// programming-image block by position.
        /// </summary>
        [CPStructureResolver("DigitalCalls", ProductFamily.ASTRO25_SYSTEM | ProductFamily.LTR)]
        [CPStructureResolver("AnalogCalls", ProductFamily.LTR_SYSTEM)]
        [CPStructureResolver("CapacityPlusCalls", ProductFamily.ASTRO25_SYSTEM | ProductFamily.LTR)]
        [CPStructureResolver("QuikCallIICalls", ProductFamily.ASTRO25_SYSTEM | ProductFamily.LTR)]
        [CPStructureResolver("PhoneCalls", ProductFamily.DMR_PORTABLE | ProductFamily.DMR_MOBILE | ProductFamily.DMR_CONSULETTE)]
        [CPStructureResolver("FiveToneCalls", ProductFamily.ANALOG_RADIOS)]
        [CPStructureResolver("MDCCalls", ProductFamily.ASTRO25_SYSTEM | ProductFamily.LTR)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_Calls(IRecord blRec, ICPDocument cpDoc)
        {
            // The record's own set name, for example PhoneCalls, picks the block: its position in
            // UCLInBL gives the position of the block name in UCLInCP.
            var bkName = blRec.Parent.Name;
            // Relies on UCLInBL and UCLInCP being parallel arrays; a set name missing from UCLInBL
            // gives -1 and the lookup below throws.
            int index = CPRecordResolverUtility.IndexOf(bkName, PolySetArray.UCLInBL);
            var cpBkName = PolySetArray.UCLInCP[index];

            List<CPRecordDescriptor> result = new List<CPRecordDescriptor>();

            var cpBlockType = cpDoc[cpBkName];
            // A block type the document lacks yields an empty list, so the record maps to nothing
            // instead of failing.
            if (cpBlockType != null)
            {
                var mTalvinor = blRec.Document.Root.GetRecSetOfTopLevel("TALVINORContacts");
                // The entry index counts the record across all the contact sets under the
                // top-level contacts set, not just within its own set.
                var mIndex = BLRecordResolverUtility.CalculateIndexByMultipleInstanceParent(mTalvinor, bkName, blRec.UUID);
                // One list entry in record 0 of the block; only the entry index varies between
                // call records.
                var desc = new CPRecordDescriptor
                {
                    BlockType = cpBlockType,
                    IsListEntry = true,
                    RecIndex = 0,
                    EntryIndex = mIndex
                };
                result.Add(desc);
            }
            return result;
        }

        [CPStructureResolver("CommonTypeIIFNETalkgroup", ProductFamily.LTR_SYSTEM)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_CommonTypeIIFNETalkgroup(IRecord blRec, ICPDocument cpDoc)
        {
            var ret = new List<CPRecordDescriptor>();
            // One pair of entries is added for each trunking talkgroup reference, so a talkgroup
            // used by three trunked personalities yields six descriptors, and one used nowhere
            // yields none.
            var refFields = blRec.ListAllReferFieldsInSet(BLEleLoc.CommonTypeIITrunkingTalkgroup);
            foreach (var it in refFields)
            {
                // The referring record's own number becomes the entry index within its
                // personality's list.
                var lRec = it.Parent as IRecord;
                var recNum = lRec.RecNum;
                // The owning trunked personality sits two levels up from the referring record, and
                // its number selects the record in the list block.
                var trnkRecNum = ((lRec.Parent.Parent) as IRecord).RecNum;
                // Both list types receive the same record and entry index, for example personality
                // 1, entry 2 in both the FS list and the alias text list.
                var fsType = cpDoc[CPBlockTypeConstant.TRK_PER_AG_TG_FS_LIST_TYPE];
                var fsElement = new CPRecordDescriptor
                {
                    BlockType = fsType,
                    IsListEntry = true,
                    RecIndex = trnkRecNum,
                    EntryIndex = recNum
                };
                ret.Add(fsElement);

                var aliasType = cpDoc[CPBlockTypeConstant.TRK_PER_TG_ALS_TXT_LIST_TYPE];
                var aliasElement = new CPRecordDescriptor
                {
                    BlockType = aliasType,
                    IsListEntry = true,
                    RecIndex = trnkRecNum,
                    EntryIndex = recNum
                };
                ret.Add(aliasElement);
            }
            return ret;
        }

        [CPStructureResolver("ConventionalPersonality", ProductFamily.LTR_SYSTEM)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_CnvPer(IRecord blRec, ICPDocument cpDoc)
        {
            // Passes the record's own number and CompleteChanOptBlockTypeDescriptor, which
            // rewrites the record index of the default descriptors and makes the channel options
            // block entry 0.
            return ResolverHelper.FindMappedCPBlockTypeForBLRecord_DefaultEx
                    (blRec, cpDoc, blRec.RecNum, CompleteChanOptBlockTypeDescriptor);
        }

        #region DMR3 CP record resolve
        #region for site selection
        [CPStructureResolver("DMR3SiteSelectionSites", ProductFamily.DMR_MOBILE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3SiteSelectionSites(IRecord blRec, ICPDocument cpDoc)
        {
            // Relies on the site resolver having already stored this site's descriptors in the
            // document tag; a missing tag or an unknown site returns null rather than an empty
            // list.
            var ss = (cpDoc.Tag as List<DMR3ChannelObject>)?.FirstOrDefault(a => a.uuid == (blRec.GetField("DSS_SITE") as IRefField).Value);
            return ss == null ? null : ss.obj as List<CPRecordDescriptor>;
        }

        #endregion

        #region for site
        [CPStructureResolver("DMR3Sites", ProductFamily.DMR_MOBILE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3Site(IRecord blRec, ICPDocument cpDoc)
        {
            // The list instance that is returned is the same one handed to the document-tag entry
            // below.
            var ret = new List<CPRecordDescriptor>();
            var name = CPBlockTypeConstant.DMR3_SITE_LIST_TYPE;
            var blType = cpDoc[name];
            // The site list tag is filled when the map is initialized, so systems must be resolved
            // before sites.
            if (blType.Tag == null) throw new Exception("sites are empty at current system");
            // A site the map does not know returns an empty list and adds nothing to the document
            // tag, so site-selection records that refer to it get null.
            var site = Dmr3Map.RetreiveDmr3Map<DMR3GlobalSiteObject>(Dmr3Types.Dmr3Site, blRec);
            if (site != null)
            {
                var siteDesc = new CPRecordDescriptor
                {
                    BlockType = blType,
                    IsListEntry = true,
                    RecIndex = site.sysCPIndex,
                    EntryIndex = site.CPIndex
                };
                ret.Add(siteDesc);
                // A site marked as preferred also fills an entry in the preferred-site list.
                if (site.PreferEntryFlag)
                {
                    // The preferred entry has its own record and entry index, independent of the
                    // site's position in the site list.
                    var preferCPBlockType = cpDoc[CPBlockTypeConstant.DMR3_PERFERRED_SITE_LIST_TYPE];
                    var preferCPRecordDesc = new CPRecordDescriptor
                    {
                        BlockType = preferCPBlockType,
                        IsListEntry = true,
                        RecIndex = site.preferRecCpIndex,
                        EntryIndex = site.preferEntryCpIndex
                    };
                    ret.Add(preferCPRecordDesc);
                }
                List<DMR3ChannelObject> list;
                // The document tag collects each site's descriptors by UUID so site selection
                // records can reuse them; it is created the first time it is needed.
                if (cpDoc.Tag != null)
                {
                    list = cpDoc.Tag as List<DMR3ChannelObject>;
                }
                else
                {
                    list = new List<DMR3ChannelObject>();
                    cpDoc.Tag = list;
                }
                // Each call appends, so a site resolved twice gets two entries, and site selection
                // uses the first.
                list.Add(new DMR3ChannelObject(blRec.UUID, null, ret));
            }
            return ret;
        }
        #endregion

        #region for systems

        [CPStructureResolver("DMR3Systems", ProductFamily.DMR_MOBILE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3Systems(IRecord blRec, ICPDocument cpDoc)
        {
            var blocks = new List<CPRecordDescriptor>();
            var name = CPBlockTypeConstant.DMR3_SYS_CMP_TYPE;
            var cpSysBlocks = cpDoc[name];
            // The first system resolved in a document builds the shared map; later systems reuse
            // it.
            if (cpSysBlocks.Tag == null) Dmr3Map.Initialize(blRec, cpDoc);
            var system = Dmr3Map.RetreiveDmr3Map<DMR3GlobalSystemObject>(Dmr3Types.Dmr3System, blRec);
            if (system != null)
            {
                // The system component is a whole record at the system's CPIndex rather than a
                // list entry, which EntryIndex -1 marks; a system the map does not know yields an
                // empty list.
                var item = new CPRecordDescriptor
                {
                    BlockType = cpSysBlocks,
                    IsListEntry = false,
                    RecIndex = system.CPIndex,
                    EntryIndex = -1
                };
                blocks.Add(item);
            }
            return blocks;
        }

        [CPStructureResolver("DMR3Systems", ProductFamily.PMR | ProductFamily.DMR3_CONTROLLER)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3ControllerSite(IRecord blRec, ICPDocument cpDoc)
        {
            // Starts from the default mapping with record index -1 and no completion callback.
            var defaultList = ResolverHelper.FindMappedCPBlockTypeForBLRecord_DefaultEx(blRec, cpDoc, -1, null);
            // Without any MNIS system the legacy parameter block is dropped from the default
            // mapping.
            if (!blRec.Parent.GetRecSetFromSelf(BLConst.MNISSystem).Any())
            {
                // FirstOrDefault gives null when no descriptor has that block type, and
                // List.Remove(null) then removes nothing and returns false, so the record keeps
                // the default list.
                var legacyParameter = defaultList.FirstOrDefault(a => a.BlockType.Equals(cpDoc["LE_PARAMETERS_EMERALD"]));
                defaultList.Remove(legacyParameter);
            }
            return defaultList;
        }

        [CPStructureResolver("DMR3ChannelPlanList", ProductFamily.DMR_MOBILE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3ChannelPlanList(IRecord blRec, ICPDocument cpDoc)
        {
            var ret = new List<CPRecordDescriptor>();
            // The system record is taken two levels up, through the parent set and then its parent
            // record; a system the map does not know leaves the list empty.
            var sys = Dmr3Map.RetreiveDmr3Map<DMR3GlobalSystemObject>(Dmr3Types.Dmr3System, blRec.Parent.Parent as IRecord);
            // Only the channel plan a system actually refers to fills that system's records; other
            // plans map to nothing.
            if (sys != null && sys.channelPlanUUID == blRec.UUID)
            {
                var name = CPBlockTypeConstant.DMR3_SYS_CMP_TYPE;
                var cpSysBlock = cpDoc[name];
                // For a system with CPIndex 3, this gives two whole-record descriptors at record
                // 3: one in the system component block and one in the flexible channel list.
                var item = new CPRecordDescriptor
                {
                    BlockType = cpSysBlock,
                    IsListEntry = false,
                    RecIndex = sys.CPIndex,
                    EntryIndex = -1
                };
                ret.Add(item);

                name = CPBlockTypeConstant.DMR3_FLEXIBLE_CHANNEL_LIST_TYPE;
                var cpFLEBlock = cpDoc[name];
                item = new CPRecordDescriptor
                {
                    BlockType = cpFLEBlock,
                    IsListEntry = false,
                    RecIndex = sys.CPIndex,
                    EntryIndex = -1
                };
                ret.Add(item);
            }
            return ret;
        }

        [CPStructureResolver("DMR3FlexibleChannelPlanList", ProductFamily.DMR_MOBILE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3FlexibleChannelPlanList(IRecord blRec, ICPDocument cpDoc)
        {
            var blocks = new List<CPRecordDescriptor>();
            // A flexible channel plan the map does not know yields an empty list.
            var flexibleChannel = Dmr3Map.RetreiveDmr3Map<DMR3GlobalFLEObject>(Dmr3Types.FlexibleChannel, blRec);
            if (flexibleChannel != null)
            {
                var name = CPBlockTypeConstant.DMR3_FLEXIBLE_CHANNEL_LIST_TYPE;
                var blType = cpDoc[name];
                // The record index comes from the map entry, and the entry index is the record's
                // own number in its set.
                var flexibleChannelBlock = new CPRecordDescriptor
                {
                    BlockType = blType,
                    IsListEntry = true,
                    RecIndex = flexibleChannel.recIndex,
                    EntryIndex = blRec.RecNum
                };
                blocks.Add(flexibleChannelBlock);
            }
            return blocks;
        }

        [CPStructureResolver("DMR3Channels", ProductFamily.DMR_MOBILE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3Channel(IRecord blRec, ICPDocument cpDoc)
        {
            var blocks = new List<CPRecordDescriptor>();
            var cpControlBlockType = cpDoc[CPBlockTypeConstant.DMR3_CONTROL_CHANNEL_LIST_TYPE];
            var cpRevertBlockType = cpDoc[CPBlockTypeConstant.DMR3_REVERT_CHN_LIST_TYPE];

            // These are explicit casts, so a field of another type throws InvalidCastException
            // before any descriptor is built.
            var chType = (IListField)blRec.GetField("DMR3CHAN_TYPE");
            var cControl = (IBoolField)blRec.GetField("DMR3CHAN_CCCAPABLE");
            var isFixed = (IBoolField)blRec.GetField("DMR3CHAN_FIXED");
            // flag records whether a control or revert entry was found, and sysIndex holds its
            // system index; the revert step overwrites the control step's value when both match.
            var flag = false;
            var sysIndex = -1;
            //judge control chan at first
            if (cControl.Value)
            {
                // The control entry is looked up only for a control-capable channel; a channel the
                // map lacks adds nothing.
                var chan = Dmr3Map.RetreiveDmr3Map<DMR3GlobalChannelObject>(Dmr3Types.ControlChannel, blRec);
                if (chan != null)
                {
                    sysIndex = chan.sysCPIndex;
                    flag = true;
                    var controlDesc = new CPRecordDescriptor
                    {
                        BlockType = cpControlBlockType,
                        IsListEntry = true,
                        RecIndex = chan.recIndex,
                        EntryIndex = chan.CPIndex
                    };
                    blocks.Add(controlDesc);
                }
            }

            //then judge revert channel
            if (chType.Value == DMR3CHANTYPE_Lov.REVERT_CHAN.Key)
            {
                // Checked independently of the control step, so a control-capable revert channel
                // yields both kinds of entries.
                var chan = Dmr3Map.RetreiveDmr3Map<DMR3GlobalChannelObject>(Dmr3Types.RevertChannel, blRec);
                if (chan != null)
                {
                    sysIndex = chan.sysCPIndex;
                    flag = true;
                    // Each revert channel takes two consecutive entries, so CPIndex 4 fills
                    // entries 8 and 9 of the same record.
                    var revert1Desc = new CPRecordDescriptor
                    {
                        BlockType = cpRevertBlockType,
                        IsListEntry = true,
                        RecIndex = chan.recIndex,
                        EntryIndex = chan.CPIndex * 2
                    };
                    var revert2Desc = new CPRecordDescriptor
                    {
                        BlockType = cpRevertBlockType,
                        IsListEntry = true,
                        RecIndex = chan.recIndex,
                        EntryIndex = (chan.CPIndex * 2 + 1)
                    };
                    blocks.Add(revert1Desc);
                    blocks.Add(revert2Desc);
                }
            }

            //then judge flexible
            if (!isFixed.Value & flag)
            {
                // Reached only for a non-fixed channel that matched a control or revert entry;
                // sysIndex then ties the lookup to that entry's system.
                var name = CPBlockTypeConstant.DMR3_FLEXIBLE_CHANNEL_LIST_TYPE;
                var cpFlexibleBLockType = cpDoc[name];
                var channelIdField = blRec.GetField("DMR3CHAN_CHANNELID") as IIntegerField;
                // The flexible entries come from the Tag of the flexible list block type, filtered
                // by system index and by the channel's DMR3CHAN_CHANNELID value.
                var map = (cpFlexibleBLockType.Tag as List<DMR3GlobalFLEObject>)
                                .Where(a => a.sysCPIndex == sysIndex && a.channelId == channelIdField.Value).ToList();
                // Exactly one flexible entry must match this system and channel ID; zero or
                // several matches abort compilation.
                if (map.Count() == 0 || map.Count() > 1)
                    throw new Exception("map error for flexible channel");
                var flexibleDesc = new CPRecordDescriptor
                {
                    BlockType = cpFlexibleBLockType,
                    IsListEntry = true,
                    RecIndex = map[0].sysCPIndex,
                    EntryIndex = map[0].CPIndex
                };
                blocks.Add(flexibleDesc);
            }
            // The result lists the control entry, then the two revert entries, then the flexible
            // entry, in that order.
            return blocks;
        }

        [CPStructureResolver("ConventionalPersonality", ProductFamily.PMR_REPEATERS)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_Cnper(IRecord blRec, ICPDocument cpDoc)
        {
            var blocks = new List<CPRecordDescriptor>();
            var type = (IListField)blRec.GetField("CP_PERSTYPE");
            var prec = blRec.Parent as IRecSet;
            // A trunking personality maps to record 0 of the CP_ERS_CMP component.
            if (type.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var name = CPBlockTypeConstant.CP_ERS_CMP;
                var cpblockType = cpDoc[name];
                var cpDesc = new CPRecordDescriptor
                {
                    BlockType = cpblockType,
                    IsListEntry = false,
                    RecIndex = 0,
                    EntryIndex = -1
                };
                blocks.Add(cpDesc);
            }
            //add base repeater component
            if (type.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key || prec.All(a => (a.GetField("CP_PERSTYPE") as IListField).Value != CP_PERSTYPE_Lov.DMR3TRUNKING.Key))
            {
                // The base repeater is added for a trunking personality, or for any personality
                // when none in its set is trunking; a non-trunking personality beside a trunking
                // one gets neither component. With three personalities where only the second is
                // trunking, the second maps to CP_ERS_CMP, the base repeater and its own
                // conventional record, and the others map only to their conventional record.
                var name = CPBlockTypeConstant.BASE_REPEATER_CMP_TYPE;
                var cpblockType = cpDoc[name];
                var cpDesc = new CPRecordDescriptor
                {
                    BlockType = cpblockType,
                    IsListEntry = false,
                    RecIndex = 0,
                    EntryIndex = -1
                };
                // This always targets record 0, so every personality in a set without trunking
                // maps to the same base repeater record.
                blocks.Add(cpDesc);
            }

            var cp_type = cpDoc[CPBlockTypeConstant.CNV_PER_CMP_TYPE];
            // Always added, at the personality's own record number.
            var cp_desc = new CPRecordDescriptor
            {
                BlockType = cp_type,
                IsListEntry = false,
                RecIndex = blRec.RecNum,
                EntryIndex = -1
            };
            blocks.Add(cp_desc);
            return blocks;
        }

        /// <summary>
        /// Points every default descriptor at the given record; the channel options block becomes
        /// entry 0 of its list.
        /// </summary>
        internal static void CompleteChanOptBlockTypeDescriptor(List<CPRecordDescriptor> DescList, IRecord blRec, int recIndex)
        {
            foreach (var item in DescList)
            {
                // Every descriptor takes recIndex; with recIndex 5, the channel options block
                // becomes entry 0 of record 5, while the other descriptors keep their own list
                // settings.
                item.RecIndex = recIndex;
                if (item.BlockType.Name == CPBlockTypeConstant.CNV_PER_CHAN_OPTN_LIST_TYPE)
                {
                    item.IsListEntry = true;
                    item.EntryIndex = 0;
                    continue;
                }
            }
        }
        #endregion

        #endregion

        #region for site connect-addtional sites
        [CPStructureResolver("AdjacentSites", ProductFamily.PMR)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3ControllerAdjacentSites(IRecord blRec, ICPDocument cpDoc)
        {
            var list = new List<CPRecordDescriptor>();
            //first handle adjacent site list
            var name = CPBlockTypeConstant.Adj_Site_Data;
            var cpblockType = cpDoc[name];
            // The site data goes to the record's own number as a whole record.
            var cpDesc = new CPRecordDescriptor
            {
                BlockType = cpblockType,
                IsListEntry = false,
                RecIndex = blRec.RecNum,
                EntryIndex = -1
            };
            list.Add(cpDesc);

            //then handle the version list
            name = CPBlockTypeConstant.Adj_Site_Data_Version;
            cpblockType = cpDoc[name];
            // The version block is always record 0, so every adjacent site record maps to the same
            // version record.
            cpDesc = new CPRecordDescriptor
            {
                BlockType = cpblockType,
                IsListEntry = false,
                RecIndex = 0,
                EntryIndex = -1
            };
            list.Add(cpDesc);
            return list;
        }
        #endregion

        #region for status message
        [CPStructureResolver("DMR3StatusMessageList", ProductFamily.DMR_MOBILE, "11.00.00")]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3StatusMessageList(IRecord blRec, ICPDocument cpDoc)
        {
            var list = new List<CPRecordDescriptor>();
            var name = CPBlockTypeConstant.DMR3_STATUS_MESSAGE_LIST_TYPE;
            var cpblockType = cpDoc[name];
            // One whole-record descriptor at the record's own number, as in the adjacent site data
            // mapping.
            var cpDesc = new CPRecordDescriptor
            {
                BlockType = cpblockType,
                IsListEntry = false,
                RecIndex = blRec.RecNum,
                EntryIndex = -1
            };
            list.Add(cpDesc);
            return list;
        }
        #endregion
    }
}
