namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE FD_FLASHID03_03
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID03_03", ProductFamily.XTL, "")]
    public class FdFlashid0303Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
		/// <summary>
		/// Takes part 11 of FD_FLASHID. The index must follow the position of FD_FLASHID03_03 in
		/// the name lists the unpack converters use.
		/// </summary>
		public FdFlashid0303Converter() : base("FD_FLASHID", 11)
        {
		}
	}
}
