/*
 * Plain data holders that carry uuids, index values and a record list between compile steps. The
 * four index-bearing classes pass a uuid and two indices to Dmr3Object and add their own values on
 * top. Dmr3GlobalFleObject takes its values from a Dmr3GlobalFleObjectArguments instance instead
 * of a long list of parameters. Some site and system fields start at -1 or false and are set by
 * other code after construction.
 */
using BL.Compile.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    /// <summary>
    /// Groups a uuid with its list of record descriptors and an untyped object, kept exactly as
    /// they were passed in.
    /// </summary>
    internal class Dmr3ChannelObject
    {
        public string uuid;
        public List<BLRecordDescriptor> record;
        public object obj;
        public Dmr3ChannelObject(string uuid, List<BLRecordDescriptor> record, object obj)
        {
            this.uuid = uuid;
            this.record = record;
            this.obj = obj;
        }
    }

    internal class Dmr3GlobalChannelObject : Dmr3Object
    {
        public readonly int sysCPIndex;
        public readonly int siteCPIndex;
        public readonly String siteUuid;
        public int recIndex;

        /// <summary>
        /// The three ints after chUuid come in the order chBllIndex, recIndex, chCpIndex, and the
        /// base class gets only chBllIndex and chCpIndex; swapping two int arguments still
        /// compiles, so callers must keep this order.
        /// </summary>
        public Dmr3GlobalChannelObject(string chUuid, int chBllIndex,int recIndex, int chCpIndex, int sysIndex,int siteIndx, string siteUuid)
            : base(chUuid, chBllIndex, chCpIndex)
        {
            this.sysCPIndex = sysIndex;
            this.recIndex = recIndex;
            this.siteCPIndex = siteIndx;
            this.siteUuid = siteUuid;
        }
    }

    internal class Dmr3GlobalFleObject : Dmr3Object
    {
        public readonly string channelPlanUUID;
        public readonly int channelId;
        public readonly int sysCPIndex;
        public readonly int recIndex;
        public readonly string systemUUID;

        /// <summary>
        /// All seven values come from the arguments object; the base gets ChUuid, ChBllIndex and
        /// ChCpIndex, and the rest are stored here as read-only fields.
        /// </summary>
        public Dmr3GlobalFleObject(Dmr3GlobalFleObjectArguments arguments)
            : base(arguments.ChUuid, arguments.ChBllIndex, arguments.ChCpIndex)
        {
            this.systemUUID = arguments.SysUuid;
            this.channelPlanUUID = arguments.CplanUuid;
            this.recIndex = arguments.RecIndex;
            this.sysCPIndex = arguments.SyscIndx;
            this.channelId = arguments.ChannelId;
        }
    }

    /// <summary>
    /// Mutable property bag whose values are read once by the Dmr3GlobalFleObject constructor; any
    /// property left unset arrives as null or 0.
    /// </summary>
    internal class Dmr3GlobalFleObjectArguments
    {
        public string ChUuid { get; set; }
        public int ChBllIndex { get; set; }
        public int RecIndex { get; set; }
        public int ChCpIndex { get; set; }
        public string CplanUuid { get; set; }
        public int SyscIndx { get; set; }
        public int ChannelId { get; set; }
        public string SysUuid { get; set; }
    }

    internal class Dmr3GlobalSiteObject : Dmr3Object
    {
        public bool PreferEntryFlag = false;
        public readonly int sysCPIndex;
        public int preferRecCpIndex;
        /// <summary>
        /// These three indices start at -1 and the flag at false; only sysCPIndex is fixed by the
        /// constructor.
        /// </summary>
        public int preferEntryCpIndex = -1;
        public int recCCIndex = -1;
        public int recREIndex = -1;
        public Dmr3GlobalSiteObject(string siteUuid, int siteBllIndex, int siteCpIndex, int sysIndx)
            : base(siteUuid, siteBllIndex, siteCpIndex)
        {
            this.sysCPIndex = sysIndx;
        }
    }

    internal class Dmr3GlobalSystemObject : Dmr3Object
    {
        /// <summary>
        /// The object starts with the flag false, both indices at -1 and an empty channel-plan
        /// uuid; the constructor sets only the base values.
        /// </summary>
        public bool flexibleRecFlag = false;
        public int preferRecCpIndex = -1;
        public string channelPlanUUID = String.Empty;
        public int flexibleCpIndx = -1;
        public Dmr3GlobalSystemObject(string sysUuid, int sysBllIndex, int sysCpIndex)
            : base(sysUuid, sysBllIndex, sysCpIndex)
        {
        }
    }
}
