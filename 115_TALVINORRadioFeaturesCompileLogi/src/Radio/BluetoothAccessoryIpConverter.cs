namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Converts the bluetooth Accessory IP from bytes to IP string.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_BTRMIPADDR", (ProductFamily)8324, "")]
    public class BluetoothAccessoryIpConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="BluetoothAccessoryIpConverter" /> class.
        /// </summary>
        public BluetoothAccessoryIpConverter()
            : base(
                '.',
                "NETSET_BTRMIPADDR0",
                "NETSET_BTRMIPADDR1",
                "NETSET_BTRMIPADDR2",
                "NETSET_BTRMIPADDR3")
        {
        }

        #endregion
    }
}
