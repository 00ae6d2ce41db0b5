using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the configuration parameters of AES Keys Feature
    /// </summary>
    [Serializable]
    public static class AESKeysSet
    {
        /// <summary>
        /// FID for Key ID
        /// </summary>
        public const string KeyID = "AESPRI_PKEYID";
        /// <summary>
        /// FID for Key Alias
        /// </summary>
        public const string KeyAlias = "AESPRI_PKEYALIAS";
        /// <summary>
        /// FID for Key value
        /// </summary>
        public const string KeyValue = "AESPRI_PKEY";
    }
}
