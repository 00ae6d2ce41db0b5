namespace Pritatro.Common.Communication.Mnis.Internals
{
    /// <summary>
    /// A system release such as "M2024.01": the year as a big-endian ushort, the release number
    /// and a reserved byte.
    /// </summary>
    public class MnisVersion
    {
        public ushort Year { get; set; }

        public byte Release { get; set; }

        public static MnisVersion FromBytes(byte[] bytes)
        {
            return new MnisVersion { Year = (ushort)(bytes[0] << 8 | bytes[1]), Release = bytes[2] };
        }
    }
}
