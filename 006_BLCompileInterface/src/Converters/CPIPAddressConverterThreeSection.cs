namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using System.Net;
    using BL.Core.Interface;

    /// <summary>
    /// Convert iPv4 String into a CP that is just three set of number, CP = BL.Value => x.y.z <=> (x * 2^24) + (y * 2^16) + (z * 2^8)
    /// </summary>
    public class CPIPAddressConverterThreeSection : AbstractBLValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CPIPAddressConverterThreeSection"/> class
        /// </summary>
        public CPIPAddressConverterThreeSection()
        {
        }

        /// <summary>
        /// Turns CPValue into Value
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
            // CPValue may be any boxed numeric type, such as the long that Pack stores; it is
            // converted to ulong here.
            ulong cpValue = Convert.ToUInt64(dlField.CPValue, CultureInfo.InvariantCulture);
            string cpValueAsString = cpValue.ToString(CultureInfo.InvariantCulture);
            // IPAddress.TryParse reads a bare decimal number as a 32-bit address, so 3232235776
            // (192*2^24 + 168*2^16 + 1*2^8) yields the bytes 192,168,1,0.
            if (IPAddress.TryParse(cpValueAsString, out IPAddress ipA))
            {
                byte[] aAdd = ipA.GetAddressBytes();
                if (dlField is IStrField strField)
                {
                    // Only the first three bytes are shown; the low byte is dropped, and a field
                    // that is not a string field is left unchanged.
                    strField.Value = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", aAdd[0], aAdd[1], aAdd[2]);
                }
            }
            else
            {
                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "vvvvvvvvvvv {0}", cpValueAsString));
            }
        }

        /// <summary>
        /// Turns Value into CPValue
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            if (dlField is IStrField strField)
            {
                string ipString = strField.Value; // original value

                // An empty value leaves CPValue unchanged.
                if (!string.IsNullOrEmpty(ipString))
                {
                    string[] aryValue = ipString.Split('.');
                    long[] results = new long[3];

                    // Only the first three parts are used; missing parts stay 0 and any extra
                    // parts are ignored.
                    for (int i = 0; i < aryValue.Length && i < results.Length; i++)
                    {
                        if (!long.TryParse(aryValue[i], out long value))
                        {
                            // A part that does not parse packs as 0 instead of failing.
                            results[i] = 0L;
                        }
                        else
                        {
                            results[i] = value;
                        }
                    }

                    // "192.168.1" packs as 192*2^24 + 168*2^16 + 1*2^8 = 3232235776, stored as a
                    // long.
                    strField.CPValue = (results[0] << 24) + (results[1] << 16) + (results[2] << 8);
                }
            }
        }
    }
}
