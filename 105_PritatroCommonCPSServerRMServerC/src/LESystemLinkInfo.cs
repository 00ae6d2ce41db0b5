using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.RMServerContract
{
    /// <summary>
    /// How a PCR radio is linked in its system, as the server keeps it by serial number.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LESystemLinkInfo
    {
        [DataMember]
        public LinkType? linkType { get; set; }
    }
}
