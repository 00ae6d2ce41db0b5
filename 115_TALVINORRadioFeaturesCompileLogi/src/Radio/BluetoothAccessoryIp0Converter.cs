namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Converts the bluetooth Accessory IP address from a 4 byte
    ///     value to a string (1 of 4 ).
    /// </summary>
    [BLValueConverter("Radios", "NETSET_BTRMIPADDR0", (ProductFamily)8324, "")]
    public class BluetoothAccessoryIp0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="BluetoothAccessoryIp0Converter" /> class.
        /// </summary>
        public BluetoothAccessoryIp0Converter()
            : base("NETSET_BTRMIPADDR", '.', 0)
        {
        }

        #endregion
    }
}
