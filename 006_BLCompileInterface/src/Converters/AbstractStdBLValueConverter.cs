/*
 * Typed base that adapts the untyped Pack and UnPack to typed overloads. ConvertTo throws for a
 * field that is not a T. Pack reads the field's Value property by reflection and hands it on,
 * while UnPack hands on the field's CPValue.
 */
using System;
using System.Reflection;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
	internal abstract class AbstractStdBLValueConverter<T> : AbstractBLValueConverter, IStdBLValueConverter<T> where T : IField
	{
		public abstract void Pack(T dlField, object value);

		public abstract void Unpack(T dlField, object cpValue);

		public override void Pack(IField dlField)
		{
			T field = this.ConvertTo<T>(dlField);
			if (field != null)
			{
				Pack(field, GetFieldValue(field));
				return;
			}
			throw new ArgumentNullException(nameof(dlField), FormattableString.Invariant($"Incorrect type: {dlField?.FullName}"));
		}

		public override void UnPack(IField dlField)
		{
			T field = this.ConvertTo<T>(dlField);
			if (field != null)
			{
				Unpack(field, field.CPValue);
				return;
			}
			throw new ArgumentNullException(nameof(dlField), FormattableString.Invariant($"Incorrect type: {dlField?.FullName}"));
		}

		private object GetFieldValue(T field)
		{
			// The property is looked up on T itself, not on the field's runtime type, and a
			// missing Value property throws.
			PropertyInfo valueProperty = typeof(T).GetProperty("Value");
			if (valueProperty == null)
			{
				throw new ArgumentNullException(nameof(field), FormattableString.Invariant($"Unable to get property Value - {field?.FullName}"));
			}
			return valueProperty.GetValue(field);
		}
	}
}
