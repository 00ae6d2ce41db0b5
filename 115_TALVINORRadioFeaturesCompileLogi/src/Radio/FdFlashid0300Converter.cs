namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Convert FD_FLASHID03_00 to FD_FLASHID.
    /// </summary>
    [BLValueConverter("Radios", "FD_FLASHID03_00", (ProductFamily)8374, "")]
    public class FdFlashid0300Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="FdFlashid0300Converter" /> class.
        /// </summary>
        public FdFlashid0300Converter()
            : base("FD_FLASHID", 8)
        {
        }

        #endregion
    }
}
