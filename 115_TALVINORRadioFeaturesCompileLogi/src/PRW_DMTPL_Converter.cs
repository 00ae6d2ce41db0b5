/*
 * Converts the PRW_DMTPL decimal value to and from a logarithmic integer radio value, 1280 times
 * log10 of (1000 times the value).
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
	[BLValueConverter("GeneralSettings", "PRW_DMTPL", ProductFamily.Aruba, "")]
	public class PRW_DMTPL_Converter : AbstractBLValueConverter
	{
		public override void Pack(IField dlField)
		{
			IDecimalField endingDecimalField = dlField as IDecimalField;
			double decimalValue = Convert.ToDouble(endingDecimalField.Value);
			// Worked example: a value of 1 gives log10(1000) = 3, times 1280 is 3840, and 0.5
			// gives about 3454.68.
			double cpValue = 1280 * Math.Log10(1000 * decimalValue);
			// Adding 0.5 before the int cast rounds positive results to the nearest integer, so
			// 3454.68 is stored as 3455.
			endingDecimalField.CPValue = (int)(cpValue + 0.5);
		}

		public override void UnPack(IField dlField)
		{
			IDecimalField endingDecimalField = dlField as IDecimalField;
			double cpValue = System.Convert.ToDouble(endingDecimalField.CPValue, NumberFormatInfo.InvariantInfo);
			// Inverse: 10^(3455/1280)/1000 is about 0.5002, which is formatted with one decimal as
			// "0.5" and then parsed back into a decimal.
			endingDecimalField.Value = Convert.ToDecimal((Math.Pow(10, cpValue / 1280) / 1000).ToString("f1", NumberFormatInfo.InvariantInfo), NumberFormatInfo.InvariantInfo);
		}
	}
}
