using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Requests
{
    /// <summary>
    /// Sends a payload to a radio: flags, the radio's IPv4 address and port, the payload length
    /// and the payload.
    /// </summary>
    internal class DataTXRequest : RequestBase
    {
        public DataTXRequest() : base(OpCodeEnum.DataTXRequest)
        {
        }

        [SerializeOrder(3)]
        public DataTXRequestFlags Flags { get; set; } = new DataTXRequestFlags();

        [SerializeOrder(4)]
        public uint DestinationAddress { get; set; }

        [SerializeOrder(5)]
        public ushort DestinationPort { get; set; }

        [SerializeOrder(6)]
        public ushort PayloadLength { get; set; }

        [SerializeOrder(7)]
        public byte[] Payload { get; set; }
    }
}
