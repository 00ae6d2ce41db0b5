using System.Collections.Generic;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// One block of device memory: Size bytes of Data starting at Address.
    /// </summary>
    public interface IMemoryUnit
    {
        uint Address { get; }
        uint Size { get; }
        byte[] Data { get; }
    }

    /// <summary>
    /// A block of flash memory.
    /// </summary>
    public class FlashMemoryUnit : IMemoryUnit
    {
        public FlashMemoryUnit(uint address, byte[] data)
        {
            Address = address;
            Data = data;
        }

        public uint Address { get; private set; }
        public uint Size { get { return (uint)Data.Length; } }
        public byte[] Data { get; private set; }
    }

    /// <summary>
    /// An image of device memory as its units, sorted by address.
    /// </summary>
    public class MemoryImage : List<IMemoryUnit>
    {
    }
}
