namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Repeater states of AT+MCRPS; the value is the digit the command sends.
    /// </summary>
    public enum RPDeivceState
    {
        NONE = 0,
        AVAIL = 1,
        OFF = 2,
        INUSE = 3,
        BROKEN = 4,
    }

    /// <summary>
    /// Terminal type of an RP CPU ID reply: the low bit of its length/type byte.
    /// </summary>
    public enum RPTerminalType
    {
        RP_UNKNOWN_TERMINAL = 0,
        RP_HF_CONTROL_HEAD = 1,
    }

    /// <summary>
    /// Reject reasons of a rejected RP reply (byte 12 when byte 3 is 0x05).
    /// </summary>
    public static class RPRejectReason
    {
        public const byte RP_NO_REJECTION = 0x00;
        public const byte RP_BAD_BATTERY = 0x01;
        public const byte RP_EMERGENCY = 0x02;
    }

    /// <summary>
    /// Bits of the first byte of an 8-byte RP indication ID (serial number or die ID).
    /// </summary>
    public static class RPIDMask
    {
        /// <summary>Set when the ID holds a value.</summary>
        public const byte RP_ID_VALID_MASK = 0x80;
        /// <summary>The bits that name the ID's scheme.</summary>
        public const byte RP_ID_SCHEME_MASK = 0x60;
        /// <summary>Scheme: a serial number.</summary>
        public const byte RP_SERIAL_NUMBER_MASK = 0x20;
        /// <summary>Scheme bit of a die ID.</summary>
        public const byte RP_DIE_ID_MASK = 0x40;
        /// <summary>The value bits of the first byte.</summary>
        public const byte RP_ID_VALUE_MASK = 0x1F;
    }
}
