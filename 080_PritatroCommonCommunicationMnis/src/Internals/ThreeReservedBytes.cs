using Pritatro.Common.Communication.Mnis.Interfaces;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    /// <summary>
    /// Three reserved bytes of a message header: sent as zeros, ignored when read.
    /// </summary>
    public class ThreeReservedBytes : IByteArraySerializable
    {
        public static ThreeReservedBytes FromBytes(byte[] bytes)
        {
            return new ThreeReservedBytes();
        }

        public byte[] ToByteArray()
        {
            return new byte[3];
        }
    }
}
