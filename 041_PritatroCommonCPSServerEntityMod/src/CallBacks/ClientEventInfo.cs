using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel.CallBacks
{
    /// <summary>
    /// The server events of one notification as the client handles them, in arrival order.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ClientEventInfo
    {
        public ClientEventInfo()
        {
            EventEntries = new List<ClientEventEntry>();
        }

        [DataMember]
        public List<ClientEventEntry> EventEntries { get; set; }
    }
}
