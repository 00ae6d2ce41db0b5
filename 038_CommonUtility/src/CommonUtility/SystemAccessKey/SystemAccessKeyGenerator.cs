/*
 * Builds an access key as Base64 of UTF-8 JSON. The JSON holds a header with format version 1 and
 * a data part with the given system UUID and a 64-character random string. Each character of that
 * string comes from one byte of a cryptographic random number generator.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace CommonUtility.SystemAccessKey
{
    public static class SystemAccessKeyGenerator
    {
        private const int HeaderVersion = 1;
        private const int RandomKeyLength = 64;
        private const string RandomKeyCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

        public static string Generate(string systemUUID)
        {
            var model = new SystemAccessKeyModel
            {
                Header = new SystemAccessKeyHeader
                {
                    Version = HeaderVersion,
                },
                Data = new SystemAccessKeyData
                {
                    Uuid = systemUUID,
                    Key = GenerateRandomString(),
                }
            };
            var json = JsonConvert.SerializeObject(model);

            // Decoding the result gives JSON whose top level has "header" and "data" properties.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        }

        private static string GenerateRandomString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            var remainLength = RandomKeyLength;

            using (var random = RandomNumberGenerator.Create())
            {
                var buffer = new byte[1];
                // The post-decrement makes the loop run exactly RandomKeyLength times, here 64.
                while (remainLength-- > 0)
                {
                    random.GetBytes(buffer);
                    // Each random byte modulo 64 picks a character. Because 256 is a multiple of
                    // 64, all 64 characters are equally likely; for example, byte 200 gives 200 %
                    // 64 = 8, which is 'I'.
                    stringBuilder.Append(RandomKeyCharacters[buffer[0] % RandomKeyCharacters.Length]);
                }
            }

            return stringBuilder.ToString();
        }
    }

    public class SystemAccessKeyModel
    {
        [JsonProperty(PropertyName = "header")]
        public SystemAccessKeyHeader Header { get; set; }

        [JsonProperty(PropertyName = "data")]
        public SystemAccessKeyData Data { get; set; }
    }
}
