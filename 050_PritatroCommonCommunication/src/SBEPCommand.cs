using System;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The first two bytes of an SBEP frame, as the messages write them (big-endian) and
    /// SBEPCommon.Get_uOpCode reads them back. The high byte is 0xF0 | n, n being the count of
    /// bytes after these two (checksum included), or 0xF when a two-byte big-endian count follows
    /// (SbepMessageExecutor.ReceiveMessage); the low byte is the opcode: commands numbered from
    /// 0x01, their ACKs 0x80 | command, their NAKs 0xC0 | command.
    /// </summary>
    public enum SBEPCommand : ushort
    {
        /// <summary>[F1 01 cs]</summary>
        SBEP_CONFIG = 0xF101,
        /// <summary>[F4 81 size(2) reserved cs]</summary>
        SBEP_CONFIG_ACK = 0xF481,
        /// <summary>[F1 C1 cs]: the device refuses the flash access.</summary>
        SBEP_CONFIG_NAK = 0xF1C1,

        /// <summary>[F1 02 cs]</summary>
        SBEP_ERASE = 0xF102,
        /// <summary>[F4 82 address(3) cs]</summary>
        SBEP_ERASE_ACK = 0xF482,
        SBEP_ERASE_NAK = 0xF4C2,
        /// <summary>[F1 03 cs]</summary>
        SBEP_EXTL_ERASE = 0xF103,
        /// <summary>[F5 83 address(4) cs]</summary>
        SBEP_EXTL_ERASE_ACK = 0xF583,
        SBEP_EXTL_ERASE_NAK = 0xF5C3,

        /// <summary>[F6 04 length(2) address(3) cs]</summary>
        SBEP_CHECK_SUM = 0xF604,
        /// <summary>[F3 84 checksum(2) cs]</summary>
        SBEP_CHECK_SUM_ACK = 0xF384,
        /// <summary>[F9 05 length(4) address(4) cs]</summary>
        SBEP_EXTL_CHECK_SUM = 0xF905,
        SBEP_EXTL_CHECK_SUM_ACK = 0xF385,

        /// <summary>[F6 06 length(2) address(3) cs]</summary>
        SBEP_READ = 0xF606,
        /// <summary>[FF 86 count(2) data cs]</summary>
        SBEP_READ_ACK = 0xFF86,
        /// <summary>[F7 07 length(2) address(4) cs]</summary>
        SBEP_EXTL_READ = 0xF707,
        SBEP_EXTL_READ_ACK = 0xFF87,

        /// <summary>[FF 08 count(2) address(3) data cs]</summary>
        SBEP_WRITE = 0xFF08,
        /// <summary>[F1 88 cs]</summary>
        SBEP_WRITE_ACK = 0xF188,
        /// <summary>[FF 09 count(2) address(4) data cs]</summary>
        SBEP_EXTL_WRITE = 0xFF09,
        SBEP_EXTL_WRITE_ACK = 0xF189,

        /// <summary>[F1 0A cs]</summary>
        SBEP_STATUS = 0xF10A,
        /// <summary>[F2 8A status cs]</summary>
        SBEP_STATUS_ACK = 0xF28A,
    }

    /// <summary>
    /// Flags of SBEPBaseMessage.OperationFlag.
    /// </summary>
    public static class SBEPOperationFlag
    {
        /// <summary>
        /// Use the explicit flash commands (4-byte addresses and lengths).
        /// </summary>
        public const UInt32 SBEP_FLASH_EXPLICIT_MANIPULATION_SEPCIFY = 0x00000001;
    }
}
