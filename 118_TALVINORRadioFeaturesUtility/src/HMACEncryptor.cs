/*
 * Checks the input and the secret key with the two injected validators, then computes an
 * HMACSHA256 digest of the input under that key and returns it as text. DataCvt turns the key
 * string and the input into byte arrays and turns the digest back into a hex string. Invalid
 * arguments raise LegacyCommonException instead of returning a value.
 */
using System.Security.Cryptography;
using Pritatro.Common.CommonLib;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility.Validators;

namespace TALVINOR.RadioFeatures.Utility
{
    public  class HMACEncryptor : IEncryptor
    {
        private readonly IHmacSecretKeyValidator _secretKeyValidator;
        private readonly IHmacInputTextValidator _inputTextValidator;  

        public HMACEncryptor(IHmacSecretKeyValidator secretKeyValidator,
            IHmacInputTextValidator inputTextValidator)
        {
            _secretKeyValidator = secretKeyValidator;
            _inputTextValidator = inputTextValidator;
        }

        public string EncryptKey(string secretEncryptionKey, string input)
        {
            // The input is validated first, and because of && the key validator runs only when the
            // input passes; either failure falls through to the throw.
            if (_inputTextValidator.IsValid(input) && _secretKeyValidator.IsValid(secretEncryptionKey))
            {
                return Encrypt(secretEncryptionKey, input);
            }

            throw new LegacyCommonException(CommonErrorCode.InvalidParameterForMethod,
                "Secret key: ***, Input: " + input);
        }

        private string Encrypt(string secretEncryptionKey, string input)
        {

            var dataCvt = new DataCvt();
            dataCvt.ConvertHexStringToByteArray(secretEncryptionKey, out var secretKeyInByteArray);
            dataCvt.ConvertStringToAsciiBytes(input, out var asciiInputInByteArray);
            using (var hmac = new HMACSHA256(secretKeyInByteArray))
            {
                var emailHash = hmac.ComputeHash(asciiInputInByteArray);
                // Only the first 32 characters of the hex text of the digest are returned, so
                // callers get a fixed-length prefix, not the full digest.
                return dataCvt.ConvertByteArrayToHexString(emailHash).Substring(0, 32);
            }

        }

    }
}
