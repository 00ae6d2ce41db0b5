using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Utility.Validators
{
    /// <summary>
    /// A secret key HMACEncryptor can use: hex text ("0A1B..."), two digits per key byte.
    /// </summary>
    public class HmacSecretKeyValidator : IHmacSecretKeyValidator
    {
        public bool IsValid(string secretKey)
        {
            return !string.IsNullOrEmpty(secretKey) && secretKey.Length % 2 == 0 && secretKey.All(Uri.IsHexDigit);
        }
    }

    /// <summary>
    /// Text HMACEncryptor can hash: not empty and ASCII only, as it is hashed as ASCII bytes.
    /// </summary>
    public class HmacInputTextValidator : IHmacInputTextValidator
    {
        public bool IsValid(string input)
        {
            return !string.IsNullOrEmpty(input) && input.All(c => c <= 0x7F);
        }
    }
}
