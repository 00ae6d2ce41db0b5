namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Constants of the device records.
    /// </summary>
    public static class DBConstant
    {
        /// <summary>
        /// The product family a device record holds when it names none.
        /// </summary>
        public static class DeviceProductFamily
        {
            public const ProductFamily INVALID = ProductFamily.None;
        }

        /// <summary>
        /// Bits of a device's change indicator besides ChangeIndicator's: the next free bit.
        /// </summary>
        public static class ChangeIndicatorBit
        {
            public const int WilcFlag = 1 << 16;
        }
    }
}
