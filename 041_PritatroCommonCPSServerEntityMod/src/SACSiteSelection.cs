/*
 * A named SAC site selection within one system, with a change type, a selection type and four
 * lists: selected and available DMR3Site sites, plus the SACRecord and SACSelSite rows linked to
 * it. SACRecords and SACSelSites are the reverse sides of those classes' SACSiteSelection
 * properties. No list is created here, so each one is null until assigned.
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
    public class SACSiteSelection : IEntity
    {
        [DataMember]
        public Guid SystemUuid { get; set; }
        
        [DataMember]
        public string SACSiteSelName { get; set; }
        
        [DataMember]
        public Pritatro.CommonCPS.Server.CommonDBConstants.SiteSelectionChangeType ChangeType { get; set; }
        
        [DataMember]
        public Pritatro.CommonCPS.Server.CommonDBConstants.SACSiteSelectionType SelectionType { get; set; }

        [DataMember]
        public List<DMR3Site> SelectedSites { get; set; }

        [DataMember]
        public List<DMR3Site> AvailableSites { get; set; }

        [DataMember]
        public virtual List<SACRecord> SACRecords { get; set; }

        [DataMember]
        public virtual List<SACSelSite> SACSelSites { get; set; }
    }
}
