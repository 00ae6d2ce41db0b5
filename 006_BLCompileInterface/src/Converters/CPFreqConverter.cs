/*
 * Converts between a decimal frequency and an integer CP value. Packing scales the value by 1000
 * when the constructor flag is set, or by 1000000 otherwise. It requires the result to be an exact
 * multiple of both the scaled field step and 5, then stores the quotient by 5. Unpacking delegates
 * to DataCvt.FrequencyConvertFromCP2GUI.
 */
using System;
using BL.Core.Interface;
using Pritatro.Common.CommonLib;

namespace BL.Compile.Interface.Converters
{
	public class CPFreqConverter : AbstractBLValueConverter, IStdBLValueConverter<IDecimalField>
	{
		private readonly bool _kiloHertz;

		public CPFreqConverter(bool kiloHertz)
		{
			_kiloHertz = kiloHertz;
		}

		public override void Pack(IField dlField)
		{
			IDecimalField field = dlField.Cast<IDecimalField>();
			this.Pack(field, field.Value);
		}

		public override void UnPack(IField dlField)
		{
			IDecimalField field = dlField.Cast<IDecimalField>();
			field.Value = Convert.ToDecimal(Unpack(field));
		}

		public void Pack(IDecimalField field, object value)
		{
			var currVal = (decimal)value;
			decimal factor;
			if (_kiloHertz)
			{
				factor = 1000;
			}
			else
				factor = 1000000;
			// Example: without the flag, 150.0125 scales to 150012500. With step 0.00625 the
			// scaled step is 6250, which divides it exactly 24002 times. The value is also a
			// multiple of 5, so the CP value becomes 30002500.
			var kHzVal = currVal * factor;
			var kHzStep = Convert.ToDecimal(Convert.ToDecimal(field.Step) * factor);
			// step resolution is either 5KHz or 6.25KHz
			// Note: we can only reduce the frequency resolution, not increase it, 
			// hence this alogorithm is to ensure it
			if ((kHzVal - (Math.Floor(kHzVal/kHzStep)*kHzStep)) == 0)
			{
				var fiveKHz = new decimal(5);
				if ((kHzVal - (Math.Floor(kHzVal/fiveKHz)*fiveKHz)) == 0)
				{
					kHzVal = kHzVal/fiveKHz;
				}
				else
				{
					throw new ArgumentException("TornevanResources.UI_Value_Not_On_Step");
				}
			}
			else
			{
				throw new ArgumentException("cpResources.UI_Value_Not_On_Step");
			}
			// A result beyond the int range makes this decimal-to-int cast throw
			// OverflowException.
			field.CPValue = (int)kHzVal;
		}

		public double Unpack(IDecimalField dlField)
		{
			double result = 0;
			// Returns 0 for a null field or a null CPValue, and traces the latter; UnPack then
			// stores 0 as Value.
			if (dlField != null)
			{
				if (dlField.CPValue != null)
					result = new DataCvt().FrequencyConvertFromCP2GUI(dlField.CPValue, _kiloHertz);
				else
					System.Diagnostics.Trace.WriteLine("incorrect unpacking : " + dlField.FullName);
			}
			return result;
		}


		public void Unpack(IDecimalField dlField, object cpValue)
		{
			if (dlField != null && cpValue != null)
			{
				dlField.Value = Convert.ToDecimal(new DataCvt().FrequencyConvertFromCP2GUI(cpValue, _kiloHertz));
			}
		}
	}
}
