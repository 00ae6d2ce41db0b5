namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Convert FD_FLASHID01_02 to FD_FLASHID.
    /// </summary>
    [BLValueConverter("Radios", "FD_FLASHID01_02", (ProductFamily)8374, "")]
    public class FdFlashid0102Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="FdFlashid0102Converter" /> class.
        /// </summary>
        public FdFlashid0102Converter()
            : base("FD_FLASHID", 2)
        {
        }

        #endregion
    }
}
