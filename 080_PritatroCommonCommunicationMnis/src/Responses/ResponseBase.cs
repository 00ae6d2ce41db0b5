using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Responses
{
    /// <summary>
    /// Header of every message from the server: opcode, three reserved bytes and the sequence
    /// number of the request it answers. Derived responses order their own fields from 3 on.
    /// </summary>
    public abstract class ResponseBase
    {
        [SerializeOrder(0)]
        public OpCodeEnum OpCode { get; set; }

        [SerializeOrder(1)]
        public ThreeReservedBytes Reserved { get; set; }

        [SerializeOrder(2)]
        public uint SequenceNumber { get; set; }
    }
}
