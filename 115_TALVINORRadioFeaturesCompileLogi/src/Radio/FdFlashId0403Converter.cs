namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE FD_FLASHID04_03
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID04_03", ProductFamily.DVM, "")]
    public class FdFlashid0403Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
		/// <summary>
		/// Takes part 15 of FD_FLASHID, which is the sixteenth and last entry in the DVM list.
		/// </summary>
		public FdFlashid0403Converter() : base("FD_FLASHID", 15)
        {
		}
	}
}
