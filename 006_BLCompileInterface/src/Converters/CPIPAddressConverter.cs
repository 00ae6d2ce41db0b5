/*
 * Converts between a dotted IPv4 string on a string field and a 16-byte CP array whose last four
 * bytes hold the octets, with the first octet at index 12. UnPack reads bytes 12 to 15 and writes
 * them out as decimal octets. Pack parses each octet, range-checks it and writes it back to the
 * same positions, leaving bytes 0 to 11 zero.
 */
namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the IPV4 string into CP
    /// </summary>
    public class CPIPAddressConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CPIPAddressConverter"/> class
        /// </summary>
        public CPIPAddressConverter()
        {
        }

        /// <summary>
        /// Turns CPValue into Value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
            // CPValue must be a byte array of at least 16 bytes, or the cast or the indexing
            // throws.
            byte[] theCPValue = (byte[])dlField.CPValue;

            // we just care the last 4 bytes
            long value = theCPValue[12];
            value += (long)theCPValue[13] << 8;
            value += (long)theCPValue[14] << 16;
            value += (long)theCPValue[15] << 24;
            dlField.Cast<IStrField>().Value = ((byte)value).ToString(CultureInfo.InvariantCulture) + "." +
                                            ((byte)(value >> 8)).ToString(CultureInfo.InvariantCulture) + "." +
                                            ((byte)(value >> 16)).ToString(CultureInfo.InvariantCulture) + "." +
                                            ((byte)(value >> 24)).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns Value into CPValue
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            long tempValue = 0;
            IStrField strField = dlField.Cast<IStrField>();
            string stringValue = strField.Value;
            if (string.IsNullOrEmpty(stringValue))
            {
                stringValue = "0.0.0.0";
            }

            // Capping the split at five pieces makes "1.2.3.4.5" fail the count check instead of
            // folding the extra part into the fourth octet.
            string[] aryValue = stringValue.Split(new[] { '.' }, 5);

            if (aryValue.Length != 4)
            {
                throw new ArgumentException("Invalid IPV4");
            }

            int noBase;
            for (int i = 0; i < 4; i++)
            {
                // A "0x" prefix selects hex, and Convert.ToInt32 with base 16 accepts that prefix.
                if (aryValue[i].ToUpperInvariant().StartsWith("0X", StringComparison.Ordinal))
                {
                    noBase = 16;
                }
                else if (aryValue[i].ToUpperInvariant().StartsWith("0", StringComparison.Ordinal))
                {
                    // Any other leading zero selects octal, so "010" packs as 8 and a lone "0"
                    // still parses as zero.
                    noBase = 8;
                }
                else
                {
                    noBase = 10;
                }

                long value = Convert.ToInt32(aryValue[i], noBase);
                if (value < 0 || value > 255)
                {
                    throw new ArgumentException(FormattableString.Invariant($"Octet {value} is less than 0 or larger than 255"));
                }

                tempValue += value << (8 * i);
            }

            var cpv = new byte[16];
            var src = new[] { (byte)tempValue, (byte)(tempValue >> 8), (byte)(tempValue >> 16), (byte)(tempValue >> 24) };
            // Index 12 places the bytes as 192, 168, 1, 2, matching what UnPack reads back.
            src.CopyTo(cpv, 12);
            strField.CPValue = cpv;
        }
    }
}
