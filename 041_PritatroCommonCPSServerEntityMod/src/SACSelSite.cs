/*
 * Join record tying a site (SiteUuid) to a SAC site selection within a system. Its ids are
 * nullable, and it has a virtual navigation back to the SACSiteSelection that can list it in
 * SACSelSites.
 */
using System;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SACSelSite : IEntity
    {
        [DataMember]
        public System.Nullable<Guid> SystemUuid { get; set; }
        
        [DataMember]
        public System.Nullable<Guid> SACSiteSelUuid { get; set; }
        
        [DataMember]
        public System.Nullable<Guid> SiteUuid { get; set; }

        [DataMember]
        public virtual SACSiteSelection SACSiteSelection { get; set; }
    }
}
