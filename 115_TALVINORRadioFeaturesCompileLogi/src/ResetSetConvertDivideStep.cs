using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
	/// <summary>
	/// Converter class that packs the default value divided by the step.
	/// </summary>
	[BLValueConverter("Scan", "SCAN_RAD_DTPL", ProductFamily.R2SKMA, "")]
	[BLValueConverter("GeneralSettings", "BR_POSTDKTMR", ProductFamily.R2K, "")]
    public class ResetSetConvertDivideStep : ResetToDefalutConverter
	{
		/// <summary>
		/// Packs the specified dl field.
		/// </summary>
		/// <param name="dlField">Data logic field.</param>
		public override void Pack(IField dlField)
		{
            // Fields that are not integers are left unpacked.
            if (dlField is IIntegerField)
            {
                var dlIntField = dlField.Cast<IIntegerField>();
                // Integer division, so a default of 30 with a step of 4 packs as 7. A step of zero
                // would throw DivideByZeroException.
                dlIntField.CPValue = dlIntField.DefaultOriginal / dlIntField.StepOriginal;
            }
		}
	}
}
