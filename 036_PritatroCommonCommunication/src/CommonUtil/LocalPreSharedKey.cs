using System.Runtime.Serialization;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// One pre-shared key held in the local key store: its alias (Id), its value (Key) and the
    /// Uuid the configuration knows it by, as a string (Guid).
    /// </summary>
    [DataContract]
    public class LocalPreSharedKey
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Guid { get; set; }
    }
}
