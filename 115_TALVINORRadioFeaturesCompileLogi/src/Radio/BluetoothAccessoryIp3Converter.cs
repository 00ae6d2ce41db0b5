namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Converts the bluetooth Accessory IP address from a 4 byte
    ///     value to a string (4 of 4 ).
    /// </summary>
    [BLValueConverter("Radios", "NETSET_BTRMIPADDR3", (ProductFamily)8324, "")]
    public class BluetoothAccessoryIp3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="BluetoothAccessoryIp3Converter" /> class.
        /// </summary>
        public BluetoothAccessoryIp3Converter()
            : base("NETSET_BTRMIPADDR", '.', 3)
        {
        }

        #endregion
    }
}
