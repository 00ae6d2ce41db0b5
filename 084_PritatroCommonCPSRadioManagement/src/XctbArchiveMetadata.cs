namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// The encrypted metadata for archive file.
    /// NOTE: DO NOT CHANGE!! This structure is stored in files. Changes would break object serialization and deserialization.
    /// </summary>
    [Serializable]
    public class XctbArchiveMetadata
    {
        /// <summary>
        /// The version is always set to "1.0" here, whatever the caller passes.
        /// </summary>
        public XctbArchiveMetadata(string radioDataChecksum, string keyViewPassword)
        {
            this.Version = "1.0";
            this.RadioDataChecksum = radioDataChecksum;
            this.KeyViewPassword = keyViewPassword;
        }

        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// Stored under the JSON name "checksum"; the property name is not what appears in the
        /// file.
        /// </summary>
        [JsonProperty("checksum")]
        public string RadioDataChecksum { get; set; }

        [JsonProperty("keyViewPassword")]
        public string KeyViewPassword { get; set; }
    }
}
