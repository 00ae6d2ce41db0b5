namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE FD_FLASHID04_01
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID04_01", ProductFamily.XTL, "")]
    public class FdFlashid0401Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
		/// <summary>
		/// Takes part 13 of FD_FLASHID, which is the last part the MAT list joins.
		/// </summary>
		public FdFlashid0401Converter() : base("FD_FLASHID", 13)
        {
		}
	}
}
