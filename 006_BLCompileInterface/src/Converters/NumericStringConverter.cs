namespace BL.Compile.Interface.Converters
{
    using System;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the numeric string between CP representation and BL representation
    /// </summary>
    public class NumericStringConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a data layer node field. Convert the Hardware compatible value from BL
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            IIntegerField field = dlField.Cast<IIntegerField>();

            if (field.Step == 0)
            {
                // A step of 0 means no scaling, and it also avoids dividing by zero.
                field.CPValue = Convert.ToInt32(field.Value);
                return;
            }

            // For step 10, the value 25 gives 2 if Value and Step are integers, and unpacks as 20.
            field.CPValue = Convert.ToInt32(field.Value / field.Step);
        }

        /// <summary>
        /// Unpacks a data layer node field. Convert the hardware compatible value into BL representation
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            IIntegerField field = dlField.Cast<IIntegerField>();
            // A CPValue that is neither a string nor an integer leaves cpValue at -1, which unpacks as -1 or as
            // -Step.
            int cpValue = -1;
            if (field.CPValue is int)
            {
                cpValue = (int)field.CPValue;
            }
            else if (field.CPValue is string)
            {
                string stringValue = (string)field.CPValue;
                if (!int.TryParse(stringValue, out cpValue))
                {
                    throw new InvalidCastException(FormattableString.Invariant($"Invalid Convert: {dlField?.FullName} with CP {stringValue}"));
                }   
            }

            if (field.Step == 0)
            {   
                field.Value = cpValue;
            }
            else
            {   
                // This multiplies back by the step, so only whole multiples of the step come back
                // unchanged.
                field.Value = cpValue * field.Step;
            }            
        }
    }
}
