/*
 * Carries the shared state of one Dmr3Map.Initialize run: five result lists, one per DMR3 block,
 * and the running block counters. The constructor attaches each list to its block's Tag in the
 * compile document, where RetreiveDmr3Map later reads it back, and the Add methods append entries
 * in enumeration order.
 */
using BL.Compile.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    internal class Dmr3MapArguments
    {
        readonly List<Dmr3GlobalSystemObject> _globalSysMap = new List<Dmr3GlobalSystemObject>();
        readonly List<Dmr3GlobalSiteObject> _globalSiteMap = new List<Dmr3GlobalSiteObject>();
        readonly List<Dmr3GlobalChannelObject> _globalCCMap = new List<Dmr3GlobalChannelObject>();
        readonly List<Dmr3GlobalChannelObject> _globalREMap = new List<Dmr3GlobalChannelObject>();
        readonly List<Dmr3GlobalFleObject> _globalFLMap = new List<Dmr3GlobalFleObject>();

        
        /// <summary>
        /// Counters start at -1 so the first increment yields 0; they keep counting across all
        /// systems of one run, unlike the per-system and per-site sequences kept in Dmr3Map.
        /// </summary>
        public int SysCPIndex { get; set; } = -1;
        public int PreferSiteRecIndx { get; set; } = -1;
        public int RecFlexIndx { get; set; } = -1;
        public int RecCCIndx { get; set; } = -1;
        public int RecREIndx { get; set; } = -1;

        /// <summary>
        /// Each new instance assigns fresh empty lists to the five blocks' Tag, replacing what an
        /// earlier run left there.
        /// </summary>
        public Dmr3MapArguments(ICPDocument cpDoc)
        {
            cpDoc["DMR3_SYS_CMP_TYPE"].Tag = _globalSysMap;
            cpDoc["DMR3_SITE_LIST_TYPE"].Tag = _globalSiteMap;
            cpDoc["DMR3_CONTROL_CHANNEL_LIST_TYPE"].Tag = _globalCCMap;
            cpDoc["DMR3_REVERT_CHN_LIST_TYPE"].Tag = _globalREMap;
            cpDoc["DMR3_FLEXIBLE_CHANNEL_LIST_TYPE"].Tag = _globalFLMap;
        }

        public void AddGlobalSysMap(Dmr3GlobalSystemObject item)
        { _globalSysMap.Add(item); }

        public void AddGlobalSiteMap(Dmr3GlobalSiteObject item)
        { _globalSiteMap.Add(item); }

        public void AddGlobalCCMap(Dmr3GlobalChannelObject item)
        { _globalCCMap.Add(item); }

        public void AddGlobalREMap(Dmr3GlobalChannelObject item)
        { _globalREMap.Add(item); }

        public void AddGlobalFLMap(Dmr3GlobalFleObject item)
        { _globalFLMap.Add(item); }

    }
}
