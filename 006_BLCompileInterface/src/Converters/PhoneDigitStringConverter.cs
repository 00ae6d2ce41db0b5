namespace BL.Compile.Interface.Converters
{
    using System;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the list field of PhoneDigits
    /// </summary>
    public class PhoneDigitStringConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            // Value must not be null, or ToUpperInvariant throws before the empty check.
            string blValue = field.Value.ToUpperInvariant();

            // Check for no entry NA (CP has no "NA" value!) and send default "F" value 
            if (string.IsNullOrEmpty(blValue))
            {
                // "F" is the device code for no entry and maps back to an empty string on unpack.
                field.CPValue = "F";
                return;
            }

            // truncate input to max (this means anything that goes over max, will be mapped back as NA)
            if (field.MaxLength > 0 && blValue.Length > field.MaxLength)
            {
                blValue = blValue.Substring(0, field.MaxLength);
            }

            // The device alphabet is 0-9 and A-C: * is A, # is B and P is C, and UnPack reverses
            // this.
            blValue = blValue.Replace('*', 'A');
            blValue = blValue.Replace('#', 'B');
            blValue = blValue.Replace('P', 'C');

            for (int i = 0; i < blValue.Length; i++)
            {
                if ((blValue[i] != '0') &&
                    (blValue[i] != '1') &&
                    (blValue[i] != '2') &&
                    (blValue[i] != '3') &&
                    (blValue[i] != '4') &&
                    (blValue[i] != '5') &&
                    (blValue[i] != '6') &&
                    (blValue[i] != '7') &&
                    (blValue[i] != '8') &&
                    (blValue[i] != '9') &&
                    (blValue[i] != 'A') &&
                    (blValue[i] != 'B') &&
                    (blValue[i] != 'C'))
                {
                    // Everything from the first character that is not allowed is dropped, so
                    // "12X34" packs as "12".
                    blValue = blValue.Substring(0, i);
                    break;
                }
            }

            field.CPValue = blValue;
        }

        /// <summary>
        /// Unpacks a data layer node field.
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            // CPValue must be a string; null or another type throws here.
            string cpValue = ((string)dlField.CPValue).ToUpperInvariant();

            // default return BL value of empty string
            if (cpValue.StartsWith("F", StringComparison.Ordinal))
            {
                field.Value = string.Empty;
                return;
            }

            // truncate input to max (this means anything that goes over max, will be mapped back as NA)
            if (field.MaxLength > 0 && cpValue.Length > field.MaxLength)
            {
                cpValue = cpValue.Substring(0, field.MaxLength);
            }

            // A..C become *, # and P again, so a device "1A2" reads as "1*2".
            cpValue = cpValue.Replace('A', '*');
            cpValue = cpValue.Replace('B', '#');
            cpValue = cpValue.Replace('C', 'P');
            for (int i = 0; i < cpValue.Length; i++)
            {
                if ((cpValue[i] != '0') &&
                    (cpValue[i] != '1') &&
                    (cpValue[i] != '2') &&
                    (cpValue[i] != '3') &&
                    (cpValue[i] != '4') &&
                    (cpValue[i] != '5') &&
                    (cpValue[i] != '6') &&
                    (cpValue[i] != '7') &&
                    (cpValue[i] != '8') &&
                    (cpValue[i] != '9') &&
                    (cpValue[i] != '*') &&
                    (cpValue[i] != '#') &&
                    (cpValue[i] != 'P'))
                {
                    // As in Pack, the string is cut at the first character that is not allowed.
                    cpValue = cpValue.Substring(0, i);
                    break;
                }
            }

            field.Value = cpValue;
        }
    }
}
