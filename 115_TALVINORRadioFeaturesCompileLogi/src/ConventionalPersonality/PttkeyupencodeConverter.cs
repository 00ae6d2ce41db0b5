/*
 * Unpacks three reference fields, one for ANDROIDS and two for ANDROIDS and BPLUS, keeping the
 * packed reference only in 5-tone channels.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
	[BLValueConverterAttribute("ConventionalPersonality", "CP_PTTKEYUPTELITEM",
		Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ANDROIDS, "")]
	[BLValueConverterAttribute("ConventionalPersonality", "CP_REPEATERACCESSANDRADIOIDTEL",
		Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ANDROIDS | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.BPLUS, "")]
	[BLValueConverterAttribute("ConventionalPersonality", "CP_RADIOIDTEL",
		Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ANDROIDS | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.BPLUS, "")]
	public class PttkeyupencodeConverter : BLRefFieldConverter
	{
		public override void UnPack(IField dlField)
		{
			IRefField target = dlField.Cast<IRefField>();
			if (!dlField.IsIn5ToneChannel())
			{
				// Outside a 5-tone channel, the stored CP value is ignored and the field's
				// DefaultOriginal value is restored.
				target.Value = target.DefaultOriginal;
			}
			else
			{
				// Only in this branch is the packed reference resolved by the base converter.
				base.Unpack(target, target.CPValue);
			}
		}
	}
}
