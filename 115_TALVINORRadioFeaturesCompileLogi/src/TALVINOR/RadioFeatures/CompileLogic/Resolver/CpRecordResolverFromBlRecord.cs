/*
 * Static resolvers, each registered by attribute for a record set name and product family, turn
 * one BL record into a list of CPRecordDescriptor values. Each descriptor names a block type in
 * the CP document, a record index and, for list blocks, an entry index. The DMR3 resolvers share
 * one static Dmr3Map, and it is initialized only while the DMR3_SYS_CMP_TYPE block's Tag is null,
 * so system records have to be resolved before channel plans and channels. The site resolver also
 * records its descriptors in cpDoc.Tag, and the site selection resolver later reads them back, so
 * sites have to be resolved before site selection sites. An empty list means the record maps to no
 * CP block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.CompileLogic;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.CompileLogic.Helper;
using BL.Compile.Interface.Resolver;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    [CPStructureResolverAttribute(ProductFamily.DCM)]
    public static class CpRecordResolverFromBlRecord
    {
        /// <summary>
        /// Shared by every DMR3 resolver; because it is static, what one resolver call puts in it
        /// is what later calls read.
        /// </summary>
        private static IDmr3Map Dmr3Map { get; set; }
         
        static CpRecordResolverFromBlRecord()
        {
            // Runs once, before any resolver in this class is used, so Dmr3Map is never null
            // inside them.
            Dmr3Map = new Dmr3Map();
        }

        /// <summary>
        /// This resolver will be called when 'Digital Calls','Capacity Plus Calls'
        /// 'QuikCall II Calls', 'MDC Calls', and '5-Tone Calls' are iterated.
        /// </summary>
        /// <param name="blRec"></param>
        /// <param name="cpDoc"></param>
        /// <returns></returns>
        [CPStructureResolver("DigitalCalls", ProductFamily.DMR)]
        [CPStructureResolver("CapacityPlusCalls", ProductFamily.DMR)]
        [CPStructureResolver("QuikCallIICalls", ProductFamily.DMR)]
        [CPStructureResolver("PhoneCalls", ProductFamily.DCM)]
        [CPStructureResolver("FiveToneCalls", ProductFamily.PASOLINK)]
        [CPStructureResolver("MDCCalls", ProductFamily.DMR)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_Calls(IRecord blRec, ICPDocument cpDoc)
        {
            string ParentName = blRec.Parent.Name;
            // The parent set's position in PolySetArray's BL names selects the CP block name at
            // the same position.
            string CpSetName = PolySetArray.GetUCLInCP(PolySetArray.GetIndexOfUCLInBL(ParentName));
            List<CPRecordDescriptor> cpRecDescriptorList = new List<CPRecordDescriptor>();
            // A null block type means this CP document has no such block, and the resolver returns
            // an empty list.
            var blockType = cpDoc[CpSetName];
            if (blockType != null)
            {
                // The index counts nested records of this set across every PCRContacts record in
                // iteration order. For example, if the first contact holds 3 calls and the target
                // is the 2nd call of the second contact, the count runs 0,1,2,3,4 and returns 4.
                // If the UUID is never found, the last counted index is returned, or -1 when
                // nothing was counted.
                int index = BlRecordResolverUtility.CalculateIndexByMultipleInstanceParent(blRec.Document.Root.GetRecSetOfTopLevel("PCRContacts"), ParentName, blRec.UUID);
                // All calls are entries of a single list record, so RecIndex stays 0 and only
                // EntryIndex varies.
                CPRecordDescriptor cpRecordDescriptor = new CPRecordDescriptor
                {
                    BlockType = blockType,
                    IsListEntry = true,
                    RecIndex = 0,
                    EntryIndex = index
                };
                cpRecDescriptorList.Add(cpRecordDescriptor);
            }
            return cpRecDescriptorList;
        }

        [CPStructureResolver("DMR3SiteSelectionSites", ProductFamily.DMR | ProductFamily.SAGLITE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3SiteSelectionSites(IRecord blRec, ICPDocument cpDoc)
        {
            // Finds the entry stored by the DMR3Sites resolver whose uuid equals the site this
            // record references, and returns its descriptors. The result is null, not empty, when
            // Tag holds no such list, when no entry matches, or when the stored object is not a
            // descriptor list.
            return
            (
                (cpDoc.Tag as List<Dmr3ChannelObject>)
                ?.FirstOrDefault(a => a.uuid == blRec.GetFieldNotNull<IRefField>("DSS_SITE").Value)?.obj
            ) as List<CPRecordDescriptor>;
        }

        [CPStructureResolver("DMR3Sites", ProductFamily.DMR | ProductFamily.SAGLITE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3Site(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            //Site List
            var siteListType = cpDoc["DMR3_SITE_LIST_TYPE"];
            // A null Tag on the site list block is treated as the system having no sites at all.
            if(siteListType.Tag == null)
            {
                throw new ArgumentNullException("cpDoc", "sites are empty at current system");
            }
            // A null result maps the site to nothing, and then nothing is stored in cpDoc.Tag
            // either.
            var infos = Dmr3Map.RetreiveDmr3Map<Dmr3GlobalSiteObject>(Dmr3Types.Dmr3Site, blRec);
            if (infos != null)
            {
                // RecIndex selects the owning system's list record and EntryIndex selects the
                // site's position within it.
                CPRecordDescriptor cpRecordDescriptor = new CPRecordDescriptor
                {
                    BlockType = siteListType,
                    IsListEntry = true,
                    RecIndex = infos.sysCPIndex,
                    EntryIndex = infos.CPIndex,
                };

                cpRecDescList.Add(cpRecordDescriptor);

                //Preferred Site
                if (infos.PreferEntryFlag)
                {
                    var preferredSiteType = cpDoc["DMR3_PERFERRED_SITE_LIST_TYPE"];
                    CPRecordDescriptor perferCpDesc = new CPRecordDescriptor
                    {
                        BlockType = preferredSiteType,
                        IsListEntry = true,
                        RecIndex = infos.preferRecCpIndex,
                        EntryIndex = infos.preferEntryCpIndex
                    };
                    cpRecDescList.Add(perferCpDesc);
                }
                
                // and add this uuid to tag of cpdoc
                List<Dmr3ChannelObject> channelInfo;
                // The first site creates the shared list, and later sites append to the same
                // instance.
                if (cpDoc.Tag != null)
                {
                    channelInfo = cpDoc.Tag as List<Dmr3ChannelObject>;
                }
                else
                {
                    channelInfo = new List<Dmr3ChannelObject>();
                    cpDoc.Tag = channelInfo;
                }

                // The stored list is the same instance that is returned, so site selection records
                // resolve to exactly these descriptors, including the preferred site entry.
                channelInfo.Add(new Dmr3ChannelObject(blRec.UUID, null, cpRecDescList));
            }
            return cpRecDescList;
        }

        [CPStructureResolver("DMR3Systems", ProductFamily.DMR | ProductFamily.SAGLITE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3Systems(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            var sysType = cpDoc["DMR3_SYS_CMP_TYPE"];

            //System channel
            if (sysType.Tag == null)
            {
                // Only the first system record seen while the Tag is still null triggers
                // initialization; later system records reuse the map.
                Dmr3Map.Initialize(blRec, cpDoc);
            }

            var infos = Dmr3Map.RetreiveDmr3Map<Dmr3GlobalSystemObject>(Dmr3Types.Dmr3System, blRec);
            if(infos != null)
            {
                // The system block is not a list, so EntryIndex -1 marks the entry index as
                // unused.
                CPRecordDescriptor rec = new CPRecordDescriptor
                {
                    BlockType = sysType,
                    IsListEntry = false,
                    RecIndex = infos.CPIndex,
                    EntryIndex = -1
                };
                cpRecDescList.Add(rec);
            }   

            return cpRecDescList;
        }

        [CPStructureResolver("DMR3Systems", ProductFamily.DCM)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3ControllerSite(IRecord blRec, ICPDocument cpDoc)
        {
            // Starts from the default descriptors for the record.
            List<CPRecordDescriptor> cpDescList = ResolverHelper.FindMappedCPBlockTypeForBLRecord_DefaultEx(blRec, cpDoc, -1, null);
            // When the parent holds no MNISSystem records, the LE_PARAMETERS_EMERALD descriptor is
            // dropped. If that descriptor is absent, Remove receives null and the list is left
            // unchanged.
            if (!blRec.Parent.GetRecSetFromSelf("MNISSystem").Any())
            {
                CPRecordDescriptor lePara = cpDescList
                            .FirstOrDefault(a => a.BlockType.Equals(cpDoc["LE_PARAMETERS_EMERALD"]));
                cpDescList.Remove(lePara);
            }
            return cpDescList;
        }

        [CPStructureResolver("DMR3ChannelPlanList", ProductFamily.DMR | ProductFamily.SAGLITE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3ChannelPlanList(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();
            // The system lookup uses the record two levels up, which is the system that owns this
            // plan list.
            var infos = Dmr3Map.RetreiveDmr3Map<Dmr3GlobalSystemObject>(Dmr3Types.Dmr3System, blRec.Parent.Parent.Cast<IRecord>());
            // Only the plan selected by the system (channelPlanUUID) maps; every other plan
            // returns an empty list.
            if (infos != null && infos.channelPlanUUID == blRec.UUID)
            {
                var sysType = cpDoc["DMR3_SYS_CMP_TYPE"];
                CPRecordDescriptor sysRec = new CPRecordDescriptor
                {
                    BlockType = sysType,
                    IsListEntry = false,
                    RecIndex = infos.CPIndex,
                    EntryIndex = -1
                };
                // The system block and the flexible channel list block are both addressed at the
                // system's CP index.
                cpRecDescList.Add(sysRec);

                var chantype = cpDoc["DMR3_FLEXIBLE_CHANNEL_LIST_TYPE"];
                CPRecordDescriptor fleRec = new CPRecordDescriptor
                {
                    BlockType = chantype,
                    IsListEntry = false,
                    RecIndex = infos.CPIndex, //Cp index
                    EntryIndex = -1
                };
                cpRecDescList.Add(fleRec);
            }
       
            return cpRecDescList;
        }

        [CPStructureResolver("DMR3FlexibleChannelPlanList", ProductFamily.DMR | ProductFamily.SAGLITE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3FlexibleChannelPlanList(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            //fle channel
            var infos = Dmr3Map.RetreiveDmr3Map<Dmr3GlobalFleObject>(Dmr3Types.FlexibleChannel, blRec);

            if(infos != null)
            {
                var chantype = cpDoc["DMR3_FLEXIBLE_CHANNEL_LIST_TYPE"];
                // EntryIndex is the record's own RecNum, so the BL record order becomes the entry
                // order in the list.
                CPRecordDescriptor rec = new CPRecordDescriptor
                {
                    BlockType = chantype,
                    IsListEntry = true,
                    RecIndex = infos.recIndex,
                    EntryIndex = blRec.RecNum
                };
                cpRecDescList.Add(rec);
            }
       
            return cpRecDescList;
        }

        [CPStructureResolver("DMR3Channels", ProductFamily.DMR | ProductFamily.SAGLITE)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3Channel(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            //Non-fleet channel
            var controlChanType = cpDoc["DMR3_CONTROL_CHANNEL_LIST_TYPE"];
            var revChanType = cpDoc["DMR3_REVERT_CHN_LIST_TYPE"];

            IListField dmr3ChanType = blRec.GetFieldNotNull<IListField>("DMR3CHAN_TYPE");
            // The two flags are read through a cast and not through GetFieldNotNull, so these
            // fields are expected on every channel record.
            IBoolField dmr3CCCapable = (IBoolField)blRec.GetField("DMR3CHAN_CCCAPABLE");
            IBoolField dmr3FixChan = (IBoolField)blRec.GetField("DMR3CHAN_FIXED");
            bool recNumFlag = false;
            Int32 sysIndex = -1;
            // Only channels capable of carrying a control channel are placed in the control
            // channel list.
            if(dmr3CCCapable.Value)
            {
                //Control channel
                var infos = Dmr3Map.RetreiveDmr3Map<Dmr3GlobalChannelObject>(Dmr3Types.ControlChannel, blRec);
                if (infos != null)
                {
                    // sysIndex is kept for the flexible channel lookup below, and recNumFlag
                    // records that the channel was placed in at least one list.
                    sysIndex = infos.sysCPIndex;
                    recNumFlag = true;
                    CPRecordDescriptor rec = new CPRecordDescriptor
                    {
                        BlockType = controlChanType,
                        IsListEntry = true,
                        RecIndex = infos.recIndex,
                        EntryIndex = infos.CPIndex,
                    };
                    cpRecDescList.Add(rec);
                }
            }

            //Revert channel
            if (dmr3ChanType.Value != DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
            {
                var infos = Dmr3Map.RetreiveDmr3Map<Dmr3GlobalChannelObject>(Dmr3Types.RevertChannel, blRec);
                if (infos != null)
                {
                    sysIndex = infos.sysCPIndex;
                    recNumFlag = true;
                    CPRecordDescriptor rec = new CPRecordDescriptor
                    {
                        BlockType = revChanType,
                        IsListEntry = true,
                        RecIndex = infos.recIndex,
                        EntryIndex = infos.CPIndex * 2,
                    };
                    cpRecDescList.Add(rec);

                    // A single-slot data revert channel takes only the first of its two entries.
                    if (dmr3ChanType.Value != DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Key)
                    {
                        CPRecordDescriptor rec2 = new CPRecordDescriptor
                        {
                            BlockType = revChanType,
                            IsListEntry = true,
                            RecIndex = infos.recIndex,
                            EntryIndex = infos.CPIndex * 2 + 1,
                        };
                        cpRecDescList.Add(rec2);
                    }
                }
            }

            // A channel that is not fixed and was placed in a control or revert list also needs
            // its flexible channel entry.
            if (!dmr3FixChan.Value && recNumFlag)
            {
                var fleChanType = cpDoc["DMR3_FLEXIBLE_CHANNEL_LIST_TYPE"];
                IIntegerField channelID = blRec.GetFieldNotNull<IIntegerField>("DMR3CHAN_CHANNELID");

                // The entry is found among the Dmr3GlobalFleObject items held in the flexible
                // block's Tag, matched by system index and channel ID.
                List<Dmr3GlobalFleObject> infoArr = fleChanType.Tag as List<Dmr3GlobalFleObject>;
                var infoList = infoArr.Where
                (
                    a => a.sysCPIndex == sysIndex && a.channelId == channelID.Value
                ).ToList();
                int cnt = infoList.Count;
                // Exactly one match is required; zero or several matches raise
                // DatabaseInconsistency with the count as the message.
                if(cnt == 0 || cnt > 1)
                {
                    throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.DatabaseInconsistency, cnt.ToString());
                }
                CPRecordDescriptor rec = new CPRecordDescriptor
                {
                    BlockType = fleChanType,
                    IsListEntry = true,
                    RecIndex = infoList[0].sysCPIndex,
                    EntryIndex = infoList[0].CPIndex
                };
                cpRecDescList.Add(rec);
            }
            return cpRecDescList;
        }

        [CPStructureResolver("ConventionalPersonality", ProductFamily.ASTRO25)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_Cnper(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            var perstype = (IListField)blRec.GetField("CP_PERSTYPE");
            var parent = blRec.Parent as IRecSet;

            //ers
            if (perstype.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var ersType = cpDoc["CP_ERS_CMP"];
                CPRecordDescriptor ersRec = new CPRecordDescriptor
                {
                    BlockType = ersType,
                    IsListEntry = false,
                    RecIndex = 0,
                    EntryIndex = -1
                };
                cpRecDescList.Add(ersRec);
            }

            //base repeater
            if (perstype.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key 
                || !parent.Any(a => a.GetFieldNotNull<IListField>("CP_PERSTYPE").Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            )
            {
                var basetype = cpDoc["BASE_REPEATER_CMP_TYPE"];
                CPRecordDescriptor baseRec = new CPRecordDescriptor
                {
                    BlockType = basetype,
                    IsListEntry = false,
                    RecIndex = 0,
                    EntryIndex = -1
                };
                cpRecDescList.Add(baseRec);
            }

            // common part
            var cnvType = cpDoc["CNV_PER_CMP_TYPE"];
            // Every personality maps to its own conventional personality record at its RecNum.
            var cpRec = new CPRecordDescriptor
            {
                BlockType = cnvType,
                IsListEntry = false,
                RecIndex = blRec.RecNum,
                EntryIndex = -1
            };
            cpRecDescList.Add(cpRec);

            return cpRecDescList;
        }

        /// <summary>
        /// Overwrites RecIndex on every descriptor in place. Only the conventional channel option
        /// list descriptor is also turned into list entry 0.
        /// </summary>
        internal static void CompleteChanOptBlockTypeDescriptor(List<CPRecordDescriptor> DescList, IRecord blRec, int recIndex)
        {
            foreach (var desc in DescList)
            {
                desc.RecIndex = recIndex;
                if (desc.BlockType.Name == "CNV_PER_CHAN_OPTN_LIST_TYPE")
                {
                    desc.IsListEntry = true;
                    desc.EntryIndex = 0;
                }
            }
        }

        /// <summary>
        /// a resolver for adjacent site 
        /// </summary>
        /// <param name="blRec"></param>
        /// <param name="cpDoc"></param>
        /// <returns></returns>
        [CPStructureResolver("AdjacentSites", ProductFamily.SUMO)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3ControllerAdjacentSites(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            //create record descriptor for Adj_Site_Data
            var adjSiteBlockType = cpDoc["Adj_Site_Data"];
            // Each adjacent site maps to its own Adj_Site_Data record, indexed by RecNum.
            CPRecordDescriptor adjSiteBlockDescriptor = new CPRecordDescriptor
            {
                BlockType = adjSiteBlockType,
                IsListEntry = false,
                RecIndex = blRec.RecNum,
                EntryIndex = -1
            };
            cpRecDescList.Add(adjSiteBlockDescriptor);

            //create record descriptor for Adj_Site_Data_Version
            var adjSiteVersionBlockType = cpDoc["Adj_Site_Data_Version"];
            // The version block has a single record, so every adjacent site also points at record
            // 0.
            CPRecordDescriptor adjSiteVersionBlockDescriptor = new CPRecordDescriptor
            {
                BlockType = adjSiteVersionBlockType,
                IsListEntry = false,
                RecIndex = 0,
                EntryIndex = -1
            };
            cpRecDescList.Add(adjSiteVersionBlockDescriptor);

            return cpRecDescList;
        }


        /// <summary>
        /// TOPJ12-400
        /// </summary>
        /// <param name="blRec"></param>
        /// <param name="cpDoc"></param>
        /// <returns></returns>
        [CPStructureResolver("DMR3StatusMessageList", ProductFamily.SAGLITE,"11.00.00")]
        [CPStructureResolver("DMR3StatusMessageList", ProductFamily.DMR)]
        public static List<CPRecordDescriptor> FindMappedCPStructureForBLRecord_DMR3StatusMessageList(IRecord blRec, ICPDocument cpDoc)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            //create record descriptor for DMR3_STATUS_MESSAGE_LIST_TYPE
            var DMR3StatusMessageManagerBlockType = cpDoc["DMR3_STATUS_MESSAGE_LIST_TYPE"];
            // Each status message list record maps to one non-list record of the block at its
            // RecNum.
            CPRecordDescriptor DMR3StatusMessageManagerBlockDescriptor = new CPRecordDescriptor
            {
                BlockType = DMR3StatusMessageManagerBlockType,
                IsListEntry = false,
                RecIndex = blRec.RecNum,
                EntryIndex = -1
            };
            cpRecDescList.Add(DMR3StatusMessageManagerBlockDescriptor);

            return cpRecDescList;
        }

    }
}
