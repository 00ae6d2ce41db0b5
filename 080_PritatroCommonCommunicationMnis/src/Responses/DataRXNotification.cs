using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Responses
{
    /// <summary>
    /// Data a radio sent: attributes, the radio's IPv4 address (big-endian) and port, and the
    /// payload with its two-byte length.
    /// </summary>
    public class DataRXNotification : ResponseBase
    {
        [SerializeOrder(3)]
        public DataRXNotificationAttributes Attributes { get; set; }

        [SerializeOrder(4)]
        public uint SourceAddress { get; set; }

        [SerializeOrder(5)]
        public ushort SourcePort { get; set; }

        [SerializeOrder(6)]
        public Payload Payload { get; set; }
    }
}
