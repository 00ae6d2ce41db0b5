/*
 * Base for converters that move a field's value between its BL form and its CP form. Subclasses
 * supply Pack and UnPack, while this class keeps flags callers can query before running them. Init
 * stores a caller delegate and a context, and GetBLValueOfOtherField routes through that pair to
 * get another field's value, so Init must run before it.
 */
using System;
using System.Globalization;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
	public abstract class AbstractBLValueConverter : IBLValueConverter
	{
		protected bool isStandardConverter;
		protected bool checkCPValueForNonCPFieldWhenPacking;
		protected bool checkCPValueForUnpack = true;
		private ExecuteConverterFunc converterCaller;

		public abstract void Pack(IField dlField);

		public abstract void UnPack(IField dlField);

		public bool CheckCPValueForUnpack
		{
			get { return checkCPValueForUnpack; }
		}

		public object ConverterContext { get; private set; }

		public virtual bool IsStandardConverter
		{
			get { return isStandardConverter; }
			set { isStandardConverter = value; }
		}

		public ICallbackLoger Loger { get; set; }

		public T ConvertTo<T>(IField dlField)
		{
			// A null field fails this test too, so it throws like a field of the wrong type.
			if (dlField is T)
			{
				return (T)(object)dlField;
			}
			throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unexpected type: {0}", dlField?.FullName));
		}

		public void Pack<T>(IField dlField) where T : class, IField
		{
		}

		public void Init(ExecuteConverterFunc ConverterCaller, object context)
		{
			ConverterContext = context;
			converterCaller = ConverterCaller;
		}

		/// <summary>
		/// checkCPValueForUnpack starts true, so this returns false unless a subclass clears the
		/// flag.
		/// </summary>
		public virtual bool NeedRunUnpack(IField dlField)
		{
			return !checkCPValueForUnpack;
		}

		public virtual bool NeedRunPack(IField dlField)
		{
			return checkCPValueForNonCPFieldWhenPacking;
		}

		public object GetBLValueOfOtherField(IField field)
		{
			if (converterCaller == null)
			{
				throw new ArgumentException("converterCaller");
			}
			return converterCaller(field, ConverterContext);
		}
	}
}
