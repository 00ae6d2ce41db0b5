/*
 * Boolean converter. Packing copies Value into CPValue unchanged. Unpacking applies
 * Convert.ToBoolean, so a nonzero number gives true, null gives false, and a string must read true
 * or false. The untyped overloads do nothing when the cast gives null.
 */
using System;
using System.Globalization;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
	public class CPBoolConverter : AbstractBLValueConverter, IStdBLValueConverter<IBoolField>
	{
		public override void Pack(IField dlField)
		{
			IBoolField field = dlField.Cast<IBoolField>();
			if (field != null)
			{
				this.Pack(field, field.Value);
			}
		}

		public override void UnPack(IField dlField)
		{
			IBoolField field = dlField.Cast<IBoolField>();
			if (field != null)
			{
				this.Unpack(field, field.CPValue);
			}
		}

		public void Pack(IBoolField dlField, object value)
		{
			dlField.CPValue = value;
		}

		public void Unpack(IBoolField dlField, object cpValue)
		{
			dlField.Value = Convert.ToBoolean(cpValue, CultureInfo.InvariantCulture);
		}
	}
}
