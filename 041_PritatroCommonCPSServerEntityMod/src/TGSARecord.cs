/*
 * Data contract for a talkgroup entry in a system. It holds a talkgroup id, a queue priority,
 * priority-monitor and preempt flags, and a link to a TGSASiteSelection by nullable id and by
 * virtual navigation. QueuePriority is a non-nullable int, so an unset value reads as 0.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

using Newtonsoft.Json;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class TGSARecord : IEntity
    {
        [DataMember]
        public Guid SystemUuid { get; set; }
        
        [DataMember]
        public int TalkGroupID { get; set; }
        
        [DataMember]
        public int QueuePriority { get; set; }
        
        [DataMember]
        public System.Nullable<Guid> TGSASiteSelUuid { get; set; }
        
        [DataMember]
        public bool PriorityMonitor { get; set; }
        
        [DataMember]
        public bool TG_Preempt { get; set; }

        [DataMember]
        public virtual TGSASiteSelection TGSASiteSelection { get; set; }
    }
}
