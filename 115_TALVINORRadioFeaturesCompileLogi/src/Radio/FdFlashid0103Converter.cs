namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Convert FD_FLASHID01_03 to FD_FLASHID.
    /// </summary>
    [BLValueConverter("Radios", "FD_FLASHID01_03", (ProductFamily)8374, "")]
    public class FdFlashid0103Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="FdFlashid0103Converter" /> class.
        /// </summary>
        public FdFlashid0103Converter()
            : base("FD_FLASHID", 3)
        {
        }

        #endregion
    }
}
