/*
 * Lists five signature hash choices, numbered 0 to 4 in declaration order.
 */
using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    [Serializable]
    public static class CommonWifiDciSignatureHashAlgorithmLov
    {
        public static readonly KeyValuePair<string, int?> MD5 = new KeyValuePair<string, int?>("MD5", 0);
        
        /// <summary>
        /// The key "SHA-1" keeps the hyphen, which a C# identifier cannot contain, so the field
        /// name uses an underscore. Lookups must use the hyphenated key string; the same holds for
        /// "SHA-256", "SHA-384" and "SHA-512".
        /// </summary>
        public static readonly KeyValuePair<string, int?> SHA_1 = new KeyValuePair<string, int?>("SHA-1", 1);
        
        public static readonly KeyValuePair<string, int?> SHA_256 = new KeyValuePair<string, int?>("SHA-256", 2);
        
        public static readonly KeyValuePair<string, int?> SHA_384 = new KeyValuePair<string, int?>("SHA-384", 3);
        
        public static readonly KeyValuePair<string, int?> SHA_512 = new KeyValuePair<string, int?>("SHA-512", 4);
    }
}
