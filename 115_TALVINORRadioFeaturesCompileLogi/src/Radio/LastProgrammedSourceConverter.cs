namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE
	/// </summary>
	[BLValueConverter("Radios", "RI_LPGSOURCE", ProductFamily.XTL, "")]
	public class LastProgrammedSourceConverter : BL.Compile.Interface.Converters.CPListConverter
	{
		/// <summary>
		/// This is method to pack.
		/// </summary>
		/// <param name="dlField">field to be Pack.</param>
		public override void Pack(BL.Core.Interface.IField dlField)
		{
			// The field is cast to a list field because the base Pack overload used below takes a
			// list field.
			var listField = dlField.Cast<BL.Core.Interface.IListField>();
			// Packs the CPS key as the stored value, whatever the field held before.
			base.Pack(listField, Consts.RI_LPGSOURCE_Lov.CPS.Key);
		}
	}
}
