namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Convert FD_FLASHID02_02 to FD_FLASHID.
    /// </summary>
    [BLValueConverter("Radios", "FD_FLASHID02_02", (ProductFamily)8374, "")]
    public class FdFlashid0202Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="FdFlashid0202Converter" /> class.
        /// </summary>
        public FdFlashid0202Converter()
            : base("FD_FLASHID", 6)
        {
        }

        #endregion
    }
}
