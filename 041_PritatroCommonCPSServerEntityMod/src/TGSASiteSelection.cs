/*
 * A named TGSA site selection for a system, with a change type, the TGSARecord entries linked to
 * it, and two TGSASelSite lists, AvailableSites and TGSASelSites. Unlike SACSiteSelection, it has
 * no SelectionType and no DMR3Site lists. No list is initialised here, so each is null until set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

using Newtonsoft.Json;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class TGSASiteSelection : IEntity
    {
        [DataMember]
        public Guid SystemUuid { get; set; }
        
        [DataMember]
        public string TGSASiteSelName { get; set; }
        
        [DataMember]
        public SiteSelectionChangeType ChangeType { get; set; }

        [DataMember]
        public List<TGSASelSite> AvailableSites { get; set; }

        [DataMember]
        public virtual List<TGSARecord> TGSARecords { get; set; }

        [DataMember]
        public virtual List<TGSASelSite> TGSASelSites { get; set; }
    }
}
