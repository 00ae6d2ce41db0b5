/*
 * Packs the DataTX options into four bytes. The first two bytes are zero, the third holds
 * ConfirmationType in its upper four bits, and the fourth holds RealTime at bit 5 and DatePriority
 * at bits 6-7.
 */
using Pritatro.Common.Communication.Mnis.Interfaces;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    internal class DataTXRequestFlags : IByteArraySerializable
    {
        // bits 0-4 reserved
        public bool RealTime { get; set; } // bit 5
        public DatePriority DatePriority { get; set; } // bits 6-7
        public ConfirmationType ConfirmationType { get; set; } // bits 4-7

        public byte[] ToByteArray()
        {
            return new[]
            {
                (byte)0,
                (byte)0,
                (byte)((byte)ConfirmationType << 4),
                (byte)((RealTime?1:0) << 5 | (byte)DatePriority << 6)
            };
        }
    }
}
