using System;
using System.Runtime.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// Radio image of a repeater update; RemoteImage marks the image of the remote (receive) side,
    /// which carries no local file data to write.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PcrMemoryImage : RadioImage
    {
        [DataMember]
        public bool RemoteImage { get; set; }
    }
}
