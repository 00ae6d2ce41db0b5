using BL.Compile.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    /// <summary>
    /// Temp class to store information of BL Channel object. 
    /// Only stores DMR3 related fields on a Channel object.
    /// Only stores Head block(without instance) and first instance data.
    /// </summary>
    internal class DMR3ChannelObject
    {
        /// <summary>
        /// Identifies the channel this record was built from.
        /// </summary>
        public string uuid;
        /// <summary>
        /// Holds only the head block (without instance) and the first instance, as the class
        /// summary states.
        /// </summary>
        public List<BLRecordDescriptor> record;
        public object obj;

        public DMR3ChannelObject(string uuid, List<BLRecordDescriptor>record,object obj)
        {
            this.uuid=uuid;
            this.record = record;
            this.obj = obj;
        }
    }

    /// <summary>
    /// Carries the DMR3 fields kept per System while compiling.
    /// </summary>
    internal class DMR3GlobalSystemObject:Dmr3Object
    {
        public bool flexibleRecFlag;
        /// <summary>
        /// -1 means no preferred Rec entry has been chosen yet.
        /// </summary>
        public int preferRecCpIndex = -1;
        public string channelPlanUUID = string.Empty;
        /// <summary>
        /// -1 means no flexible channel plan index has been assigned.
        /// </summary>
        public int flexibleCpIndx = -1;

        public DMR3GlobalSystemObject(string sysUuid, int sysBllIndex, int sysCpIndex) : base(sysUuid, sysBllIndex, sysCpIndex)
        {
        }
    }

    /// <summary>
    /// Manages DMR3 related fields on a Site BLL object.
    /// Sets the Preferred Entry to -1 
    /// It also manages the Rec Ref Indexes.
    /// </summary>
    internal class DMR3GlobalSiteObject : Dmr3Object
    {
        /// <summary>
        /// Keeps track of PreferredEntry Object status
        /// If this is flagged as true, the system won't re-initialize the DMR3PreferredEntry value.
        /// </summary>
        public bool PreferEntryFlag;

        /// <summary>
        /// Index of the System to which this Site belongs.
        /// </summary>
        public readonly int sysCPIndex;

        //DMR3RecRefIndexChannel: Indicates the index of the System Rec Ref for which this Site is a part of.
        public int recCCIndex = -1;
        /// <summary>
        /// -1 means this Site is not yet part of any Rec Ref entry.
        /// </summary>
        public int recREIndex = -1;
        public int preferRecCpIndex;
        /// <summary>
        /// Used to validate PreferredEntry selection(conventional system). 
        /// It needs to be validated once the system compilation is complete.
        /// It has to exist with in range of entry count.
        /// </summary>
        public int preferEntryCpIndex = -1;

        /// <summary>
        /// sysIndx is the index of the owning System and is fixed once the Site is built.
        /// </summary>
        public DMR3GlobalSiteObject(string siteUuid, int siteBllIndex, int siteCpIndex,int sysIndx) : base(siteUuid, siteBllIndex, siteCpIndex)
        {
            sysCPIndex = sysIndx;
        }
    }

    /// <summary>
    /// This object stores all the DMR3 related fields for a Channel.
    /// </summary>
    internal class DMR3GlobalChannelObject:Dmr3Object
    {
        /// <summary>
        /// Index at which this objected needs to be stored under a System.
        /// </summary>
        public readonly int sysCPIndex;

        /// <summary>
        /// Index at which this objected needs to be stored under a Site.
        /// </summary>
        public readonly int siteCPIndex;

        /// <summary>
        /// Stores the UUID of the Site to which this object belongs to
        /// </summary>
        public readonly string siteUuid;

        /// <summary>
        /// Index Value of the record where this item is stored under the System.
        /// </summary>
        public int recIndex;

        /// <summary>
        /// recIndex stays writable so it can be reassigned after construction, unlike the System
        /// and Site indexes.
        /// </summary>
        public DMR3GlobalChannelObject(string chUuid, int chBllIndex,int recIndex, int chCpIndex,int sysIndex,int siteIndx,string siteUuid) : base(chUuid, chBllIndex, chCpIndex)
        {
            sysCPIndex = sysIndex;
            this.recIndex = recIndex;
            siteCPIndex = siteIndx;
            this.siteUuid = siteUuid;
        }
    }


    /// <summary>
    /// Carries the fields for a channel inside a flexible system, tied to its channel plan and
    /// owning System.
    /// </summary>
    internal class DMR3GlobalFLEObject : Dmr3Object
    {
        /// <summary>
        /// Index at which this objected needs to be stored under a System.
        ///</summary>
        public readonly int sysCPIndex;

        /// <summary>
        /// Used for Flexible system logic
        /// Set to channelIndex in the system record
        /// </summary>
        public readonly int recIndex;

        /// <summary>
        /// UUID of the System that owns this flexible channel.
        /// </summary>
        public readonly string systemUUID;

        public readonly string channelPlanUUID;
        public readonly int channelId;//Internal ID of the channel used in FLICO
        public DMR3GlobalFLEObject(string chUuid, int chBllIndex,int recIndex, int chCpIndex, string cplanUuid, int syscIndx,int channelId,string sysuuid) :base(chUuid, chBllIndex, chCpIndex)
        {
            this.systemUUID = sysuuid;
            this.channelPlanUUID = cplanUuid;
            this.recIndex = recIndex;
            this.sysCPIndex = syscIndx;
            this.channelId = channelId;
        }
    }
}
