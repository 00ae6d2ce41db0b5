/*
 * Builds lookup lists that tie business-layer DMR3 records (systems, sites, flexible, control and
 * revert channels) to their block indexes in a compile document, then answers lookups by record
 * UUID. Initialize walks every system in the given record's parent set. Only systems referred to
 * from the site selection set are packed, and within them only selected RF sites. Counters kept in
 * Dmr3MapArguments run across all systems, while site and channel sequences restart for each
 * system or each site. The document is held in a static field, so Initialize must run before
 * RetreiveDmr3Map, and the latest call serves every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVINOR.RadioFeatures.Consts;
using BLL = BL.Core.Interface;
using CP = BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    internal sealed class Dmr3Map : IDmr3Map
    {
        private static CP.ICPDocument cpDoc;

        
        void IDmr3Map.Initialize(BLL.IRecord blRec, CP.ICPDocument cpDoc)
        {
            Dmr3Map.cpDoc = cpDoc;

            var sys = blRec.Parent as BLL.IRecSet; // set of SystemTypes

            var arguments = new Dmr3MapArguments(cpDoc);

            foreach (var system in sys)
            {
                EnumerateSystem(arguments, system);
            }
        }

        
        // Stick to convention -- Enumerate(objects private fields, subobject captions)
        private void EnumerateSystem(Dmr3MapArguments arguments, BLL.IRecord sys)
        {
            if (IsSystemPack(sys))
            {
                // SysCPIndex starts at -1, so the first packed system gets 0; unpacked systems
                // consume no index.
                arguments.SysCPIndex++;

                var dmr3Sys = new Dmr3GlobalSystemObject(sys.UUID, sys.RecNum, arguments.SysCPIndex);

                BLL.IRecSet sites = sys.GetRecSetFromSelf("DMR3Sites");

                // The channel plan is taken from the first packed site only; if no site needs
                // packing, the system gets no channel plan and no flexible channels.
                var chPlanRec = sites.FirstOrDefault(a => NeedPacking(a))?.GetFieldNotNull<BLL.IRefField>("DMR3_CHAN_PLAN_LIST").SelRecord;

                BLL.IRecSet recFlexiList = chPlanRec?.GetRecSetFromSelf("DMR3FlexibleChannelPlanList");

                dmr3Sys.flexibleRecFlag = recFlexiList != null && recFlexiList.Any();
                if (chPlanRec != null)
                    dmr3Sys.channelPlanUUID = chPlanRec.UUID;

                // RecFlexIndx advances only for a system with a non-empty flexible list, so a
                // system without one keeps the previous value (systems with, without, with a list
                // get 0, 0, 1); flexibleRecFlag tells such systems apart.
                if (recFlexiList != null && recFlexiList.Any())
                {
                    // System block may have zero or more recFlexiList blocks
                    arguments.RecFlexIndx++;
                }

                if (recFlexiList != null)
                foreach (var chan in recFlexiList) 
                {
                    // chPlanRec is non-null here because recFlexiList was read from it; both
                    // indexes of a flexible channel are its RecNum, and every channel of one
                    // system shares that system's RecFlexIndx.
                    arguments.AddGlobalFLMap(
                        new Dmr3GlobalFleObject(new Dmr3GlobalFleObjectArguments
                        {
                            ChUuid = chan.UUID, //Fleobject properties 
                            ChBllIndex = chan.RecNum,
                            RecIndex = arguments.RecFlexIndx,
                            ChCpIndex = chan.RecNum,
                            CplanUuid = chPlanRec.UUID,
                            SyscIndx = arguments.SysCPIndex,
                            ChannelId = chan.GetFieldNotNull<BLL.IIntegerField>("FLXCHANPLANLISTDLL_CHANNEL_ID").Value,
                            SysUuid = sys.UUID
                        }));
                }

                // System block may have zero or more recSiteAbstractList blocks
                if (sites.Any(a => IsPerferSite(a)))
                {
                    // Counts the systems that have any preferred site; the current value goes to
                    // dmr3Sys and to each preferred packed site of this system.
                    arguments.PreferSiteRecIndx++;
                }

                dmr3Sys.preferRecCpIndex = arguments.PreferSiteRecIndx;
                dmr3Sys.flexibleCpIndx = arguments.RecFlexIndx;

                arguments.AddGlobalSysMap(dmr3Sys);

                // Site and prefer-entry sequences restart at -1 for each system, so the first
                // packed site of every system gets 0.
                int siteIndex = -1;
                int perferSiteIndex = -1;

                EnumerateSites(arguments, sites, ref siteIndex, ref perferSiteIndex);
            }
        }

        
        private void EnumerateSites(Dmr3MapArguments arguments, BLL.IRecSet sites, ref int siteCPIndex, ref int preferCPIndex)
        {
            foreach (var site in sites)
            {
                // Sites failing NeedPacking get no entry and consume no index.
                if (!NeedPacking(site))
                {
                    continue;
                }

                // increase the cp index for each site
                siteCPIndex++;
                var siteObject = new Dmr3GlobalSiteObject(site.UUID, site.RecNum, siteCPIndex, arguments.SysCPIndex);

                if (IsPerferSite(site))
                {
                    // Only preferred packed sites are numbered here, e.g. packed sites preferred,
                    // not preferred, preferred get site indexes 0, 1, 2 and prefer entries 0 and
                    // 1.
                    preferCPIndex++;

                    siteObject.preferRecCpIndex = arguments.PreferSiteRecIndx;
                    siteObject.PreferEntryFlag = true;
                    siteObject.preferEntryCpIndex = preferCPIndex;
                }

                arguments.AddGlobalSiteMap(siteObject);

                BLL.IRecSet channels = site.GetRecSetFromSelf("DMR3Channels");

                // Control and revert sequences restart at -1 for each site.
                var ccIndex = -1;
                var reIndex = -1;

                // Channels do not have a prefer list, so consider increment the 'recCCIndex' of Site as needed.
                arguments.RecCCIndx++;
                // RecCCIndx advances for every packed site, even one with no control-capable
                // channel, whereas RecREIndx below advances only when the site has a revert
                // channel.
                siteObject.recCCIndex = arguments.RecCCIndx;

                if (channels.Any(a => IsRevert(a.GetFieldNotNull<BLL.IListField>("DMR3CHAN_TYPE").Value)))
                {
                    // Site block may have zero or more recRevert blocks
                    arguments.RecREIndx++;
                    siteObject.recREIndex = arguments.RecREIndx;
                }

                EnumerateChannels(arguments, siteCPIndex, site, channels, ref ccIndex, ref reIndex);
            }
        }

        private static void EnumerateChannels(
              Dmr3MapArguments arguments, int siteCPIndex, BLL.IRecord site, BLL.IRecSet channels,
                                      // IMPORTANT - these 2 are INOUT parameters
              ref int ccIndex,    // a child sequence
              ref int reIndex)    // a child sequence
        {
            foreach (var channel in channels)
            {
                var ccCapable = channel.GetFieldNotNull<BLL.IBoolField>("DMR3CHAN_CCCAPABLE").Value;
                var isRevert = IsRevert(channel.GetFieldNotNull<BLL.IListField>("DMR3CHAN_TYPE").Value);

                // Channels that are neither control-capable nor revert go into neither list.
                if (!ccCapable && !isRevert)
                    continue;

                // A channel that is both control-capable and revert goes only to the control list,
                // e.g. channels control, plain, revert, control get control sequences 0 and 1 and
                // revert sequence 0.
                if (ccCapable)
                {
                    ccIndex++;
                    arguments.AddGlobalCCMap(new Dmr3GlobalChannelObject(channel.UUID, channel.RecNum, arguments.RecCCIndx, 
                                                                            ccIndex,                            // child sequence
                                                                            arguments.SysCPIndex, siteCPIndex, site.UUID));
                }
                else   // must be a revert
                {
                    reIndex++;
                    arguments.AddGlobalREMap(new Dmr3GlobalChannelObject(channel.UUID, channel.RecNum, arguments.RecREIndx,
                                                                            reIndex,                            // child sequence
                                                                            arguments.SysCPIndex, siteCPIndex, site.UUID));
                }
            }
        }

        /// <summary>
        /// Both the revert and the single-slot data revert channel types count as revert.
        /// </summary>
        private static bool IsRevert(string type)
        {
            return type == DMR3CHANTYPE_Lov.REVERT_CHAN.Key || type == DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Key;
        }

        
        /// <summary>
        /// A site is packed when the record two parents up (its system) is packed, a DSS_SITE field
        /// in the site selection set refers to it, and its SLIST_TYPE is the RF site value; a null
        /// site throws.
        /// </summary>
        private bool NeedPacking(BLL.IRecord site)
        {
            if (site == null)
                throw new ArgumentNullException("site");

            return IsSystemPack(site.Parent.Parent.Cast<BLL.IRecord>()) && 
                    GetSSSite(site) != null && 
                    (site.GetChildNotNull<BLL.IListField>("SLIST_TYPE").Value
                            == SLIST_TYPE_Lov.RFSITE.Key);
        }


        
        private BLL.IRefField GetSSSite(BLL.IRecord dmr3site)
        {
            // Returns the first DSS_SITE reference field in the top-level DMR3SiteSelection set
            // that refers to this site, or null when none does.
            var rec = dmr3site.GetRecSetOfTopLevel("DMR3SiteSelection");

            var refField = dmr3site.ListAllReferFieldsFromNode(rec).FirstOrDefault(a => a.Name == "DSS_SITE");

            return refField;
        }

        
        private bool IsPerferSite(BLL.IRecord dmr3site)
        {
            var siteReference = GetSSSite(dmr3site);
            if (siteReference != null)
            {
                // The preference level is read from a sibling of the reference field; any level
                // other than NONE marks the site preferred.
                var level = siteReference.GetSiblingNotNull<BLL.IListField>("DSS_PREFEREDLEVEL").Value;

                return level != PREFERSITELISTDLL_PREFERENCELEVEL_Lov.NONE.Key;
            }
            return false;
        }

        
        /// <summary>
        /// A system is packed when any SS_SYSTEM field in the site selection set refers to it.
        /// </summary>
        private bool IsSystemPack(BLL.IRecord dmr3System)
        {
            var rec = dmr3System.GetRecSetOfTopLevel("DMR3SiteSelection");

            var pack = dmr3System.ListAllReferFieldsFromNode(rec).Any(a => a.Name == "SS_SYSTEM");

            return pack;
        }

        

        T IDmr3Map.RetreiveDmr3Map<T>(Dmr3Types type, BLL.IRecord record) 
        {
            // Throws until Initialize has stored a document.
            if (cpDoc == null)
                throw new ArgumentException("CpDoc is not ready");

            var blockName = string.Empty;

            // multiple blocks have the same cp block. Can't be sure which one correspond to blRec.
            switch (type)
            {
                case Dmr3Types.Dmr3System:
                    blockName = "DMR3_SYS_CMP_TYPE";
                    break;
                case Dmr3Types.Dmr3Site:
                    blockName = "DMR3_SITE_LIST_TYPE";
                    break;
                case Dmr3Types.FlexibleChannel:
                    blockName = "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE";
                    break;
                case Dmr3Types.ControlChannel:
                    blockName = "DMR3_CONTROL_CHANNEL_LIST_TYPE";
                    break;
                case Dmr3Types.RevertChannel:
                    blockName = "DMR3_REVERT_CHN_LIST_TYPE";
                    break;
            }

            // Types not listed above yield default(T) without a lookup.
            if (string.IsNullOrWhiteSpace(blockName))
                return default(T);

            // T must be the element type Dmr3MapArguments put on that block, such as
            // Dmr3GlobalSiteObject for Dmr3Site; the first entry whose Uuid equals the record's
            // UUID is returned, or default when none does.
            var globalMap = (cpDoc[blockName].Tag as List<T>);
            return globalMap.FirstOrDefault(a => a.Uuid == record.UUID);
        }
    }
}
