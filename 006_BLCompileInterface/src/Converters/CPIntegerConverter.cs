/*
 * Integer converter. Packing copies Value into CPValue. Unpacking converts with Convert.ToInt32
 * under the invariant culture, so a null CPValue becomes 0 and a value beyond int range throws.
 * The untyped overloads do not check the cast result for null.
 */
using System;
using System.Globalization;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
	public class CPIntegerConverter : AbstractBLValueConverter, IStdBLValueConverter<IIntegerField>
	{
		public override void Pack(IField dlField)
		{
			IIntegerField blField = dlField.Cast<IIntegerField>();
			blField.CPValue = blField.Value;
		}

		public override void UnPack(IField dlField)
		{
			IIntegerField blField = dlField.Cast<IIntegerField>();
			blField.Value = Convert.ToInt32(blField.CPValue, CultureInfo.InvariantCulture);
		}

		public void Pack(IIntegerField dlField, object value)
		{
			dlField.CPValue = value;
		}


		public void Unpack(IIntegerField dlField, object cpValue)
		{
			dlField.Value = Convert.ToInt32(cpValue, CultureInfo.InvariantCulture);
		}
	}
}
