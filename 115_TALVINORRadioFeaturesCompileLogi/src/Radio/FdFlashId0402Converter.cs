namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE FD_FLASHID04_02
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID04_02", ProductFamily.DVM, "")]
    public class FdFlashid0402Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
		/// <summary>
		/// Takes part 14 of FD_FLASHID. It is registered for DVM because only the DVM list goes
		/// past FD_FLASHID04_01.
		/// </summary>
		public FdFlashid0402Converter() : base("FD_FLASHID", 14)
        {
		}
	}
}
