namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Convert FD_FLASHID01_00 to FD_FLASHID.
    /// </summary>
    [BLValueConverter("Radios", "FD_FLASHID01_00", (ProductFamily)8374, "")]
    public class FdFlashid0100Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="FdFlashid0100Converter" /> class.
        /// </summary>
        public FdFlashid0100Converter()
            : base("FD_FLASHID", 0)
        {
        }

        #endregion
    }
}
