/*
 * Per-site entry of a TGSA site selection. It holds nullable system, selection and site ids,
 * allowed and always-stream flags, a numeric site id, an alias, and a navigation to a
 * TGSASiteSelection. The same type appears both in the selection's TGSASelSites list and in its
 * AvailableSites list.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class TGSASelSite : IEntity
    {
        [DataMember]
        public System.Nullable<Guid> SystemUuid { get; set; }
        
        [DataMember]
        public System.Nullable<Guid> TGSASiteSelUuid { get; set; }
        
        [DataMember]
        public System.Nullable<Guid> SiteUuid { get; set; }
        
        [DataMember]
        public bool Allowed { get; set; }
        
        [DataMember]
        public bool AlwaysStream { get; set; }
        
        [DataMember]
        public int SiteID { get; set; }
        
        [DataMember]
        public string SiteAlias { get; set; }

        [DataMember]
        public virtual TGSASiteSelection TGSASiteSelection { get; set; }
    }
}
