using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Requests
{
    /// <summary>
    /// Header of every request: opcode, three reserved bytes and the sequence number the reply
    /// carries back. Derived requests order their own fields from 3 on.
    /// </summary>
    public abstract class RequestBase
    {
        protected RequestBase(OpCodeEnum opCode)
        {
            OpCode = opCode;
        }

        [SerializeOrder(0)]
        public OpCodeEnum OpCode { get; }

        [SerializeOrder(1)]
        public ThreeReservedBytes Reserved { get; } = new ThreeReservedBytes();

        [SerializeOrder(2)]
        public uint SequenceNumber { get; set; }

        /// <summary>
        /// The message as sent: a big-endian two-byte length, then the fields.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] body = MnisCISerializer.Serialize(this);
            byte[] message = new byte[body.Length + 2];
            message[0] = (byte)(body.Length >> 8);
            message[1] = (byte)body.Length;
            body.CopyTo(message, 2);
            return message;
        }
    }
}
